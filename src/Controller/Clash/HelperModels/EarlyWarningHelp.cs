/*
 * Wraps a single source-text string that is empty by default.
 */
namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class EarlyWarningHelp
    {
        public string OriginalText { get; set; } = "";
    }
}
