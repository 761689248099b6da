/*
 * Wraps the show-type list returned by GetShowType. The list defaults to empty, not null.
 */
using Zalvirio.Clash.Application.Controller.Info.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Info.Response
{
    public class GetShowTypeResponse
    {
        public List<Show> ShowList { get; set; } = [];
    }
}
