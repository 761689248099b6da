/*
 * Update-inspect body: a user id and the inspection items, empty by default; {0} in the error
 * message becomes the property name.
 */
using Zalvirio.Clash.Application.Controller.EditData.HelperModels;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.Controller.EditData.Request
{
    public class UpdClashInspectRequest
    {
        [Required(ErrorMessage = "{0} 是必须的！")]
        public int UserId { get; set; }

        public List<InspectHelper> InspectList { get; set; } = new List<InspectHelper>();
    }
}
