/*
 * Reorders lists of table-detail and test-data records in place so that certain ids or keys come
 * out in a set order. The SynonymsDetails overload runs a fixed chain of AccordingToIdReplace
 * calls, each moving every record of one id to just before the first record of another. It then
 * moves one block of 1041 records by hand and finally moves a fixed set of ids to the end of the
 * list. The Dis_TestData overload only does the move-to-end step, matching on KEY_NO. The order of
 * the steps matters, because a later move can shift records that an earlier one placed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Furion.DependencyInjection;

namespace Zalvirio.Clash.Application.Helper.CacheHelper
{
    /// <summary>
    /// Holds no state, and each method changes the list it is given. Furion's ITransient marker
    /// registers it for dependency injection with a transient lifetime, exposed through
    /// ICustomCacheHelpeExtendr.
    /// </summary>
    public class CustomCacheHelpeExtendr : ITransient, ICustomCacheHelpeExtendr
    {
        /// <summary>
        /// 等于号可能会出现顺序调转的情况,这里的数据需要处理
        /// </summary>
        public void DataPositionReplace(List<Core.BaseModels.SynonymsDetails> list)
        {

            //数据里面 1066的顺序要在237前面
            AccordingToIdReplace(list, 1066, 237);
            //数据里面 247的顺序要在91前面
            AccordingToIdReplace(list, 247, 91);
            //数据里面 723的顺序要在86前面
            AccordingToIdReplace(list, 723, 86);
            //数据里面 558的顺序要在832前面
            AccordingToIdReplace(list, 558, 832);
            //数据里面 303的顺序要在832前面
            AccordingToIdReplace(list, 303, 832);
            //数据里面 1109的顺序要在821前面
            AccordingToIdReplace(list, 1109, 821);
            // 104 的顺序要在103前面
            AccordingToIdReplace(list, 104, 103);
            // 28 的顺序要在23前面
            AccordingToIdReplace(list, 28, 23);
            // 806 的顺序要在2375前面
            AccordingToIdReplace(list, 806, 2375);
            // 8 的顺序要在157前面
            AccordingToIdReplace(list, 8, 157);
            // 3703的顺序要在 985前面
            AccordingToIdReplace(list, 3703, 985);
            // 3699 的顺序要在 3692 前面
            AccordingToIdReplace(list, 3699, 3692);
            // 89的 顺序要在6163 前面
            AccordingToIdReplace(list, 89, 6163);
            // 181 的顺序要在1287前面
            AccordingToIdReplace(list, 181, 1287);
            // 8 要在 23 前面
            AccordingToIdReplace(list, 8, 23);
            // 41 的顺序移到 86 前面
            AccordingToIdReplace(list, 41, 86);
            // 103 的顺序移到 8 的前面
            AccordingToIdReplace(list, 103, 8);
            // 803的顺序移到 8 的前面
            AccordingToIdReplace(list, 803, 8);
            // 1041 数据的顺序调整到 803 前面

            var newList = list.Where(e => e.TblId == 1041).ToList();
            // This is the same move as AccordingToIdReplace, written inline with 803 as the
            // target. When there are no 1041 records, nothing changes.
            if (newList.Count > 0)
            {
                list.RemoveAll(e => e.TblId == 1041);
                // The search runs after the removal, so the index points into the shortened list,
                // and inserting there lands directly before the first 803 record.
                var index = list.FindIndex(e => e.TblId == 803);
                if (index > -1)
                {
                    // InsertRange keeps the 1041 records in the order they had in the list.
                    list.InsertRange(index, newList);
                }
            }

            // 右移到 左边 577的 数据
            var numbersToMoveToRight = new List<int>()
            {
                 // 页框架数据
                 14,15,
                 // WBC 数据
                 151,
                 // RBC 数据
                 152,
                 // ELTRY 红细胞形
                 165,
                     166,
                     167,
                 // ELTRY 红细胞直方图
                     171,
                 // PLT 数据
                 226,227,228,229,
                 // PLT 散点图
                 237,253,
                 // ELTRY 血小板直方图
                    263,
                // ElTRY 血小板形态
                    308,
                // 其他类型细胞通道
                    322,
                // WNTRY 数据
                    325,
                // 散点图部分
                    541,
                // 散点图部分
                    542,
                //散点图部分
                    609,
                //嗜碱性粒细胞计数
                    693,
                //网织红扁平细胞功能区
                    762,
                //网织红细胞计数
                    809,
                //网织红细胞计数
                    832,
                //网织红细胞计数
                    849,
                //WBC-RBC联合报告数据
                    980,
                //未定细胞散点图
                    1066,
                //ELTRY-WBC联合报告
                    1146,
                // ELTRY网织红散点图
                    1811,
                //联合报告数据
                    1983,
                // 白细胞分类补充数据区
                    2069,
                // 白细胞分类数据
                    2155,2156,
                // 补充数据
                    2194,
                //白细胞分类数据
                    2345,
                //WBC分类直方图结果
                    2750,
                //WBC一级参数
                    2919,
                // 补充数据
                    3117,
                //联合报告
                    3653,
                // 标准白细胞分类
                    5273,
                //粒子鉴别数据
                    5617,
                //蓝色批次数据
                    6508,
                // PLT计数
                    7898,
                // 血小板特征详情
                    2917,3086,
                //3 嗜酸性粒细胞比率
                    6621,
                //6 嗜碱性粒细胞比率
                    6667,
                //网织红细胞平面直方图
                    6913,
                // 网织红细胞点图
                    5914,
                //C反应蛋白测定
                    3209,
                // raw data B
                    292,
                //血小板压积 (PCT)
                    3959,
                // 浆容积 (PV)
                    6415,
                //细胞鉴别点图
                    3000,
                //液态容积 (FV)
                    5954,
                // 液态容积校正因子
                    6057,
                // 中性粒细胞比率-数据区b
                    6100,
                //嗜酸性粒细胞比率-数据区f
                    6693,
                // 嗜碱性粒细胞比率-数据区h
                    6003,
                // 异常淋巴比率-数据区i
                    3115,
                // 其他类型细胞通道
                    5651,
                // AFI 白鼻信号
                    2946,
                //未定细胞直方图
                    3364,
                // 对开口页面
                    6378,
                // 主窗口 B
                    6524,
                // 数据区u+填充区v(1,2)
                    6095,
                // WBC-基本血液分析报告
                    6118,
                    1827,
                    622,
                // 静音模式
                    6656,
                // 复检判断
                    7595,
                //WBC 常规检查
                    1833,
                // 报警信号
                    6639,
                //24 血小板平均容积
                    708,
                //数据区 K
                    6722,
                //数据区 N-b
                    2952,
                //李氏液态容积实验
                    5646,
                //数据区l
                    3147,
                //管芯自检
                    2586,
                //数据区m
                    3236,
                //数据区o
                    2938,
                //数据区p
                    3253,
                //数据区q
                    6622,
                //数据区r+填充区s
                    3007,
                //数据区w
                    3159,
                //数据区D-5
                    2990,
                //数据区D-6
                    3972,
                //数据区S-3
                    3923,
                //数据区S-差
                    6007,
                //数据区C-1b
                    2154,
                //数据区C-2b
                    6113,
                //数据区B-2
                    6631,
                //数据区B-3
                    6651,
                // ADD R
                    1825,
                // RBC 频数分布
                    574,
                    5944,13,2678,6531,2744,5755,6076,6099,6620,2143,
                    3099,812,6096,3085,2933,2976,2999,6709,6626,3008,
                    7539,6065,6629,6649,3254,246,6117,6569,
                //样本类别和范例编号
                    2934,
                    4408,


                    5948,
                // WBC 散点图
                    1826,
                // 脉冲报警
                    1663

            };

            // Where keeps list order, so the final order of the moved records follows their order
            // in the list, not their order in numbersToMoveToRight. If both 1066 and 237 exist,
            // the 1066 records placed earlier still come first.
            var numberlist = list.Where(e => numbersToMoveToRight.Contains(e.TblId)).ToList();
            // The same predicate is used for the copy and the removal, so every record copied is
            // also removed, and each record ends up exactly once in the list.
            list.RemoveAll(e => numbersToMoveToRight.Contains(e.TblId));
            // Records outside the set keep their order in front, and the moved ones follow. For
            // example, ids [14, 5, 151, 7] become [5, 7, 14, 151].
            list.AddRange(numberlist);
        }

        /// <summary>
        /// Does the same move-to-end as the last step of the other overload, but matches KEY_NO
        /// converted to int. Contains only tests membership, so a key listed more than once matches
        /// the same as a key listed once.
        /// </summary>
        public void DataPositionReplace(List<Core.BaseModels.Dis_TestData> list)
        {
            //数据区data  7694,9237,9238,9239 9240 9242  数据要右移到左边
            var ints = new List<int>() { 7694, 9237, 9238, 9238, 9238, 9239, 9240, 9242 };

            // ToList copies the matches before RemoveAll runs. If a KEY_NO makes Convert.ToInt32
            // throw, the throw happens here, before the list has been changed.
            var numberList = list.Where(e => ints.Contains(Convert.ToInt32(e.KEY_NO))).ToList();
            list.RemoveAll(e => ints.Contains(Convert.ToInt32(e.KEY_NO)));
            // Appending puts the matched records at the end in their earlier relative order,
            // behind everything else.
            list.AddRange(numberList);

        }

        /// <param name="idOne">必须存在</param>
        /// <param name="idTwo">被合并的</param>
        public void AccordingToIdReplace(List<Core.BaseModels.SynonymsDetails> list ,int idOne, int idTwo)
        {
            // ToList takes the matching records now. A deferred query would be empty once
            // RemoveAll has run.
            var newList = list.Where(e => e.TblId == idOne).ToList();
            // Both ids must be present. Otherwise the list is left as it was, so idOne records are
            // never removed without a place to put them back.
            if (newList.Count > 0 && list.Any(e=>e.TblId==idTwo))
            {
                // Removing first means FindIndex measures its position in the list without the
                // idOne records, so the insert index is not thrown off by records that sat before
                // idTwo.
                list.RemoveAll(e => e.TblId == idOne);
                var index = list.FindIndex(e => e.TblId == idTwo);
                if (index > -1)
                {
                    // Example: ids [237, 5, 1066, 1066] with idOne 1066 and idTwo 237. The two
                    // 1066 records are removed, leaving [237, 5]. The index of 237 is 0, and the
                    // insert gives [1066, 1066, 237, 5]. Only the first idTwo record is used as
                    // the anchor.
                    list.InsertRange(index, newList);
                }
            }
        }

    }
}
