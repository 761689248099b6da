/*
 * Exposes two case-analysis HTTP actions through Furion's dynamic API. Each action forwards its
 * request object unchanged to the injected IClashService and returns that service's response as
 * is. The class keeps no state besides the service reference, and every action passes through
 * LoggerActionFilter.
 */
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Application.Controller.Clash.Request;
using Zalvirio.Clash.Application.Controller.Clash.Response;
using Zalvirio.Clash.Application.Controller.Clash.Services;
using Zalvirio.Clash.Application.Helper.Filter;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using Furion.DatabaseAccessor;
using Furion.DynamicApiController;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;


namespace Zalvirio.Clash.Application.Controller.Distinguish
{
    /// <summary>
    /// 冲突识别模块
    /// </summary>
    [Route("api/clash/[controller]/[action]")]
    [TypeFilter(typeof(LoggerActionFilter))]
    [ApiDescriptionSettings("冲突识别模块@2")]
    public class ClashAppService : IDynamicApiController
    {
        private readonly IClashService _clashService;
        /// <summary>
        /// Receives the service through constructor injection; the reference is stored once and
        /// shared by both actions.
        /// </summary>
        public ClashAppService(IClashService clashService)
        {
            _clashService = clashService;
        }
        /// <summary>
        /// 病例冲突识别
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<AnalysisClashResponse> AnalysisCaseClash(AnalysisClashRequest info)
        {
            // Exceptions thrown by the service reach the caller unchanged.
            return await _clashService.AnalysisCaseClash(info);
        }

        /// <summary>
        /// 病例格式规范
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<CaseFormatStandardResponse> CaseFormatStandard(CaseFormatStandardRequest info)
        {
            return await _clashService.CaseFormatStandard(info);
        }
    }
}
