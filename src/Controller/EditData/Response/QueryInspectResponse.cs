/*
 * Wraps the page of logic inspection records returned by the inspection query.
 */
using Zalvirio.Clash.Application.Controller.EditData.HelperModels;

namespace Zalvirio.Clash.Application.Controller.EditData.Response
{
    public class QueryInspectResponse
    {
        public List<InspectHelper> InspectList { get; set; } = [];
    }
}
