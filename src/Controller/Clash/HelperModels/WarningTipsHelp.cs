/*
 * Pairs a name with source text; both start as empty strings.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class WarningTipsHelp
    {
        public string Name { get; set; } = "";
        public string OriginalText { get; set; } = "";
    }
}
