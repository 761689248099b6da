/*
 * MVC filter that hands each executing action and each unhandled action exception to the logger
 * helper, together with the request's user. Nothing happens after an action runs.
 */
using Zalvirio.Clash.Application.Helper.LoggerHelper;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Zalvirio.Clash.Application.Helper.Filter
{
    /// <summary>
    /// 日志过滤器: 每次请求及异常交给日志帮助器
    /// </summary>
    public class LoggerActionFilter : IActionFilter, IExceptionFilter
    {
        private readonly ILoggerHelper _loggerHelper;

        public LoggerActionFilter(ILoggerHelper loggerHelper)
        {
            _loggerHelper = loggerHelper;
        }

        public void OnActionExecuting(ActionExecutingContext context)
        {
            _loggerHelper.SaveLogger(context, context.HttpContext.User);
        }

        public void OnActionExecuted(ActionExecutedContext context)
        {
        }

        /// <summary>
        /// The exception is not marked as handled, so it still reaches later handlers.
        /// </summary>
        public void OnException(ExceptionContext context)
        {
            _loggerHelper.SaveErrorLogger(context, context.HttpContext.User);
        }
    }
}
