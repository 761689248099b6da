/*
 * Exposes a settable cache helper and a parameterless SetGlobalCache operation that returns
 * nothing.
 */
using Zalvirio.Clash.Application.Helper.CacheHelper;

namespace Zalvirio.Clash.Application.Controller.Common.Services
{
    public interface ICommonService
    {
        ICustomCacheHelper _customCacheHelper { get; set; }

        void SetGlobalCache();

    }
}
