/*
 * Add-clash-data body: a user id and master entries, each with its son rows.
 */
using Zalvirio.Clash.Application.Controller.EditData.HelperModels;
using Zalvirio.Clash.Core.Enum;
using System.ComponentModel.DataAnnotations;

namespace Zalvirio.Clash.Application.Controller.EditData.Request
{
    public class AddClashDataRequest
    {
        /// <summary>
        /// {0} is replaced by the property's display name, here UserId.
        /// </summary>
        [Required(ErrorMessage = "{0} 是必须的！")]
        public int UserId { get; set; }


        public List<AddMasterSonHelper> MasterSonList { get; set; } = new List<AddMasterSonHelper>();
    }
}
