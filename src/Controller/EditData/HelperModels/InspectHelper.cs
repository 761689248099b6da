/*
 * Holds one inspection item used by both add and update inspect requests: name, crisis bounds and
 * tips, unit, additional fields, analysis entry, sex and age.
 */
using Zalvirio.Clash.Core.Enum;

namespace Zalvirio.Clash.Application.Controller.EditData.HelperModels
{
    public class InspectHelper
    {
        public InspectHelper()
        {
            // Convert.ToString of an empty string yields "", so no string property is null after
            // construction.
            Name = Convert.ToString("");
            CrisisMin = Convert.ToDouble("-1");
            CrisisMax = Convert.ToDouble("-1");
            CrisisTips = Convert.ToString("");
            Unit = Convert.ToString("");

            Additional = Convert.ToString("");
            AdditionalValue = Convert.ToString("");
            AnalysisEntry = Convert.ToString("");

            Sex = Convert.ToString("");
            Age = Convert.ToString("");
        }

        public int AutoIncrement { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }

        public double CrisisMin { get; set; }
        public double CrisisMax { get; set; }
        public string CrisisTips { get; set; }

        public string Unit { get; set; }

        public string Additional { get; set; }

        public string AdditionalValue { get; set; }

        public string AnalysisEntry { get; set; }

        public string Sex { get; set; }
        public string Age { get; set; }
    }
}
