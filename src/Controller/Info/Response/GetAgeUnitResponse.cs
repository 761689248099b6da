/*
 * Wraps the age-unit list returned by GetAgeUnit. The list starts empty, not null.
 */
using Zalvirio.Clash.Application.Controller.Info.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Info.Response
{
    public class GetAgeUnitResponse
    {
        public List<AgeUnit> UnitList { get; set; } = [];
    }
}
