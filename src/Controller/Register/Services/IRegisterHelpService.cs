using Zalvirio.Clash.Core.ClashModels;
using Furion.DatabaseAccessor;

namespace Zalvirio.Clash.Application.Controller.Register.Services
{
    /// <summary>
    /// Holds the registration and access checks. Each Verifying method returns a bool that callers
    /// branch on.
    /// </summary>
    public interface IRegisterHelpService
    {
        /// <summary>
        /// Returns nothing, so any failure shows up only as an exception.
        /// </summary>
        void AddOnlineUser(User_OnlineUser onlineUser);

        /// <summary>
        /// 校验工作室是否已经过期
        /// </summary>
        /// <returns></returns>
        bool VerifyingStudioExpiration(int studioId);

        /// <summary>
        /// 校验用户是否已经过期
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        bool VerifyingUserExpiration(int userId);

        /// <summary>
        /// 校验域名是否存在
        /// </summary>
        /// <param name="host"></param>
        /// <returns></returns>
        bool VerifyingDomainNameExist(string host);

        /// <summary>
        /// 校验Toekn是否已经过期
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        bool VerifyingTokenExpiration(string token);
    }
}
