/*
 * Holds a list of inspect ids; it starts empty rather than null.
 */
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.Controller.EditData.Request
{
    public class DelClashInspectRequest
    {
        public List<int> InspectIdList { get; set; } = new List<int>();
    }
}
