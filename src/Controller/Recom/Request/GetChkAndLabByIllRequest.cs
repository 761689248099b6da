/*
 * Request with an Id, a Name, and OriginalText that defaults to empty.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Request
{
    public class GetChkAndLabByIllRequest
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string OriginalText { get; set; } = "";
    }
}
