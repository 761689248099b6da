/*
 * Holds a TipsText defaulting to empty and a list of Id and Name entries, which the constructor
 * creates empty so callers can append without a null check.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetTreatmentBySymResponse
    {
        public string TipsText { get; set; } = "";

        public GetTreatmentBySymResponse()
        {
            Symlist = new List<GetTreatmentBySymHelp>();
        }

        public List<GetTreatmentBySymHelp> Symlist { get; set; }

    }

    public class GetTreatmentBySymHelp
    {
        public int Id { get; set; }

        public string Name { get; set; } = "";
    }
}
