/*
 * Writes one information entry per request and one error entry per exception through ILogger.
 * Message templates make Path, UserId and Message named fields, and the user id comes from the
 * UserId claim.
 */
using Furion.DependencyInjection;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Extensions.Logging;
using System.Security.Claims;

namespace Zalvirio.Clash.Application.Helper.LoggerHelper
{
    /// <summary>
    /// 日志帮助器: 写入服务日志
    /// </summary>
    public class LoggerHelper : ILoggerHelper, ITransient
    {
        private readonly ILogger<LoggerHelper> _logger;

        public LoggerHelper(ILogger<LoggerHelper> logger)
        {
            _logger = logger;
        }

        public void SaveErrorLogger(ExceptionContext context, ClaimsPrincipal user)
        {
            // The exception object is passed first so its stack trace is kept. A null user or a
            // missing claim logs a null id.
            _logger.LogError(context.Exception, "{Path} 用户:{UserId} 异常:{Message}",
                context.HttpContext.Request.Path, user?.FindFirstValue("UserId"), context.Exception.Message);
        }

        public void SaveLogger(ActionExecutingContext context, ClaimsPrincipal user)
        {
            _logger.LogInformation("{Path} 用户:{UserId}", context.HttpContext.Request.Path, user?.FindFirstValue("UserId"));
        }
    }
}
