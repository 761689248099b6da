// Stand-in for Furion's dynamic API controllers (Furion is not served by NuGet here).
using System.ComponentModel;
using System.Reflection;
using Furion.FriendlyException;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.ApplicationModels;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.DependencyInjection;

namespace Furion.DynamicApiController
{
    /// <summary>Every class that implements it is an MVC controller.</summary>
    public interface IDynamicApiController { }

    /// <summary>Groups a controller in the API documents; no effect on routing.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class ApiDescriptionSettingsAttribute(string group) : Attribute
    {
        public string Group { get; } = group;
    }

    /// <summary>Leaves the result as it is (no result envelope is applied anyway).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public class NonUnifyAttribute : Attribute { }

    public static class DynamicApiControllerExtensions
    {
        /// <summary>
        /// Makes every IDynamicApiController class a controller named after its class less "AppService";
        /// an action with no Http attribute takes POST, a complex parameter with no binding source binds
        /// from the body, an invalid model is answered 400 and an AppFriendlyException 400 with its message.
        /// </summary>
        public static IMvcBuilder AddDynamicApiControllers(this IMvcBuilder builder)
        {
            builder.ConfigureApplicationPartManager(m => m.FeatureProviders.Add(new DynamicControllerFeatureProvider()));
            builder.Services.Configure<MvcOptions>(o =>
            {
                o.Conventions.Add(new DynamicControllerConvention());
                o.Filters.Add(new ModelValidationFilter());
                o.Filters.Add(new FriendlyExceptionFilter());
            });
            return builder;
        }
    }

    internal class DynamicControllerFeatureProvider : ControllerFeatureProvider
    {
        protected override bool IsController(TypeInfo typeInfo) =>
            base.IsController(typeInfo)
            || (typeInfo.IsClass && typeInfo.IsPublic && !typeInfo.IsAbstract && typeof(IDynamicApiController).IsAssignableFrom(typeInfo));
    }

    internal class DynamicControllerConvention : IApplicationModelConvention
    {
        public void Apply(ApplicationModel application)
        {
            foreach (var controller in application.Controllers.Where(c => typeof(IDynamicApiController).IsAssignableFrom(c.ControllerType)))
            {
                if (controller.ControllerName.EndsWith("AppService"))
                    controller.ControllerName = controller.ControllerName[..^"AppService".Length];
                foreach (var action in controller.Actions)
                {
                    var selector = action.Selectors[0];
                    if (!selector.ActionConstraints.OfType<HttpMethodActionConstraint>().Any())
                    {
                        selector.ActionConstraints.Add(new HttpMethodActionConstraint(["POST"]));
                        selector.EndpointMetadata.Add(new HttpMethodMetadata(["POST"]));
                    }
                    foreach (var parameter in action.Parameters)
                    {
                        // complex as MVC counts it: no converter from string
                        if (parameter.BindingInfo?.BindingSource == null
                            && !TypeDescriptor.GetConverter(parameter.ParameterType).CanConvertFrom(typeof(string)))
                            (parameter.BindingInfo ??= new BindingInfo()).BindingSource = BindingSource.Body;
                    }
                }
            }
        }
    }

    /// <summary>An invalid model is answered 400 with its messages, and the action does not run.</summary>
    internal class ModelValidationFilter : IActionFilter
    {
        public void OnActionExecuting(ActionExecutingContext context)
        {
            if (!context.ModelState.IsValid)
                context.Result = new BadRequestObjectResult(new ValidationProblemDetails(context.ModelState));
        }

        public void OnActionExecuted(ActionExecutedContext context) { }
    }
}

namespace Furion.SpecificationDocument
{
    /// <summary>The sign-in form of the API document page.</summary>
    public class SpecificationAuth
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}

namespace Furion.InstantMessaging
{
    /// <summary>The path the start maps the hub at.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class MapHubAttribute(string pattern) : Attribute
    {
        public string Pattern { get; } = pattern;
    }
}

namespace Furion.DatabaseAccessor
{
    /// <summary>Hands on the request's SqlSugarClient.</summary>
    public interface ISqlSugarRepository
    {
        SqlSugar.SqlSugarClient Context { get; }
    }

    public class SqlSugarRepository(SqlSugar.SqlSugarClient context) : ISqlSugarRepository
    {
        public SqlSugar.SqlSugarClient Context { get; } = context;
    }
}
