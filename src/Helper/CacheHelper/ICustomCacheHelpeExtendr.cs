using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using Furion.DatabaseAccessor;
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Helper.CacheHelper
{
    /// <summary>
    /// 自定义缓存文件
    /// </summary>
    public interface ICustomCacheHelpeExtendr
    {
        /// <summary>
        /// 按照Id集合返回词片
        /// </summary>
        /// <param name="list"></param>
        /// <param name="idOne"></param>
        /// <param name="idTwo"></param>
        void AccordingToIdReplace(List<SynonymsDetails> list, int idOne, int idTwo);
        /// <summary>
        /// 相同的词汇位置替换1
        /// </summary>
        /// <param name="list"></param>
        void DataPositionReplace(List<SynonymsDetails> list);
        /// <summary>
        /// 相同的词汇位置替换2
        /// </summary>
        /// <param name="list"></param>
        void DataPositionReplace(List<Dis_TestData> list);

    }
}
