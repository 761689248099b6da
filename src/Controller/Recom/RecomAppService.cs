/*
 * Serves recommendation endpoints: lab and check items related to a drug, medicines from a
 * diagnosis's approved cure paths, illness risk tips from symptoms, and a department-transfer tip
 * for illnesses classified elsewhere. Each action first points the shared SqlSugarClient at the
 * database it reads, since that choice stays on the client between calls. Lab, check and symptom
 * details come from the cache helper. Every result is built synchronously and wrapped with
 * Task.FromResult.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;
using Zalvirio.Clash.Application.Controller.Recom.Request;
using Zalvirio.Clash.Application.Controller.Recom.Response;
using Zalvirio.Clash.Application.Controller.Recom.Services;
using Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;
using Zalvirio.Clash.Application.Helper.CacheHelper;
using Zalvirio.Clash.Application.Helper.Filter;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using Furion.DynamicApiController;
using Microsoft.AspNetCore.Mvc;
using System.Dynamic;

namespace Zalvirio.Clash.Application.Controller.Recom
{
    /// <summary>
    /// 推荐建议接口
    /// </summary>
    [Route("api/clash/[controller]/[action]"), TypeFilter(typeof(LoggerActionFilter))]
    [ApiDescriptionSettings("推荐建议模块@5")]
    public class RecomAppService : IDynamicApiController
    {
        /// <summary>
        /// Its current database persists between calls, so each action must select its own before
        /// querying.
        /// </summary>
        private readonly SqlSugarClient _db;
        private readonly ICustomCacheHelper _cacheHelper;
        private readonly IRecomHelperService _recomHelper;
        public RecomAppService(ISqlSugarRepository repository, ICustomCacheHelper cacheHelper, IRecomHelperService recomHelper)
        {
            _db = repository.Context;
            // Default only; every action sets its own database.
            _db.ChangeDatabase("Zalvirio_BaseData");
            _cacheHelper = cacheHelper;
            _recomHelper = recomHelper;
        }

        #region 药物关联推荐


        /// <summary>
        /// 药物、医项关联的--检查--检验
        /// </summary>
        /// <returns></returns>
        public async Task<GetDruToLabChkResponse> GetDruToLabChk(GetDruToLabChkRequest info)
        {
            _db.ChangeDatabase("clash");
            GetDruToLabChkResponse returnResult = new GetDruToLabChkResponse();
            // Ids related to drug info.Id, split by 'lab' or 'chk' target; an unknown drug yields
            // empty lists.
            List<int> recomLab = _db.Queryable<Recom_RelatRecom>().Where(e => e.TblName == "dru" && e.TblId == info.Id && e.TblNameRelat == "lab").Select(e => e.TblIdRelat).ToList();
            List<int> recomChk = _db.Queryable<Recom_RelatRecom>().Where(e => e.TblName == "dru" && e.TblId == info.Id && e.TblNameRelat == "chk").Select(e => e.TblIdRelat).ToList();
            // A cached item is kept when its Gender equals the request Gender or is 0 (general). A
            // request with 0 returns only items stored as 0.
            returnResult.LabList = _cacheHelper.GetValue<List<LabCacheDto>>(_cacheHelper.CacheLab).Where(e => recomLab.Contains(e.Id) && (e.Gender == info.Gender || e.Gender == 0)).ToList();
            returnResult.ChkList = _cacheHelper.GetValue<List<ChkCacheDto>>(_cacheHelper.CacheChk).Where(e => recomChk.Contains(e.Id) && (e.Gender == info.Gender || e.Gender == 0)).ToList();
            return await Task.FromResult(returnResult);
        }
        #endregion

        #region 诊断推荐药品
        /// <summary>
        /// 按诊断推荐药品
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<GetMedicineByDiagnoseResponse> GetMedicineByDiagnose(GetMedicineByDiagnoseRequest info)
        {

            // Cure paths and the dru and fmu tables are read from Zalvirio_BaseData.
            _db.ChangeDatabase("Zalvirio_BaseData");

            var returnResult = new GetMedicineByDiagnoseResponse();

            // Only this diagnosis's cure-path rows audited '通过' are used, and tables other than
            // dru and fmu are skipped.
            _db.Queryable<OptimalPathCure>().Where(e => e.TblPid == info.Id && e.AuditType == "通过").ToList().ForEach(e =>
            {
                if (e.TblName == "dru" || e.TblName == "fmu")
                {
                    // One query per path row picks table TblName and row TblId. Example: TblName
                    // 'fmu' with TblId 7 reads fmu where Id=7; each row returned adds Id 7,
                    // TblName 'fmu' and its CName, and no match adds nothing.
                    var medicineResult = _db.Queryable<dynamic>("s").AS(e.TblName).Where($"Id={e.TblId}").Select("s.Id,s.CName").ToList();

                    returnResult.MedicineList.AddRange(
                    medicineResult.Select(s => new MedicineModel { Id = e.TblId, TblName = e.TblName, Name = s.CName }).ToList());
                }

            });
            return await Task.FromResult(returnResult);

        }
        #endregion

        #region 临床危象

        /// <summary>
        /// 根据症状推荐建议
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<GetClinicalCrisisResponse> GetClinicalCrisis(GetClinicalCrisisRequest info)
        {
            // Relations come from clash, and symptom names come from the cache.
            _db.ChangeDatabase("clash");
            //查询所有症状
            var symList = _cacheHelper.GetValue<List<SymCacheDto>>(_cacheHelper.CacheSym);
            var returnResult = new List<RecommendTips>();

            //根据症状查建议病症
            var recomIllResult = _db.Queryable<Recom_RelatRecom>().Where(e => e.TblName == "sym" && e.TblNameRelat == "ill" && info.IdList.Contains(e.TblId))
                .ToList();
            // Each group holds the requested symptoms' rows that point at one illness name.
            foreach (var item in recomIllResult.GroupBy(n => n.TblCNameRelat).ToList())//按建议病症名称分组
            {
                RecommendTips recommendTips = new RecommendTips();
                recommendTips.ShowType = 1;
                recommendTips.Name = item.Key;
                //该病症关联了多少条记录
                var recomSymResult = _db.Queryable<Recom_RelatRecom>()
                    .Where(e => e.TblIdRelat == item.First().TblIdRelat).ToList();
                // A tip needs two or more requested symptoms on the illness, or an illness with
                // exactly one relation row overall. Example: symptoms 3 and 5 both linking to X
                // give X a tip; symptom 3 alone linking to Y, which has 4 rows, gives none.
                if (item.Count() >= 2 || recomSymResult.Count == 1)
                {
                    recommendTips.TipsText = "有" + item.Key + "的风险";
                    // Lists the requested symptoms related to this illness id, named from the
                    // cached symptom list.
                    recommendTips.recommendTipsList.AddRange(recomIllResult.Where(e => e.TblIdRelat == item.First().TblIdRelat).ToList().Select(e =>
                    new RecommendTipsHelp()
                    {
                        Id = e.TblId,
                        Name = symList.FirstOrDefault(s => s.Id == e.TblId).Name
                    }).ToList());
                    // A false result means the helper merged this tip into an earlier one with a
                    // matching symptom list, so it is not added again.
                    if (_recomHelper.ClinicalCrisisRepeat(returnResult, recommendTips.recommendTipsList, recommendTips))
                    {
                        returnResult.Add(recommendTips);
                    }
                }
            }

            return await Task.FromResult(new GetClinicalCrisisResponse
            {
                RecommendTipsList = returnResult
            });
        }
        #endregion


        #region 推荐
        /// <summary>
        /// 科室推荐
        /// </summary>
        /// <returns></returns>
        public async Task<GetDepartmentClashTipsResponse> GetDepartmentClashTips(GetDepartmentClashTipsRequest info)
        {
            // Illness classifications are stored in Zalvirio_BaseData.
            _db.ChangeDatabase("Zalvirio_BaseData");
            GetDepartmentClashTipsResponse returnResult = new GetDepartmentClashTipsResponse();
            returnResult.TipsText = "此患者建议转科治疗";
            // Keeps illness classification rows for the requested ids whose department differs
            // from the request's, one entry per row. Example: ids [4, 9] with department A,
            // illness 4 under A and 9 under B, list only 9.
            _db.Queryable<Table_Classification>().Where(e => e.TableName == "ill" && info.IdList.Contains(e.Id) && e.ClassificationName != info.DepartmentName)
                .ToList().ForEach(e =>
                {
                    returnResult.IllList.Add(new GetDepartmentClashTipsHelp
                    {
                        Id = e.Id,
                        Name = e.TableCName,
                        DepartmentName = e.ClassificationName
                    });
                });
            // The transfer text is kept only when some illness belongs to another department.
            if (returnResult.IllList.Count == 0)
            {
                returnResult.TipsText = "";
            }
            return await Task.FromResult(returnResult);
        }
        #endregion
    }
}
