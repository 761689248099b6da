/*
 * Holds a user id, not marked Required, and update entries that each carry an Id and son rows.
 */
using Zalvirio.Clash.Application.Controller.EditData.HelperModels;

namespace Zalvirio.Clash.Application.Controller.EditData.Request
{
    public class UpdClashDataRequest
    {
        public int UserId { get; set; }

        public List<UpdMasterSonHelper> MasterSonList { get; set; } = new List<UpdMasterSonHelper>();
    }
}
