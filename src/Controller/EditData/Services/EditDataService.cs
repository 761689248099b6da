/*
 * Reads and edits clash records in the "clash" database: master rows, their son rows, link rows
 * that tie masters to users, and inspection rows with their own user links. The query methods
 * first collect ids from a link table, optionally narrowed to one user, and then load the matching
 * master or inspection rows and their children. The write methods stage the rows to change, open a
 * transaction on the clash connection, and apply deletes, updates and inserts so that links and
 * children change together with their parents. When an exception occurs inside the transaction,
 * AddClashData rolls back and rethrows as a friendly error, while the other write methods roll
 * back and return false.
 */
using Zalvirio.Clash.Application.Controller.EditData.HelperModels;
using Zalvirio.Clash.Application.Controller.EditData.Response;
using Zalvirio.Clash.Core.ClashModels;
using Zalvirio.Clash.Core.Enum;
using Furion.DependencyInjection;
using Furion.FriendlyException;
using Mapster;
using SqlSugar;

namespace Zalvirio.Clash.Application.Controller.EditData.Services
{
    /// <summary>
    /// Furion's ITransient marker gives a new instance per resolution, and both connections come
    /// from the injected client's tenant by config id.
    /// </summary>
    public class EditDataService(ISqlSugarClient db) : IEditDataService, ITransient, IPrivateDependency
    {
        /// <summary>
        /// Every query and transaction in this class runs on this connection, so each transaction
        /// covers only the clash database.
        /// </summary>
        private readonly ISqlSugarClient _clash = db.AsTenant().GetConnection("clash");
        private readonly ISqlSugarClient _cds = db.AsTenant().GetConnection("cds");

        /// <summary>
        /// 查询冲突数据(分页)
        /// <param name="queryType">查询类型</param>
        /// <param name="userId">用户Id</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="pageSize">每页条数</param>
        /// </summary>
        public List<QueryMasterSonHelper> QueryClashData(int queryType, int userId, int currentPage = 1, int pageSize = 10)
        {
            // When queryType is 1, the filter narrows the link rows to the given user; any other
            // value takes the links of every user.
            var MasterUser = _clash.Queryable<Clash_MasterUser>();
            if (queryType == 1)
            {
                MasterUser.Where(e => e.UserId == userId);
            }
            // Materialises the master ids so that the next query can filter with an IN list.
            var masterIdList = MasterUser.Select(e => e.MasterId).ToList();

            // Paging applies to master rows, not to sons: page 3 with size 10 skips 20 rows and
            // takes 10, ordered by ModifyTime descending.
            List<QueryMasterSonHelper> QueryMasterSonList = _clash.Queryable<Clash_Master>()
                .Where(e => masterIdList.Contains(e.Id))
                .Skip(pageSize * (currentPage - 1))
                .Take(pageSize)
                .OrderBy(e => e.ModifyTime, OrderByType.Desc)
                .ToList()
                .Adapt<List<QueryMasterSonHelper>>();

            // Runs one son query per master on the page and appends the mapped sons to that
            // helper's SonList.
            foreach (var item in QueryMasterSonList)
            {
                item.SonList.AddRange(_clash.Queryable<Clash_Son>()
                    .Where(e => e.MasterId == item.Id)
                    .ToList()
                    .Adapt<List<SonHelper>>());
            }
            return QueryMasterSonList;
        }

