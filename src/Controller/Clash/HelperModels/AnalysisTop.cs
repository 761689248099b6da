/*
 * Holds an id, a name and source text, which defaults to empty.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class AnalysisTop
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string OriginalText { get; set; } = "";
    }
}
