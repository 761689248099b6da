/*
 * Registers a transient logging service behind ILoggerService, whose constructor binds a SqlSugar
 * context to the "clash" database and which declares no other members.
 */
using Zalvirio.Clash.Core.ClashModels;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using Furion;
using Furion.DependencyInjection;
using SqlSugar;

namespace Zalvirio.Clash.Application.Controller.Logger.Services;

/// <summary>
/// 日志服务类
/// </summary>
public class LoggerService: ITransient, IPrivateDependency, ILoggerService
{
    private readonly SqlSugarClient _db;

    public LoggerService(ISqlSugarRepository repository)
    {
        _db = repository.Context;
        _db.ChangeDatabase("clash");
    }
}