        /// <summary>
        /// 查询冲突数据(分页)
        /// <param name="queryType">查询类型</param>
        /// <param name="userId">用户Id</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="pageSize">每页条数</param>
        /// </summary>
        public (List<MasterSonHelper> MasterSonList, int total) QueryClashDataSon(int queryType, int userId, int currentPage = 1, int pageSize = 10)
        {
            // Uses the same queryType rule as QueryClashData: 1 limits the links to userId, and
            // any other value takes all users.
            var masterUserList = _clash.Queryable<Clash_MasterUser>();
            if (queryType == 1)
            {
                masterUserList.Where(e => e.UserId == userId);
            }
            // Keeps both MasterId and UserId so that each son can later be checked for a linked
            // master.
            var masterUserList1 = masterUserList.Select(e => new { e.MasterId, e.UserId }).ToList();  
            var masterIdList = masterUserList1.Select(e => e.MasterId).ToList();  

            // Pages the masters the same way as QueryClashData, but projects only the fields
            // needed to fill the flattened son rows.
            var masterSonHelpers = _clash.Queryable<Clash_Master>()
                .Where(e => masterIdList.Contains(e.Id))
                .Skip(pageSize * (currentPage - 1))
                .Take(pageSize)
                .OrderBy(e => e.ModifyTime, OrderByType.Desc)
                .Select(e => new { e.Id, e.SuggestedContent, e.ModifyTime })
                .ToList();
            var masterIds = masterSonHelpers.Select(e => e.Id).ToList();
 
            // Loads every son of the paged masters in a single query, instead of one query per
            // master.
            var MasterSonList = _clash.Queryable<Clash_Son>()
                .Where(e => masterIds.Contains(e.MasterId))
                .ToList()
                .Adapt<List<MasterSonHelper>>();

            // Copies SuggestedContent and ModifyTime from the matching paged master into each son,
            // and sets UserName to empty when that master has a link row.
            MasterSonList.ForEach(e =>
            {
                var masterSonHelper = masterSonHelpers.FirstOrDefault(s => s.Id == e.MasterId);
                if (masterSonHelper != null)
                {
                    e.SuggestedContent = masterSonHelper.SuggestedContent;
                    e.ModifyTime = masterSonHelper.ModifyTime;
                }
                if (masterUserList1.FirstOrDefault(s => s.MasterId == e.MasterId) != null)
                {
                    e.UserName = "";
                }
            });

            // Re-sorts the rows by their master's ModifyTime. The total is the count of link-row
            // master ids across all pages, not the count of sons, so a master linked to two users
            // counts twice.
            return (MasterSonList.OrderByDescending(e => e.ModifyTime).ToList(), masterIdList.Count);
        }

