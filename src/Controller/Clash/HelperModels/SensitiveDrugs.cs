/*
 * A sensitive drug's name, with source text and tip text both defaulting to empty.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class SensitiveDrugs
    {
        public string Name { get; set; }
        public string OriginalText { get; set; } = "";
        public string TipsText { get; set; } = "";
    }
}
