/*
 * Wraps one page of master records, each carrying its own nested list of sons.
 */
using Zalvirio.Clash.Application.Controller.EditData.HelperModels;

namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class QueryClashDataResponse
    {
        public List<QueryMasterSonHelper> MasterSonList { get; set; } = [];
    }
}
