/*
 * Declares a dynamic API controller for logging with an empty constructor and no methods, so it
 * exposes no endpoints.
 */
using Zalvirio.Clash.Application.Helper;
using Zalvirio.Clash.Core.ClashModels;
using Zalvirio.Clash.Application.Controller.Logger.Services;
using Furion;
using Furion.DependencyInjection;
using Furion.DynamicApiController;

namespace Zalvirio.Clash.Application.Controller.Logger;

/// <summary>
/// 日志服务控制器
/// </summary>
public class LoggerAppService:IDynamicApiController
{
    public LoggerAppService()
    {
    }
}
