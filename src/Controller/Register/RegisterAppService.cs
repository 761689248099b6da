/*
 * Offers two sign-in paths over the clash database. Login checks phone, password and account
 * expiry, then issues a JWT and a refresh token in response headers, records the access token with
 * a one-day expiry and returns the user and studio names. SubmitUrl runs the same checks on a form
 * post, but compares an MD5 hash and answers with a bare 200 or 401. CheckUrl always answers 401.
 * Expiry checks go through IRegisterHelpService, and the constructor switches the SqlSugar context
 * to the clash database before any query runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Furion.DataEncryption;
using Furion.DynamicApiController;
using Furion.SpecificationDocument;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Zalvirio.Clash.Core;
using Zalvirio.Clash.Core.ClashModels;
using SqlSugar;
using Zalvirio.Clash.Application.Controller.Register.Services;
using Zalvirio.Clash.Application.Controller.Register.Response;
using Zalvirio.Clash.Application.Controller.Register.Request;
using Zalvirio.Clash.Application.Helper.Filter;
using Furion.FriendlyException;

namespace Zalvirio.Clash.Application.Controller.Register
{
    /// <summary>
    /// 用户登录注册模块
    /// </summary>
    [TypeFilter(typeof(LoggerActionFilter))]
    [ApiDescriptionSettings("用户登录注册模块@6")]
    [Route("api/clash/[controller]/[action]")]
    public class RegisterAppService : IDynamicApiController
    {
        /// <summary>
        /// SqlSugar context used by every query in this class; those queries rely on the
        /// constructor having switched it to the clash database.
        /// </summary>
        private readonly SqlSugarClient _db;
        private readonly IRegisterHelpService _registerHelp;
        private readonly IHttpContextAccessor _httpContextAccessor;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="sqlSugarRepository"></param>
        /// <param name="registerHelp"></param>
        /// <param name="httpContextAccessor"></param>
        public RegisterAppService(ISqlSugarRepository sqlSugarRepository,IRegisterHelpService registerHelp, IHttpContextAccessor httpContextAccessor)
        {
            _db = sqlSugarRepository.Context;
            // This switch must happen before any query, or queries would run against whatever
            // database the context currently points at.
            _db.ChangeDatabase("clash");
            _registerHelp = registerHelp;
            _httpContextAccessor = httpContextAccessor;
        }


        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public async Task<LoginResponse> Login(LoginRequest info)
        {
            // First returns null when no user has this phone, and the next branch turns that into
            // an error.
            var user = _db.Queryable<Info_User>().First(e => e.Phone == info.Phone);
            if (user == null)
            {
                // Oops.Oh throws a friendly exception with code -1, which ends the request here.
                throw Oops.Oh(-1, $"该用户不存在！");
            }
            else if (info.PassWord != user.PassWord)
            {
                // The submitted password is compared exactly as sent, with no hashing, unlike
                // SubmitUrl.
                throw Oops.Oh(-1, $"密码错误！");
            }
            else if(_registerHelp.VerifyingUserExpiration(user.Id))
            {
                // Rejects accounts whose expire time has passed; a user flagged deleted is not
                // counted as expired by this check.
                throw Oops.Oh(-1, $"账户已过期，请联系管理员充值！");
            }
            // The claims hold the user id, name and studio id; SubmitUrl builds an identical set.
            string accessToken = JWTEncryption.Encrypt(new Dictionary<string, object>
                    {
                    { "UserId", user.Id }, // 存储用户Id
                    { "UserName", user.Name }, // 存储用户Name
                    { "StudioId", user.StudioId } // 存储工作室信息
                    });

            // Refresh token tied to this access token, with an expiry of 43200 minutes (30 days).
            string refreshToken = JWTEncryption.GenerateRefreshToken(accessToken, 43200);

            // Both tokens are returned in response headers, not the body; the body carries only
            // names.
            _httpContextAccessor.HttpContext.Response.Headers["access-token"] = accessToken;
            _httpContextAccessor.HttpContext.Response.Headers["x-access-token"] = refreshToken;

            // Stores the access token with an expiry one day from now; VerifyingTokenExpiration
            // treats a token as live only while such a row exists and has not expired.
            User_OverdueToken type = new User_OverdueToken
            {
                Id = Guid.NewGuid(),
                ExpirationTime = DateTime.Now.AddDays(1),
                Token = accessToken
            };

            //存入过期token表当中
            _db.Insertable(type)
                .ExecuteCommand();

            LoginResponse response = new LoginResponse();
            response.UserName = user.Name;
            // First returns null when the user's studio row is missing, so reading .Name would
            // then throw NullReferenceException.
            response.StudioName = _db.Queryable<Info_Studio>().First(e => e.Id == user.StudioId).Name;

            // The work above is synchronous; Task.FromResult only wraps the finished response.
            return await Task.FromResult(response);
        }

        /// <summary>
        /// 检查Furion Url
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [AllowAnonymous]
        [NonUnify]
        public int CheckUrl()
        {
            // Always returns a fixed 401; NonUnify returns the raw number without the unified
            // result wrapper.
            return 401;
        }

        /// <summary>
        /// 提交
        /// </summary>
        /// <param name="auth"></param>
        /// <returns></returns>
        [HttpPost]
        [AllowAnonymous]
        [NonUnify]
        public int SubmitUrl([FromForm] SpecificationAuth auth)
        {

            // The form's UserName field is matched against the phone column.
            var user = _db.Queryable<Info_User>().First(e => e.Phone == auth.UserName);
            if (user == null)
            {
                return 401;
            }
            // The password is hashed with MD5 and lower-cased before it is compared with the
            // stored value.
            string pass = MD5Encryption.Encrypt(auth.Password,false,false).ToLower();
            if (pass != user.PassWord)
            {
                return 401;
            }
            // Every failure, an expired account included, gives the same 401 with no reason.
            if (_registerHelp.VerifyingUserExpiration(user.Id))
            {
                return 401;
            }

            string accessToken = JWTEncryption.Encrypt(new Dictionary<string, object>
                    {
                    { "UserId", user.Id }, // 存储用户Id
                    { "UserName", user.Name }, // 存储用户Name
                    { "StudioId", user.StudioId } // 存储工作室信息
                    });

            // Same refresh token as in Login, also with a 43200-minute expiry.
            string refreshToken = JWTEncryption.GenerateRefreshToken(accessToken, 43200);

            _httpContextAccessor.HttpContext.Response.Headers["access-token"] = accessToken;
            _httpContextAccessor.HttpContext.Response.Headers["x-access-token"] = refreshToken;

            // Unlike Login, this path stores no token row, so VerifyingTokenExpiration reports its
            // tokens as expired.
            return 200;
        }
    }
}
