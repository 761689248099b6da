using System.ComponentModel.DataAnnotations;
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetDruToLabChkRequest
    {
        public int Id { get; set; }
        /// <summary>
        /// Unlike other requests, 0 is allowed; items stored as 0 (general) are kept for every Gender.
        /// </summary>
        [Range(0, 2, ErrorMessage = "性别(0 通用 1 男 2 女)")]
        public int Gender { get; set; }
    }
}
