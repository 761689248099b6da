using Zalvirio.Clash.Application.Helper;
using Zalvirio.Clash.Application.Helper.SqlSugarHelper;
using Zalvirio.Clash.Core.ClashModels;
using Zalvirio.Clash.Application.Controller.Logger.Dto;
using Zalvirio.Clash.Application.Controller.Logger.Services;
using Zalvirio.Clash.Application.Controller.Student.Services;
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
