/*
 * Holds a list of master ids; it starts empty rather than null.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Request
{
    public class DelClashDataRequest
    {
        public List<int> MasterIdList { get; set; } = new List<int>();
    }
}
