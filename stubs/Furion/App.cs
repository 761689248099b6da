// Stand-in for Furion's App and Scoped (Furion is not served by NuGet here).
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace Furion
{
    public static class App
    {
        /// <summary>The root service provider; the start sets it.</summary>
        public static IServiceProvider RootServices { get; set; }

        /// <summary>The current request's user.</summary>
        public static ClaimsPrincipal User => RootServices?.GetService<IHttpContextAccessor>()?.HttpContext?.User;
    }
}

namespace Furion.DependencyInjection
{
    /// <summary>Marker: the start registers the class as transient under each of its interfaces.</summary>
    public interface ITransient { }

    /// <summary>Marker.</summary>
    public interface IPrivateDependency { }

    public static class Scoped
    {
        /// <summary>Runs the handler in a new scope of the root provider.</summary>
        public static void Create(Action<IServiceScopeFactory, IServiceScope> handler)
        {
            var factory = App.RootServices.GetRequiredService<IServiceScopeFactory>();
            using var scope = factory.CreateScope();
            handler(factory, scope);
        }
    }
}
