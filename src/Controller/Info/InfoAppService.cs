/*
 * Serves read-only lookup lists for show types, minor-item types, age units and dose units, all
 * from the "clash" tenant connection. Each method loads rows with SqlSugar, maps the entities to
 * the HelperModels types with Mapster's Adapt, and wraps them in a response. Only the minor-item
 * lookup filters its rows. The queries run synchronously, and Task.FromResult makes the methods
 * awaitable.
 */
using Zalvirio.Clash.Application.Controller.Info.HelperModels;
using Zalvirio.Clash.Application.Controller.Info.Request;
using Zalvirio.Clash.Application.Controller.Info.Response;
using Zalvirio.Clash.Core.ClashModels;
using Furion.DynamicApiController;
using Mapster;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using SqlSugar;

namespace Zalvirio.Clash.Application.Controller.Info
{
    /*各项初始信息模块*/

    [ApiDescriptionSettings("初始信息模块@4")]
    [Route("api/clash/[controller]/[action]")]
    public class InfoAppService : IDynamicApiController
    {
        private readonly ISqlSugarClient _clash;

        public InfoAppService(ISqlSugarClient db)
        {
            // Picks the tenant connection whose config id is "clash" from the injected client.
            // Every query in this class uses that connection, so it must be configured.
            _clash = db.AsTenant().GetConnection("clash");
        }

        /// <summary>
        ///     查询展示类型
        /// </summary>
        /// <returns></returns>
        public async Task<GetShowTypeResponse> GetShowType()
        {
            return await Task.FromResult(new GetShowTypeResponse
            {
                ShowList = _clash.Queryable<Type_Show>().ToList().Adapt<List<Show>>()
            });
        }

        /// <summary>
        ///     查询小项类型
        /// </summary>
        /// <returns></returns>
        public async Task<GetMinorItemTypeResponse> GetMinorItemType(GetMinorItemTypeRequest info)
        {
            var res = new GetMinorItemTypeResponse();

            // IsGetAll defaults to true. When it is false, only rows with Id greater than 2 are
            // returned; for example, rows with Id 1 and 2 are left out.
            res.MinorItemList = info.IsGetAll
                ? _clash.Queryable<Type_MinorItem>().ToList().Adapt<List<MinorItem>>()
                : _clash.Queryable<Type_MinorItem>().Where(e => e.Id > 2).ToList().Adapt<List<MinorItem>>();

            return await Task.FromResult(res);
        }

        /// <summary>
        ///     查询年龄单位
        /// </summary>
        /// <returns></returns>
        public async Task<GetAgeUnitResponse> GetAgeUnit()
        {
            return await Task.FromResult(new GetAgeUnitResponse
            {
                UnitList = _clash.Queryable<Default_AgeUnit>().ToList().Adapt<List<AgeUnit>>()
            });
        }

        /// <summary>
        ///     查询剂量单位
        /// </summary>
        /// <returns></returns>
        public async Task<GetDruUnitResponse> GetDruUnit()
        {
            return await Task.FromResult(new GetDruUnitResponse
            {
                UnitList = _clash.Queryable<Default_DruUnit>().ToList().Adapt<List<DruUnit>>()
            });
        }
    }
}
