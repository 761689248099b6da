/*
 * Wraps the minor-item types. Unlike its sibling responses, the list has no initializer and starts
 * null.
 */
using Zalvirio.Clash.Application.Controller.Info.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Info.Response
{
    public class GetMinorItemTypeResponse
    {
        public List<MinorItem> MinorItemList { get; set; }
    }
}
