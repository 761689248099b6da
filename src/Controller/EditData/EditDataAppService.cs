/*
 * Exposes the clash-data editing endpoints under api/clash/EditData/{action}, where Furion's
 * dynamic API controller turns each public method into an action. Each method unpacks its request
 * and forwards the fields to the injected IEditDataService, then wraps the result in a response
 * object. The update, delete-by-master-id and delete-by-user-id calls check a boolean from the
 * service and fail with a friendly error on false. The add and inspect-level edits check nothing
 * and report success unless the service throws. The service is called synchronously, so
 * Task.FromResult only makes each method awaitable.
 */
using Zalvirio.Clash.Application.Controller.EditData.Request;
using Zalvirio.Clash.Application.Controller.EditData.Response;
using Zalvirio.Clash.Application.Controller.EditData.Services;
using Furion.DynamicApiController;
using Furion.FriendlyException;
using Microsoft.AspNetCore.Mvc;

namespace Zalvirio.Clash.Application.Controller.EditData
{
    [ApiDescriptionSettings("数据编辑模块@3")]
    [Route("api/clash/[controller]/[action]")]
    public class EditDataAppService : IDynamicApiController
    {
        /// <summary>
        /// Supplied once through constructor injection and shared by every action on this instance.
        /// </summary>
        private readonly IEditDataService _editDataService;

        public EditDataAppService(IEditDataService editDataService)
        {
            _editDataService = editDataService;
        }

        /// <summary>
        ///     查询Clash数据（不到检查级别）
        /// </summary>
        /// <returns></returns>
        public async Task<QueryClashDataResponse> QueryClashData(QueryClashDataRequest info)
        {
            // Unlike QueryClashDataSon, this returns no total, so callers cannot work out the page
            // count from this response.
            return await Task.FromResult(new QueryClashDataResponse
            {
                MasterSonList = _editDataService.QueryClashData(info.QueryType, info.UserId, info.CurrentPage,
                    info.PageSize)
            });
        }

        /// <summary>
        ///     查询Clash数据（到检查级别）
        /// </summary>
        /// <returns></returns>
        public async Task<QueryClashDataSonResponse> QueryClashDataSon(QueryClashDataSonRequest info)
        {
            // The service returns a tuple of the page of rows and the overall count, which is
            // passed on as Total for client-side paging.
            var (res, total) =
                _editDataService.QueryClashDataSon(info.QueryType, info.UserId, info.CurrentPage, info.PageSize);

            return await Task.FromResult(new QueryClashDataSonResponse
            {
                MasterSonList = res,
                Total = total
            });
        }

        /// <summary>
        ///     新增Clash数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<AddClashDataResponse> AddClashData(AddClashDataRequest info)
        {
            // Any return value is ignored, so the success message is sent whenever the call
            // completes without throwing.
            _editDataService.AddClashData(info.UserId, info.MasterSonList);

            return await Task.FromResult(new AddClashDataResponse
            {
                ResponseInfo = "新增成功！"
            });
        }

        /// <summary>
        ///     修改Clash数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        /// <exception cref="AppFriendlyException"></exception>
        public async Task<UpdClashDataResponse> UpdClashData(UpdClashDataRequest info)
        {
            // A false result becomes Oops.Oh with code -1, which Furion returns as a friendly
            // error. The success response is built only after this check passes.
            if (!_editDataService.UpdClashData(info.UserId, info.MasterSonList))
                throw Oops.Oh(-1, "修改失败！");

            return await Task.FromResult(new UpdClashDataResponse
            {
                ResponseInfo = "修改成功！"
            });
        }

        /// <summary>
        ///     删除Clash数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        /// <exception cref="AppFriendlyException"></exception>
        public async Task<DelClashDataResponse> DelClashData(DelClashDataRequest info)
        {
            // Removes master records by id list. An unsuccessful call surfaces as the same -1
            // friendly error as the update.
            if (!_editDataService.DelClashData(info.MasterIdList))
                throw Oops.Oh(-1, "删除失败！");

            return await Task.FromResult(new DelClashDataResponse
            {
                ResponseInfo = "删除成功！"
            });
        }

        /// <summary>
        ///    根据用户Id删除Clash数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        /// <exception cref="AppFriendlyException"></exception>
        public async Task<DelClashDataByUserIdResponse> DelClashDataByUserId(DelClashDataByUserIdRequest info)
        {
            // Removes all clash data for the listed user ids. A false result is reported as a
            // failure in the same way.
            if (!_editDataService.DelClashDataByUserId(info.UserIdList))
                throw Oops.Oh(-1, "删除失败！");

            return await Task.FromResult(new DelClashDataByUserIdResponse
            {
                ResponseInfo = "删除成功！"
            });
        }

        /// <summary>
        ///     新增Clash检查数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<AddClashInspectResponse> AddClashInspect(AddClashInspectRequest info)
        {
            // No result is checked here, unlike the master-level update and delete.
            _editDataService.AddClashInspect(info.UserId, info.InspectList);

            return await Task.FromResult(new AddClashInspectResponse
            {
                ResponseInfo = "新增成功！"
            });
        }



        /// <summary>
        ///     修改Clash检查数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<UpdClashInspectResponse> UpdClashInspect(UpdClashInspectRequest info)
        {
            // As with AddClashInspect, the success text is returned without checking the outcome.
            _editDataService.UpdClashInspect(info.UserId, info.InspectList);

            return await Task.FromResult(new UpdClashInspectResponse
            {
                ResponseInfo = "修改成功！"
            });
        }

        /// <summary>
        ///     删除Clash检查数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<DelClashInspectResponse> DelClashInspect(DelClashInspectRequest info)
        {
            // Deletes inspect records by id and always answers with success unless the call
            // throws.
            _editDataService.DelClashInspect(info.InspectIdList);

            return await Task.FromResult(new DelClashInspectResponse
            {
                ResponseInfo = "删除成功！"
            });
        }

        /// <summary>
        ///     查询检查数据
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<QueryInspectResponse> QueryInspect(QueryInspectRequest info)
        {
            // Like QueryClashData, this returns only the page of rows with no total count.
            return await Task.FromResult(new QueryInspectResponse
            {
                InspectList = _editDataService.QueryInspect(info.QueryType, info.UserId, info.CurrentPage,
                    info.PageSize)
            });
        }
    }
}