        /// <summary>
        /// 添加冲突数据
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="list">冲突数据</param>
        /// <returns>是否新增成功</returns>
        public bool AddClashData(int userId, List<AddMasterSonHelper> list)
        {
            bool status = false; ;
            try
            {
                // One transaction covers every master insert and the batched link and son inserts
                // that follow.
                _clash.Ado.BeginTran();
                List<Clash_MasterUser> masterUsers = [];
                List<Clash_Son> sons = [];
                foreach (var item in list)
                {
                    // Removes duplicate sons using the helper type's equality. A master whose son
                    // list is empty gets no master row and no link.
                    var sonList = item.SonList.Distinct().ToList();
                    if (sonList.Count >= 1)
                    {
                        var master = item.Adapt<Clash_Master>();
                        // 插入主数据并获取MasterId
                        long masterId = _clash.Insertable(master).ExecuteReturnBigIdentity();

                        masterUsers.Add(new Clash_MasterUser
                        {
                            MasterId = (int)masterId,
                            UserId = userId,
                            CurdUser = userId
                        });
                        foreach (var son in sonList)
                        {
                            var newSon = son.Adapt<Clash_Son>();
                            newSon.MasterId = (int)masterId;
                            sons.Add(newSon);
                        }
                    }
                }
                // Links and sons are inserted in two batches, after every master has been inserted
                // and has its id.
                _clash.Insertable(masterUsers).ExecuteCommand();
                _clash.Insertable(sons).ExecuteCommand();
                status = true;
                _clash.Ado.CommitTran();
            }
            catch (Exception)
            {
                // Any failure, including one at commit, rolls back and surfaces as error code
                // G000007, so this method never returns false to a caller.
                _clash.Ado.RollbackTran();
                throw Oops.Oh(ErrorCodeEnum.G000007);
            }
            return status;
        }
        /// <summary>
        /// 更新冲突数据
        /// </summary>
        /// <param name="userId">用户ID</param>
        /// <param name="list">冲突数据</param>
        /// <returns>是否更新成功</returns>
        public bool UpdClashData(int userId, List<UpdMasterSonHelper> list)
        {
            bool status = false;
            // 处理MasterUser
            var masterIdList = list.Select(e => e.Id).ToList();
            var masterUser = _clash.Queryable<Clash_MasterUser>().Where(e => masterIdList.Contains(e.MasterId)).ToList();
            // Only CurdUser is changed on the link rows, and it is set to the caller's id.
            masterUser.ForEach(e => e.CurdUser = userId);

            var masters = list.Adapt<List<Clash_Master>>();
            // 收集所有需要添加的Son数据
            List<Clash_Son> sons = [];
            foreach (var item in list)
            {
                // Builds the replacement sons for each master. The old sons are deleted inside the
                // transaction and these are inserted in their place.
                var sonList = item.SonList.Distinct().ToList().Adapt<List<Clash_Son>>();
                if (sonList.Count >= 1)
                {
                    sonList.ForEach(e => e.MasterId = item.Id);
                    sons.AddRange(sonList);
                }
            }
            // The staging queries and mappings above run outside the transaction, so their
            // exceptions reach the caller instead of producing false.
            try
            {
                _clash.Ado.BeginTran();

                _clash.Updateable(masterUser).ExecuteCommand();
                // Deleting all sons of the listed masters before inserting makes the update a full
                // replace, so a master sent with an empty son list ends with no sons.
                _clash.Deleteable<Clash_Son>(e => masterIdList.Contains(e.MasterId)).ExecuteCommand();
                _clash.Updateable(masters).ExecuteCommand();
                _clash.Insertable(sons).ExecuteCommand();
                _clash.Ado.CommitTran();
                status = true;
            }
            catch (Exception)
            {
                _clash.Ado.RollbackTran();
            }
            return status;
        }
        /// <summary>
        /// 删除冲突数据
        /// </summary>
        /// <param name="masterIdList">被删除的冲突数据ID</param>
        /// <returns>是否删除成功</returns>
        public bool DelClashData(List<int> masterIdList)
        {
            bool status = false;
            // Loads the rows first so that the deletes run by entity; ids with no matching rows
            // delete nothing.
            var masters = _clash.Queryable<Clash_Master>().Where(e => masterIdList.Contains(e.Id)).ToList();
            var sons = _clash.Queryable<Clash_Son>().Where(e => masterIdList.Contains(e.MasterId)).ToList();
            var masterUser = _clash.Queryable<Clash_MasterUser>().Where(e => masterIdList.Contains(e.MasterId)).ToList();
            try
            {
                _clash.Ado.BeginTran();
                // Sons and links are removed before masters, and all three deletes commit or roll
                // back together.
                _clash.Deleteable(sons).ExecuteCommand();
                _clash.Deleteable(masterUser).ExecuteCommand();
                _clash.Deleteable(masters).ExecuteCommand();
                _clash.Ado.CommitTran();
                status = true;
            }
            catch (Exception)
            {
                _clash.Ado.RollbackTran();
            }
            return status;
        }
        /// <summary>
        /// 删除冲突数据(根据用户Id)
        /// </summary>
        /// <param name="userIdList">用户Id列表</param>
        /// <returns>是否删除成功</returns>
        public bool DelClashDataByUserId(List<int> userIdList)
        {
            bool status = false;

            // Collects the master ids linked to any listed user. Those masters and all their sons
            // are deleted, while link rows are deleted only for the listed users.
            var masterUser = _clash.Queryable<Clash_MasterUser>().Where(e => userIdList.Contains(e.UserId)).Select(e => e.MasterId).ToList();
            try
            {
                _clash.Ado.BeginTran();
                _clash.Deleteable<Clash_Son>(e => masterUser.Contains(e.MasterId)).ExecuteCommand();
                _clash.Deleteable<Clash_Master>(e => masterUser.Contains(e.Id)).ExecuteCommand();
                _clash.Deleteable<Clash_MasterUser>(e => userIdList.Contains(e.UserId)).ExecuteCommand();
                _clash.Ado.CommitTran();
                status = true;
            }
            catch (Exception)
            {
                _clash.Ado.RollbackTran();
            }
            return status;
        }

