/*
 * Paging input with a filter type and a user id. Page 1 and 10 rows apply unless the client sends
 * values.
 */
namespace Zalvirio.Clash.Application.Controller.EditData.Request
{
    public class QueryClashDataSonRequest
    {
        /// <summary>
        /// 查询类型(1: 仅本用户)
        /// </summary>
        public int QueryType { get; set; }

        public int UserId { get; set; }

        public int CurrentPage { get; set; } = 1;

        public int PageSize { get; set; } = 10;
    }
}
