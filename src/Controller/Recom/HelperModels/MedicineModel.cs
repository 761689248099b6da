/*
 * Holds a recommended medicine's id, name and source table name.
 */
namespace Zalvirio.Clash.Application.Controller.Recom.HelperModels
{
    public class MedicineModel
    {
        public int Id { get; set; }
        public string Name { get; set; } = "";
        public string TblName { get; set; } = "";
    }
}
