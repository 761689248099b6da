/*
 * Carries a name, a date kept as text, and source text that defaults to empty.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class ChkLabRepeatModel
    {
        public string Name { get; set; }
        public string DateRecord { get; set; }
        public string OriginalText { get; set; } = "";
    }
}
