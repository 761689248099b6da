/*
 * Declares a test contract with two members that return strings: a parameterless GetDescription,
 * and TreeRelationSetSex, which takes a TreeRelation list and a list of int ids.
 */
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using Zalvirio.Clash.Core.CommonModels;
using Zalvirio.Clash.Core.RegisterModels;
using Furion;
using Furion.DatabaseAccessor;
using Furion.DependencyInjection;
using System.Collections.Generic;

namespace Zalvirio.Clash.Application
{
    public interface ITestService
    {
        string GetDescription();

        /// <summary>
        /// 树型关联技术，进行设置性别
        /// </summary>
        /// <param name="tree"></param>
        /// <param name="idList"></param>
        /// <returns></returns>
        string TreeRelationSetSex(List<TreeRelation> tree, List<int> idList);



    }

}
