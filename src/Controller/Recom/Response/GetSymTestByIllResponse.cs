/*
 * Holds an Id and a Name with a list of entries, each an Id, a Name and a SymType string; the
 * constructor creates the list empty.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetSymTestByIllResponse
    {
        public GetSymTestByIllResponse()
        {
            SymTestList = new List<GetSymTestByIllHelp>();
        }
        public int Id { get; set; }

        public string Name { get; set; }
        public List<GetSymTestByIllHelp> SymTestList { get; set; }
    }
    public class GetSymTestByIllHelp
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string SymType { get; set; }
    }
}
