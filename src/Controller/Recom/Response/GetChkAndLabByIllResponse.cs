/*
 * Returns one item's Id, Name, OriginalText and TipsText together with a list of related entries,
 * which the constructor creates empty.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;

namespace Zalvirio.Clash.Application.Controller.Recom.Response
{

    public class GetChkAndLabByIllResponse
    {
        public GetChkAndLabByIllResponse()
        {
            ChkAndLabList = new List<GetChkAndLabByIllHelp>();
        }
        public int Id { get; set; }

        public string Name { get; set; } = "";
        public string OriginalText { get; set; } = "";
        public string TipsText { get; set; } = "";

        public List<GetChkAndLabByIllHelp> ChkAndLabList { get; set; }

    }
    public class GetChkAndLabByIllHelp
    {
        public int Id { get; set; }

        public string Name { get; set; } = "";

        /// <summary>
        /// Tells which table an entry's Id belongs to, since entries from several tables share one
        /// list.
        /// </summary>
        public string TableName { get; set; } = "";

    }
}
