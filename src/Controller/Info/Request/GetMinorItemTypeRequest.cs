/*
 * Carries the flag that chooses all minor-item types, or only those with Id above 2.
 */
namespace Zalvirio.Clash.Application.Controller.Info.Request
{
    public class GetMinorItemTypeRequest
    {
        /// <summary>
        ///     是否检索所有小项类型
        /// </summary>
        public bool IsGetAll { get; set; } = true;
    }
}
