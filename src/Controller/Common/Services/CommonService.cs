/*
 * Warms caches by reflection: each public parameterless method of the cache helper's concrete type
 * whose name contains "Set" is called on a helper resolved from a new DI scope.
 */
using Zalvirio.Clash.Application.Helper.CacheHelper;
using Furion;
using Furion.DependencyInjection;
using Microsoft.Extensions.DependencyInjection;

namespace Zalvirio.Clash.Application.Controller.Common.Services
{
    public class CommonService : ICommonService, ITransient
    {
        public ICustomCacheHelper _customCacheHelper { get; set; }

        public CommonService(ICustomCacheHelper customCacheHelper)
        {
            _customCacheHelper = customCacheHelper;
        }

        public void SetGlobalCache()
        {
            var methods = _customCacheHelper.GetType().GetMethods();
            foreach (var item in methods)
            {
                // The match is case-sensitive, so a method whose name has only a lowercase "set"
                // is not called.
                if (item.Name.Contains("Set") && item.GetParameters().Length == 0)
                {

                    Scoped.Create(
                   (_, scope) =>
                   {

                       // Each call resolves its helper in its own scope, so scoped dependencies
                       // are not shared between calls.
                       var myService = (ICustomCacheHelper)scope.ServiceProvider.GetService(typeof(ICustomCacheHelper));
                       item.Invoke(myService, null);
                   });
                }
            }
        }
    }
}
