namespace Zalvirio.Clash.Application.Controller.Logger.Services;

/// <summary>
/// 日志服务接口
/// </summary>
public interface ILoggerService
{
}
