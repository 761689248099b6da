/*
 * Extends Dis_TestData with a source-text string that starts empty.
 */
using Zalvirio.Clash.Core.BaseModels;

namespace Zalvirio.Clash.Application.Controller.Clash.HelperModels
{
    public class TestDataExtend : Dis_TestData
    {
        public string OriginalText { get; set; } = "";
    }
}
