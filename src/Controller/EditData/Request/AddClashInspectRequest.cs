/*
 * Add-inspect body: a user id and the inspection items to add.
 */
using Zalvirio.Clash.Application.Controller.EditData.HelperModels;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.Controller.EditData.Request
{
    public class AddClashInspectRequest
    {
        [Required(ErrorMessage = "{0} 是必须的！")]
        public int UserId { get; set; }

        /// <summary>
        /// Stays an empty list when the payload omits it.
        /// </summary>
        public List<InspectHelper> InspectList { get; set; } = new List<InspectHelper>();
    }
}
