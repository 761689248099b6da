// Stand-in for Furion's friendly exceptions (Furion is not served by NuGet here).
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Furion.FriendlyException
{
    public class AppFriendlyException(string message, object errorCode) : Exception(message)
    {
        public object ErrorCode { get; } = errorCode;
    }

    public static class Oops
    {
        public static AppFriendlyException Oh(int code, string message) => new(message, code);

        /// <summary>The message is the enum member's [Description], else its name.</summary>
        public static AppFriendlyException Oh(Enum code)
        {
            var field = code.GetType().GetField(code.ToString());
            var description = field?.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
            return new(description?.Description ?? code.ToString(), code);
        }
    }

    /// <summary>Answers a thrown AppFriendlyException with 400 and its message.</summary>
    public class FriendlyExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            if (context.Exception is AppFriendlyException exception)
            {
                context.Result = new BadRequestObjectResult(exception.Message);
                context.ExceptionHandled = true;
            }
        }
    }
}
