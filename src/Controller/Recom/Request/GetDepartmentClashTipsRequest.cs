/*
 * Holds illness ids and the current department for GetDepartmentClashTips, which lists illnesses
 * classified under any other department.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetDepartmentClashTipsRequest
    {
        public string DepartmentName
        {
            get; set;
        } = "";
        public GetDepartmentClashTipsRequest()
        {
            IdList = new List<int>();
        }
        public List<int> IdList { get; set; }
    }
}
