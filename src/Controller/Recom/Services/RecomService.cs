/*
 * Declares the RecomService class in the Services namespace; it has no fields, properties or
 * methods of its own.
 */
using Zalvirio.Clash.Application.Controller.Recom.HelperModels;
using Zalvirio.Clash.Application.Controller.Recom.Request;
using Zalvirio.Clash.Application.Controller.Recom.Response;
using Zalvirio.Clash.Application.Helper.CacheHelper;
namespace Zalvirio.Clash.Application.Controller.Recom.Services
{
    public class RecomService
    {
    }
}
