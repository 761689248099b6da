/*
 * Holds a list of user ids; an omitted list binds as empty, not null.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Request
{
    public class DelClashDataByUserIdRequest
    {
        public List<int> UserIdList { get; set; } = new List<int>();
    }
}