        //==================================================
        //逻辑审查=========================================
        //==================================================
        /// <summary>
        /// 新增逻辑审查数据
        /// <param name="userId">用户Id</param>
        /// <param name="inspectHelpers">逻辑审查辅助类</param>
        /// </summary>
        public bool AddClashInspect(int userId, List<InspectHelper> inspectHelpers)
        {
            bool Status = false;
            // Maps the helpers to entities before the transaction, so a mapping error throws to
            // the caller instead of returning false.
            var list = inspectHelpers.Adapt<List<Clash_Inspect>>();
            try
            {
                _clash.Ado.BeginTran();
                List<Clash_InspectUser> inspectUsers = [];
                foreach (var item in list)
                {
                    // Inserts each inspection on its own so that its identity can be stored as
                    // InspectId in the user link.
                    var inspectId = _clash.Insertable(item).ExecuteReturnBigIdentity();
                    inspectUsers.Add(new Clash_InspectUser
                    {
                        CurdUser = userId,
                        UserId = userId,
                        InspectId = (int)inspectId
                    });
                }
                // All the user links are inserted in one batch, inside the same transaction as the
                // inspections.
                _clash.Insertable(inspectUsers).ExecuteCommand();
                _clash.Ado.CommitTran();
                Status = true;
            }
            catch (Exception)
            {
                _clash.Ado.RollbackTran();
            }
            return Status;
        }


        /// <summary>
        /// 更新逻辑审查数据
        /// <param name="userId">用户Id</param>
        /// <param name="inspectHelpers">逻辑审查辅助类</param>
        /// </summary>
        public bool UpdClashInspect(int userId, List<InspectHelper> inspectHelpers)
        {
            bool status = false;
            var list = inspectHelpers.Adapt<List<Clash_Inspect>>();
            // AutoIncrement is the inspection key that InspectUser rows reference through
            // InspectId.
            var inspectIdList = list.Select(e => e.AutoIncrement).ToList();
            var inspectUsers = _clash.Queryable<Clash_InspectUser>().Where(e => inspectIdList.Contains(e.InspectId)).ToList();
            inspectUsers.ForEach(e => e.CurdUser = userId);
            try
            {
                _clash.Ado.BeginTran();
                // Updates the inspections from the mapped entities and stores the new CurdUser on
                // their links in one transaction.
                _clash.Updateable(list).ExecuteCommand();
                _clash.Updateable(inspectUsers).ExecuteCommand();
                _clash.Ado.CommitTran();
                status = true;
            }
            catch (Exception)
            {
                _clash.Ado.RollbackTran();
            }
            return status;
        }

        /// <summary>
        /// 删除逻辑审查数据
        /// <param name="inspectIdList">逻辑审查数据Id</param>
        /// </summary>
        public bool DelClashInspect(List<int> inspectIdList)
        {
            bool status = false;
            try
            {
                _clash.Ado.BeginTran();
                // Removes the inspections and their user links together; ids with no rows delete
                // nothing.
                _clash.Deleteable<Clash_Inspect>(e => inspectIdList.Contains(e.AutoIncrement)).ExecuteCommand();
                _clash.Deleteable<Clash_InspectUser>(e => inspectIdList.Contains(e.InspectId)).ExecuteCommand();
                _clash.Ado.CommitTran();
                status = true;
            }
            catch (Exception)
            {
                _clash.Ado.RollbackTran();
            }
            return status;
        }

        /// <summary>
        /// 查询逻辑审查数据(分页)
        /// <param name="queryType">查询类型</param>
        /// <param name="userId">用户Id</param>
        /// <param name="currentPage">当前页</param>
        /// <param name="pageSize">每页条数</param>
        /// </summary>
        public List<InspectHelper> QueryInspect(int queryType, int userId, int currentPage = 1, int pageSize = 10)
        {
            // When queryType is 1, only that user's inspection links are used; otherwise links of
            // all users are used.
            var inspectUser = _clash.Queryable<Clash_InspectUser>();
            if (queryType == 1)
            {
                inspectUser.Where(e => e.UserId == userId);
            }
            var inspectIdList = inspectUser.Select(e => e.InspectId).ToList();
            // Unlike the clash queries, paging here passes the page number straight to ToPageList,
            // and no ordering is applied.
            return _clash.Queryable<Clash_Inspect>()
                .Where(e => inspectIdList.Contains(e.AutoIncrement))
                .ToPageList(currentPage, pageSize)
                .Adapt<List<InspectHelper>>();
        }
    }
}
