/*
 * Answers expiry and existence checks against the clash database and stores online-user rows. Each
 * check is a single Any query, and the time-based ones compare against DateTime.Now, so their
 * results follow the server clock. Adding an online user runs inside a transaction that is rolled
 * back and the exception rethrown on failure.
 */
using Zalvirio.Clash.Core.ClashModels;
using Furion.DependencyInjection;
using SqlSugar;
using System;
using System.Linq;

namespace Zalvirio.Clash.Application.Controller.Register.Services
{
    public class RegisterHelpService : ITransient, IPrivateDependency, IRegisterHelpService
    {
        private readonly SqlSugarClient _db;
        public RegisterHelpService(ISqlSugarRepository repository)
        {
            _db = repository.Context;
            // Switches the context to the clash database before any query runs.
            _db.ChangeDatabase("clash");
        }
        /// <summary>
        /// 验证用户是否到期
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        public bool VerifyingUserExpiration(int userId)
        {
            // True only when the user is not flagged deleted and ExpireTime is at or before now;
            // an unknown id gives false.
            var has = _db.Queryable<Info_User>()
                .Any(t => t.ExpireTime <= DateTime.Now && t.IsDelete == false && t.Id == userId);

            return has;
        }

        /// <summary>
        /// 验证工作室是否到期
        /// </summary>
        /// <param name="studioId"></param>
        /// <returns></returns>
        public bool VerifyingStudioExpiration(int studioId)
        {
            // True when the studio's ExpireTime is at or before now; an unknown id gives false.
            var has = _db.Queryable<Info_Studio>()
                .Any(t => t.ExpireTime <= DateTime.Now && t.Id == studioId);

            return has;
        }

        /// <summary>
        /// 验证Token是否到期
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool VerifyingTokenExpiration(string token)
        {
            // has is true when an unexpired row stores this exact token, and the method returns
            // its negation, so true means expired or never recorded. Example: a token that Login
            // saved an hour ago gives false.
            var has = _db.Queryable<User_OverdueToken>()
               .Any(e => e.Token.Equals(token) && e.ExpirationTime > DateTime.Now);
            return !has;
        }
        /// <summary>
        /// 验证域名是否存在
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public bool VerifyingDomainNameExist(string host)
        {
            var has = _db.Queryable<Web_DomainName>().Any(e => e.DomainName == host);
            return has;
        }

        /// <summary>
        /// 验证域名是否到期
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        public bool VerifyingDomainNameExpiration(string host)
        {
            // Same query as VerifyingDomainNameExist: it returns true whenever a row with this
            // host exists, with no time comparison.
            var has = _db.Queryable<Web_DomainName>().Any(e => e.DomainName == host);
            return has;
        }

        /// <summary>
        /// 添加在线用户
        /// </summary>
        /// <param name="onlineUser"></param>
        public void AddOnlineUser(User_OnlineUser onlineUser)
        {
            try
            {
                // Any exception from the insert rolls back the transaction and is rethrown
                // unchanged.
                _db.BeginTran();

                _db.Insertable(onlineUser)
               .ExecuteCommand();

                _db.CommitTran();
            }
            catch (Exception)
            {
                _db.RollbackTran();
                throw;
            }
        }
    }
}
