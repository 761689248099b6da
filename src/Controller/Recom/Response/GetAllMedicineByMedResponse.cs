/*
 * Holds two lists of id and name pairs, DruList and FmuList; no constructor creates them, so both
 * start null.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.Response
{
    public class GetAllMedicineByMedResponse
    {
        public List<GetMedicineByMedHelp> DruList { get; set; }
        public List<GetMedicineByMedHelp> FmuList { get; set; }

    }


    public class GetMedicineByMedHelp
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
