/*
 * Same shape as AnalysisTop: an id, a name, and source text that starts empty.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class AnalysisWop
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string OriginalText { get; set; } = "";
    }
}
