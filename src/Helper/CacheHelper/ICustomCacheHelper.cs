using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using Furion.DatabaseAccessor;
using System.Collections.Generic;

namespace Zalvirio.Clash.Application.Helper.CacheHelper
{
    /// <summary>
    /// 自定义缓存文件
    /// </summary>
    public interface ICustomCacheHelper
    {
        /// <summary>
        /// 设置缓存数据
        /// </summary>
        List<string> titleNameList { get; set; }

        #region ===静态标签===
        /// <summary>
        /// 静态标签：疾病
        /// </summary>
        void SetDiseaseHistory();
        /// <summary>
        /// 静态标签：输血
        /// </summary>
        void SetBloodTransfusionHistory();
        /// <summary>
        /// 静态标签：过敏
        /// </summary>
        void SetAllergicHistory();

        /// <summary>
        /// 静态标签：传染病
        /// </summary>
        void SetInfectiousHistory();
        /// <summary>
        /// 静态标签：手术
        /// </summary>
        void SetSurgicalTraumaHistory();
        /// <summary>
        /// 静态标签：药物
        /// </summary>
        void SetMedicationHistory();
        /// <summary>
        /// 静态标签：家族
        /// </summary>
        void SetFamilyHistory();
        /// <summary>
        /// 静态标签：个人
        /// </summary>
        void SetPersonalHistory();
        /// <summary>
        /// 静态标签：生理
        /// </summary>
        void SetReproductiveHistory();
        /// <summary>
        /// 设置词库3
        /// </summary>
        void SetSynonymsDetailsThree();
        /// <summary>
        /// 设置特殊否定词
        /// </summary>
        void SetSpecialNegative();

        /// <summary>
        /// 静态标签2：体征
        /// </summary>
        void SetVitalSignsTitle();
        /// <summary>
        /// 静态标签2：单位
        /// </summary>
        void SetVitalSignsUnit();
        /// <summary>
        /// 静态标签：获取
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="keyName"></param>
        /// <returns></returns>
        T GetValue<T>(string keyName) where T : class, new();
        #endregion
        #region => 共用文本START

        /// <summary>
        /// 设置文本数据1 : 语义片段
        /// </summary>
        void SetCacheSynonyms();
        /// <summary>
        /// 设置文本数据2:关系
        /// </summary>
        void SetCacheSynonymsDetails();
        /// <summary>
        /// 设置文本数据3:特殊情况
        /// </summary>
        void SetCacheSynonymsDetailsSpecial();
        /// <summary>
        /// 设置文本数据4:中心词
        /// </summary>
        void SetCacheTop();
        /// <summary>
        /// 设置文本数据5:干预词
        /// </summary>
        void SetCacheWop();
        #endregion
        #region => 病例功能

        /// <summary>
        /// 设置文本数据8:强症状
        /// </summary>
        void SetCacheSym();
        /// <summary>
        /// 设置文本数据9:强症状+独立症状+弱症状+?语义分析辅助症状
        /// </summary>
        void SetCacheCleanSym();
        /// <summary>
        /// 设置文本数据8:全部症状
        /// </summary>
        void SetCacheAllSym();
        /// <summary>
        /// 设置文本数据11:输液备注词
        /// </summary>
        void SetCacheDirectionPart();

        #endregion
        #region => 药物服务
        /// <summary>
        /// 设置文本数据10:药品库十
        /// </summary>
        void SetCacheDru();
        /// <summary>
        /// 设置文本数据10:药品
        /// </summary>
        void SetCacheSynonyms_Dru();


        #endregion
        #region => 检验服务
        /// <summary>
        /// 设置文本数据10:检验
        /// </summary>
        void SetCacheSynonyms_Sym();
        /// <summary>
        /// 设置文本数据8:检验
        /// </summary>
        void SetCacheChk();
        /// <summary>
        /// 设置文本数据9:检验项目字典
        /// </summary>
        void SetCacheLab();
        /// <summary>
        /// 设置文本数据10:引导
        /// </summary>
        void SetCacheHer();
        /// <summary>
        /// 设置文本数据10:检查
        /// </summary>
        void SetCacheIll();
        /// <summary>
        /// 设置文本数据10:检查
        /// </summary>
        void SetCacheFmu();

        /// <summary>
        /// 设置文本数据10:检查
        /// </summary>
        void SetCacheDis_Fdb();
        /// <summary>
        /// 设置文本数据10:检查
        /// </summary>
        void SetCacheDis_SpecialWord();

        /// <summary>
        /// Loads the Dis_TestData dictionary, which CacheDis_TestData names.
        /// </summary>
        void SetCacheDis_TestData();
        #endregion

