using Zalvirio.Clash.Application.Controller.EditData.HelperModels;
using Zalvirio.Clash.Application.Helper;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Controller.EditData.Services
{
    /// <summary>
    /// Covers entry of conflict and lab-sheet data. The query methods default to page 1 with 10
    /// rows per page.
    /// </summary>
    public interface IEditDataService
    {
        #region ===冲突录入模块==
        /// <summary>
        /// 冲突录入模块:添加冲突数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        bool AddClashData(int userId, List<AddMasterSonHelper> list);

        /// <summary>
        /// 冲突录入模块:修改冲突数据
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        bool UpdClashData(int userId, List<UpdMasterSonHelper> list);
        /// <summary>
        /// 冲突录入模块:删除冲突数据
        /// </summary>
        /// <param name="masterIdList"></param>
        /// <returns></returns>
        bool DelClashData(List<int> masterIdList);
        /// <summary>
        ///    冲突录入模块:通过用户ID批量删除冲突数据
        /// </summary>
        /// <param name="userIdList"></param>
        /// <returns></returns>
        bool DelClashDataByUserId(List<int> userIdList);
        /// <summary>
        /// 冲突录入模块:查询冲突数据
        /// </summary>
        /// <returns></returns>
        List<QueryMasterSonHelper> QueryClashData(int queryType, int userId, int currentPage = 1, int pageSize = 10);

        /// <summary>
        /// 冲突录入模块:查询冲突数据2
        /// </summary>
        /// <returns></returns>
        (List<MasterSonHelper> MasterSonList, int total) QueryClashDataSon(int queryType, int userId, int currentPage = 1, int pageSize = 10);
        #endregion

        #region == 检验单冲突 ===
        /// <summary>
        ///  检验单冲突管理:添加
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="inspectHelpers"></param>
        /// <returns></returns>
        bool AddClashInspect(int userId, List<InspectHelper> inspectHelpers);

        /// <summary>
        ///  检验单冲突管理:修改
        /// </summary>
        /// <returns></returns>
        bool UpdClashInspect(int userId, List<InspectHelper> inspectHelpers);
       /// <summary>
       ///  检验单冲突管理:删除
       /// </summary>
       /// <param name="inspectIdList"></param>
       /// <returns></returns>
        bool DelClashInspect(List<int> inspectIdList);
        /// <summary>
        /// 检验单冲突管理:查询
        /// </summary>
        /// <returns></returns>
        List<InspectHelper> QueryInspect(int queryType, int userId, int currentPage = 1, int pageSize = 10);

        #endregion
    }
}
