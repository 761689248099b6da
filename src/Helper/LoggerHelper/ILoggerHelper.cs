using Furion.DatabaseAccessor;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Security.Claims;

namespace Zalvirio.Clash.Application.Helper.LoggerHelper
{
    /// <summary>
    /// 日志帮助器
    /// </summary>
    public interface ILoggerHelper
    {

        /// <summary>
        /// 保存错误日志
        /// </summary>
        /// <param name="context"></param>
        /// <param name="user"></param>
        void SaveErrorLogger(ExceptionContext context, ClaimsPrincipal user);
        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="context"></param>
        void SaveLogger(ActionExecutingContext context, ClaimsPrincipal user);
    }
}