        #region === 合理用药冲突 ===
        /// <summary>
        /// This and SetCacheClash_Son fill the two conflict caches. Loading only one of them can
        /// leave the master and son entries out of step.
        /// </summary>
        void SetCacheClash_Master();
        /// <summary>
        /// Pairs with SetCacheClash_Master.
        /// </summary>
        void SetCacheClash_Son();
        #endregion

        #region 缓存属性
        /// <summary>
        /// 缓存分钟
        /// </summary>
        int CacheTime { get; }
        /// <summary>
        /// 特殊否定词:缓存名称
        /// </summary>
        string CacheSpecialNegative { get; }
        /// <summary>
        /// 主词缓存:缓存名称
        /// </summary>
        string CacheTop { get; }
        /// <summary>
        /// 干预词缓存:缓存名称
        /// </summary>
        string CacheWop { get; }
        /// <summary>
        /// 强症状缓存:缓存名称
        /// </summary>
        string CacheSym { get; }
        /// <summary>
        /// 强症状缓存:缓存名称：清洗
        /// </summary>
        string CacheCleanSym { get; }

        /// <summary>
        /// The cache name for the full symptom set that SetCacheAllSym loads.
        /// </summary>
        string CacheAllSym { get; }
        /// <summary>
        /// 输液备注词:缓存名称
        /// </summary>
        string CacheDirectionPart { get; }
        /// <summary>
        /// 药物缓存:缓存名称
        /// </summary>
        string CacheDru { get; }

        /// <summary>
        /// JProperty:用药冲突缓存
        /// </summary>
        string CacheSynonyms_Dru { get; }

        /// <summary>
        /// 检验信息
        /// </summary>
        string CacheSynonyms_Sym { get; }
        /// <summary>
        /// 检验缓存:缓存名称
        /// </summary>
        string CacheChk { get; }
        /// <summary>
        /// 检验缓存:缓存名称
        /// </summary>
        string CacheLab { get; }

        /// <summary>
        /// 静态标签:疾病史
        /// </summary>
        string CacheDiseaseHistory { get; }

        /// <summary>
        /// 静态标签:输血史
        /// </summary>
        string CacheBloodTransfusionHistory { get; }
        /// <summary>
        /// 静态标签:过敏史
        /// </summary>
        string CacheAllergicHistory { get; }
        /// <summary>
        /// 静态标签:传染病史
        /// </summary>
        string CacheInfectiousHistory { get; }
        /// <summary>
        /// 静态标签:手术外伤史
        /// </summary>
        string CacheSurgicalTraumaHistory { get; }
        /// <summary>
        /// 静态标签:药物史
        /// </summary>
        string CacheMedicationHistory { get; }
        /// <summary>
        /// 静态标签:家族史
        /// </summary>
        string CacheFamilyHistory { get; }
        /// <summary>
        /// 静态标签:个人史
        /// </summary>
        string CachePersonalHistory { get; }
        /// <summary>
        /// 静态标签:生理史
        /// </summary>
        string CacheReproductiveHistory { get; }
        /// <summary>
        /// 静态标签2:体征
        /// </summary>
        string CacheVitalSignsTitle { get; }
        /// <summary>
        /// 静态标签2:体征单位
        /// </summary>
        string CacheVitalSignsUnit { get; }
        /// <summary>
        /// 缓存相同文本
        /// </summary>
        string CacheSynonyms { get; }
        /// <summary>
        /// 缓存词库
        /// </summary>
        string CacheSynonymsDetails { get; }
        /// <summary>
        /// 干预词缓存:缓存名称
        /// </summary>
        string CacheSynonymsDetailsSpecial { get; }

        /// <summary>
        /// 缓存词库3
        /// </summary>
        string CacheSynonymsDetailsThree { get; }

        /// <summary>
        /// 缓存引导
        /// </summary>
        string CacheHer { get; }

        /// <summary>
        /// 缓存引导
        /// </summary>
        string CacheIll { get; }

        /// <summary>
        /// 缓存防苗服务
        /// </summary>
        string CacheFmu { get; }


        /// <summary>
        /// 缓存相同文本
        /// </summary>
        string CacheDis_Fdb { get; }

        /// <summary>
        /// 缓存常用语
        /// </summary>
        string CacheDis_SpecialWord { get; }
        /// <summary>
        /// 标准器械字典
        /// </summary>
        string CacheDis_TestData { get; }

        /// <summary>
        /// 合理用药冲突缓存
        /// </summary>
        string CacheClash_Master { get; }

        /// <summary>
        /// 合理用药冲突缓存
        /// </summary>
        string CacheClash_Son { get; }
        #endregion
    }
}
