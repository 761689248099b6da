/*
 * Wraps the dose-unit list returned by GetDruUnit. The list defaults to empty, not null.
 */
using Zalvirio.Clash.Application.Controller.Info.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Info.Response
{
    public class GetDruUnitResponse
    {
        public List<DruUnit> UnitList { get; set; } = [];
    }
}
