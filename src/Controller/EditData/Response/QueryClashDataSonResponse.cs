/*
 * Returns son rows flattened with their master's fields, plus a total count for paging.
 */
using Zalvirio.Clash.Application.Controller.EditData.HelperModels;

namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class QueryClashDataSonResponse
    {
        public List<MasterSonHelper> MasterSonList { get; set; } = [];
        public int Total { get; set; }
    }
}
