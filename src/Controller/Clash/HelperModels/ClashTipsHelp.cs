/*
 * One clash entry: an id plus name, tip text and source text, each defaulting to empty.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class ClashTipsHelp
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string TipsText { get; set; } = "";
        public string OriginalText { get; set; } = "";
    }
}
