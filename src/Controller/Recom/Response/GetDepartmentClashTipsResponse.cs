/*
 * Result of GetDepartmentClashTips: one entry per illness classification row outside the requested
 * department, with TipsText left non-empty only when that list has entries.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetDepartmentClashTipsResponse
    {
        public string TipsText { get; set; } = "";
        public GetDepartmentClashTipsResponse()
        {
            IllList = new List<GetDepartmentClashTipsHelp>();
        }
        public List<GetDepartmentClashTipsHelp> IllList { get; set; }
    }

    public class GetDepartmentClashTipsHelp
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string DepartmentName { get; set; }
    }
}
