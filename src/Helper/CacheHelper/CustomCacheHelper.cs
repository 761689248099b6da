/*
 * Loads reference data from the database into FusionCache, one entry per key property, and reads
 * it back through GetValue. Each Set method queries one table through one of two tenant
 * connections, shapes the rows and stores them for CacheTime days, which is one day. GetValue
 * rebuilds a missing entry by stripping the "Cache_" prefix from the key and invoking the public
 * parameterless method of that name on a freshly scoped helper. So each key's text after the
 * prefix must equal a Set method's name. Several Set methods read other entries through GetValue,
 * so one miss can rebuild a chain, e.g. CacheSynonyms_Sym needs CacheSym and
 * CacheSynonymsDetailsSpecial, which needs CacheSynonymsDetails.
 */
using Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;
using Zalvirio.Clash.Core.BaseModels;
using Zalvirio.Clash.Core.ClashModels;
using Furion.DependencyInjection;
using SqlSugar;
using ZiggyCreatures.Caching.Fusion;

namespace Zalvirio.Clash.Application.Helper.CacheHelper;

/// <summary>
///  缓存类
/// </summary> 
public class CustomCacheHelper : ITransient, IPrivateDependency, ICustomCacheHelper
{
    /// <summary>
    /// Store that every Set method writes to and GetValue reads from. GetValue's re-read after a
    /// miss uses this instance's cache, so it only sees the rebuilt entry if the scoped helper
    /// writes to the same cache store.
    /// </summary>
    private readonly IFusionCache _fusionCache;
    /// <summary>
    /// Connection to the "Zalvirio_BaseData" tenant, used by all but the two Clash loaders.
    /// </summary>
    private readonly ISqlSugarClient _base;
    /// <summary>
    /// Connection to the "clash" tenant, used only by SetCacheClash_Master and SetCacheClash_Son.
    /// </summary>
    private readonly ISqlSugarClient _clash;
    /// <summary>
    /// Its DataPositionReplace is called on the synonym-detail and test-data lists before they are
    /// cached. Its return value is ignored, so any effect must be made in place on the list or its
    /// items.
    /// </summary>
    private readonly ICustomCacheHelpeExtendr _helpeExtendr;

    /// <summary>
    /// 缓存时间
    /// </summary>
    public int CacheTime => 1;

    #region 各种缓存名字

    //所有缓存key统一
    public string CacheAllSym => CacheKeyPrefix + "SetCacheAllSym";
    /// <summary>
    /// The text after "Cache_" is the name GetValue invokes on a miss, so renaming a key or its Set
    /// method without the other breaks the rebuild.
    /// </summary>
    public string CacheSym => CacheKeyPrefix + "SetCacheSym";
    public string CacheIll => CacheKeyPrefix + "SetCacheIll";
    public string CacheSynonyms => CacheKeyPrefix + "SetCacheSynonyms";
    public string CacheSynonyms_Sym => CacheKeyPrefix + "SetCacheSynonyms_Sym";
    public string CacheSynonymsDetails => CacheKeyPrefix + "SetCacheSynonymsDetails";
    public string CacheSynonymsDetailsSpecial => CacheKeyPrefix + "SetCacheSynonymsDetailsSpecial";
    public string CacheDis_Fdb => CacheKeyPrefix + "SetCacheDis_Fdb";
    public string CacheDis_SpecialWord => CacheKeyPrefix + "SetCacheDis_SpecialWord";
    public string CacheDirectionPart => CacheKeyPrefix + "SetCacheDirectionPart";
    public string CacheDis_TestData => CacheKeyPrefix + "SetCacheDis_TestData";
    public string CacheCleanSym => CacheKeyPrefix + "SetCacheCleanSym";
    public string CacheLab => CacheKeyPrefix + "SetCacheLab";
    public string CacheChk => CacheKeyPrefix + "SetCacheChk";
    public string CacheDru => CacheKeyPrefix + "SetCacheDru";
    public string CacheFmu => CacheKeyPrefix + "SetCacheFmu";
    public string CacheTop => CacheKeyPrefix + "SetCacheTop";
    public string CacheWop => CacheKeyPrefix + "SetCacheWop";
    public string CacheHer => CacheKeyPrefix + "SetCacheHer";
    /// <summary>
    /// These two keys drop "Cache" after "Set" because their methods are named SetVitalSignsTitle
    /// and SetVitalSignsUnit.
    /// </summary>
    public string CacheVitalSignsTitle => CacheKeyPrefix + "SetVitalSignsTitle";
    public string CacheVitalSignsUnit => CacheKeyPrefix + "SetVitalSignsUnit"; 
    /// <summary>
    /// Public, settable list that the constructor fills, so each instance starts with its own copy.
    /// Several longer titles come before shorter ones they contain, e.g. "望闻问切(舌/脉)" before "望闻问切"
    /// and "专科体检" before "体检".
    /// </summary>
    public List<string> titleNameList { get; set; }

    /// <summary>
    /// 第三个同语区重新查询之后的数据
    /// </summary>
    public string CacheSynonymsDetailsThree => CacheKeyPrefix + "SetSynonymsDetailsThree";

    #region NLP_既往史

    /// <summary>
    /// 过敏史
    /// </summary>
    public string CacheAllergicHistory => CacheKeyPrefix + "SetAllergicHistory";
    /// <summary>
    /// 输血史
    /// </summary>
    public string CacheBloodTransfusionHistory => CacheKeyPrefix + "SetBloodTransfusionHistory";
    /// <summary>
    /// 疾病史
    /// </summary>
    public string CacheDiseaseHistory => CacheKeyPrefix + "SetDiseaseHistory";
    /// <summary>
    /// 家族史
    /// </summary>
    public string CacheFamilyHistory => CacheKeyPrefix + "SetFamilyHistory";
    /// <summary>
    /// 传染病史
    /// </summary>
    public string CacheInfectiousHistory => CacheKeyPrefix + "SetInfectiousHistory";
    /// <summary>
    /// 用药史
    /// </summary>
    public string CacheMedicationHistory => CacheKeyPrefix + "SetMedicationHistory";
    /// <summary>
    /// 个人史
    /// </summary>
    public string CachePersonalHistory => CacheKeyPrefix + "SetPersonalHistory";
    /// <summary>
    /// 月经史
    /// </summary>
    public string CacheReproductiveHistory => CacheKeyPrefix + "SetReproductiveHistory";
    /// <summary>
    /// 外伤手术史
    /// </summary>
    public string CacheSurgicalTraumaHistory => CacheKeyPrefix + "SetSurgicalTraumaHistory";

    /// <summary>
    /// SetCacheSym reads this entry to leave these symptom names out of CacheSym.
    /// </summary>
    public string CacheSpecialNegative => CacheKeyPrefix + "SetSpecialNegative";
    #endregion NLP_既往史

    #region 生词检测
    /// <summary>
    /// 药品缓存
    /// </summary>
    public string CacheSynonyms_Dru => CacheKeyPrefix + "SetCacheSynonyms_Dru";
    #endregion 生词检测
    #region 新模块Clash
    /// <summary>
    /// CacheClash_Master
    /// </summary>
    public string CacheClash_Master => CacheKeyPrefix + "SetCacheClash_Master";
    /// <summary>
    /// CacheClash_Son
    /// </summary>
    public string CacheClash_Son => CacheKeyPrefix + "SetCacheClash_Son";
    #endregion 新模块Clash

    #endregion 各种缓存名字

    /// <summary>
    /// 缓存key
    /// </summary>
    private readonly string CacheKeyPrefix = "Cache_";

    /// <summary>
    /// 初始化一个<see cref="CustomCacheHelper"/>类型的新实例
    /// </summary>
    /// <param name="fusionCache"></param>
    /// <param name="db"></param>
    /// <param name="helpeExtendr"></param>
    public CustomCacheHelper(IFusionCache fusionCache, ISqlSugarClient db
        , ICustomCacheHelpeExtendr helpeExtendr)
    {
        _helpeExtendr = helpeExtendr;
        _fusionCache = fusionCache;
        // Two tenant connections are taken from one client. Most entries load from
        // "Zalvirio_BaseData", and only the Clash tables use "clash".
        _base = db.AsTenant().GetConnection("Zalvirio_BaseData");
        _clash = db.AsTenant().GetConnection("clash");
        // Replaces any list set earlier and gives every new instance, including the scoped ones
        // GetValue creates, the same titles.
        titleNameList = new List<string>()
                {
                    "基本信息",
                    "初步诊断",
                    "诊断",
                    "主诉",
                    "现病史",
                    "既往史",
                    "中医四诊",
                    "望闻问切(舌/脉)",
                    "望闻问切",
                    "体格检查",
                    "专科检查",
                    "专科查体",
                    "专科体检",
                    "体检",
                    "查体",
                    "辅助检查化验及其他检查",
                    "实验室及特殊检查",
                    "实验室及器械检查",
                    "检验及其他检查",
                    "实验室检查",
                    "辅助检查",
                    "临床检验",
                    "临床检查",
                    "检验项",
                    "化验",
                    "检查计划",
                    "治疗计划",
                    "一般状况",
                    "一般情况",
                    "首次病程志",
                    "精神检查",
                    "精神病史",
                    "系统回顾",
                    "个人史",
                    "婚姻史",
                    "婚育史",
                    "生育史",
                    "家族史",
                    "月经史",
                    "过敏史",
                    "住院医师",
                    "医师签名",
                    "主治医师",
                };

    }

    #region 缓存管理方法


    /// <summary>
    /// Every Sym row, with no filtering, projected to SymCacheDto, unlike CacheSym below.
    /// </summary>
    public void SetCacheAllSym()
    {
        var result = _base.Queryable<Sym>().Select(e => new SymCacheDto
        {
            Id = e.Id,
            Name = e.CName,
            DerivedType = e.DerivedType,
            Gender = e.Gender,
            IsClassify = e.IsClassify,
            SymType = e.SymType,
        }).ToList();
        _fusionCache.Set(CacheAllSym, result, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheSym()
    {
        // Rebuilt on every call, not only on a miss, so the exclusion list on the next line always
        // reflects the current table.
        SetSpecialNegative();
        var tempList = GetValue<List<string>>(CacheSpecialNegative);
        // Keeps only symptoms whose name does not start with "无", is not in the special-negative
        // list, and whose DerivedType is neither 3 nor 4. DerivedType 3 rows are the ones
        // SetCacheCleanSym caches separately. The Contains call is sent to the database as a list
        // of values, so the list size grows the query.
        var result = _base.Queryable<Sym>().Where(e => SqlFunc.Substring(e.CName, 0, 1) != "无" 
        && !tempList.Contains(e.CName) //是特阴性的症状不推荐
        && e.DerivedType!=3 && e.DerivedType!=4)
            .Select(e => new SymCacheDto
            {
                Id = e.Id,
                Name = e.CName,
                DerivedType = e.DerivedType,
                Gender = e.Gender,
                IsClassify = e.IsClassify,
                SymType = e.SymType,
            }).ToList();
        // CacheSym's ids limit what SetCacheSynonyms_Sym, SetCacheSynonymsDetails,
        // SetCacheDis_TestData and SetSynonymsDetailsThree load.
        _fusionCache.Set(CacheSym, result, TimeSpan.FromDays(CacheTime));
    }



    public void SetCacheIll()
    {
        List<IllCacheDto> result = _base.Queryable<Ill>().Select(e => new IllCacheDto
        {
            Id = e.Id,
            Name = e.CName,
            Forbid = e.Forbid,
            Gender = e.Gender,
            ICD = e.ICD,
            IllType = e.IllType,
            IsClassify = e.IsClassify,
            IsPregnancy = e.IsPregnancy,
            MaxAge = e.MaxAge,
            MinAge = e.MinAge,
            TWType = e.TWType
        }).ToList();
        _fusionCache.Set(CacheIll, result, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheSynonyms()
    {
        // The whole Synonyms table as full entities, with no table-name or id filter.
        var result = _base.Queryable<Synonyms>().ToList();
        _fusionCache.Set(CacheSynonyms, result, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheSynonyms_Sym()
    {
        // A missing CacheSym entry is rebuilt here through GetValue before the ids are taken.
        var IdList = GetValue<List<SymCacheDto>>(CacheSym).Select(e => e.Id).ToList();
        // Table names are compared lowercased, so "Sym" and "SYM" both match. Rows are ordered by
        // name length, longest first, so a five-character name precedes a two-character one.
        var result = _base.Queryable<Synonyms>().Where(e => e.TblName.ToLower() == "sym" && IdList.Contains(e.TblId)).OrderBy(e => e.TblCName.Length, OrderByType.Desc).ToList();
        result.ForEach(e =>
        {
            // Swapping the Greek mu for a placeholder before uppercasing keeps it from turning
            // into a capital letter. The placeholder is uppercased with the rest, so the swap back
            // searches for "SPECIAL" and writes the micro sign, e.g. "μg" → "Specialg" →
            // "SPECIALG" → "µG".
            e.TblCName = e.TblCName.Replace("μ", "Special");
            e.TblCName = SqlFunc.ToUpper(e.TblCName);
            e.TblCName = e.TblCName.Replace("SPECIAL", "µ");
        });
        // Ids of symptoms that have special-tagged detail rows. Reading them can rebuild
        // CacheSynonymsDetailsSpecial, and through it CacheSynonymsDetails.
        var detailsIdList = GetValue<List<SynonymsDetails>>(CacheSynonymsDetailsSpecial).Select(e => e.TblId).Distinct().ToList();
        detailsIdList.Add(44612);//单独添加上去
        // Moves the matching rows to the end while keeping the length order inside each group. For
        // example, [A id1 len5, B id2 len3, C id3 len2] with id2 listed becomes [A, C, B].
        var cacheDetailsSpecialList = result.Where(e => detailsIdList.Contains(e.TblId)).ToList();
        result.RemoveAll(e => detailsIdList.Contains(e.TblId));//把要移除的先移除
        result.AddRange(cacheDetailsSpecialList);//把移除的加到尾巴
        _fusionCache.Set(CacheSynonyms_Sym, result, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheSynonymsDetails()
    {
        var IdList = GetValue<List<SymCacheDto>>(CacheSym).Select(e => e.Id).ToList();
        // The window keeps rows that start on or before the day after tomorrow, or have no start,
        // and end after today, or have no end. A row starting in three days is left out, and so is
        // a row ending today.
        var today = DateTime.Now.Date; // 获取今天的日期
        var endDay = today.AddDays(2); // 获取2天之后的日期
        // Front and later strings must both be non-empty. Results are ordered by TblCName length,
        // longest first.
        var result = _base.Queryable<SynonymsDetails>().Where(e => IdList.Contains(e.TblId) && e.TblName.ToLower() == "sym"
        && e.SynonymsFrontStr.Length > 0
        && e.SynonymsLaterStr.Length > 0
        && (e.StartDate <= endDay || e.StartDate == null)
        && (e.EndDate > today || e.EndDate == null)
        ).OrderBy(e => e.TblCName.Length, OrderByType.Desc).ToList();
        result.ForEach(e =>
        {
            // Front and later strings are uppercased, but TblCName is left as stored.
            e.TblName = e.TblName.ToUpper();
            e.SynonymsFrontStr = e.SynonymsFrontStr.ToUpper();
            e.SynonymsLaterStr = e.SynonymsLaterStr.ToUpper();
        });

        _helpeExtendr.DataPositionReplace(result);

        _fusionCache.Set(CacheSynonymsDetails, result, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheSynonymsDetailsSpecial()
    {
        // Derived from the cached details, not the database, so it reflects only rows that passed
        // that entry's date window and id filter.
        var result = GetValue<List<SynonymsDetails>>(CacheSynonymsDetails).Where(e => e.SpecialTag == 1).ToList();
        _fusionCache.Set(CacheSynonymsDetailsSpecial, result, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheDis_Fdb()
    {
        // Only the FDName strings are cached.
        var result = _base.Queryable<Dis_Fdb>().Select(e => e.FDName).ToList();
        _fusionCache.Set(CacheDis_Fdb, result, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheDis_SpecialWord()
    {
        // Only the Pycodebf strings are cached. SetCacheDirectionPart builds its list from them.
        var result = _base.Queryable<Dis_SpecialWord>().Select(e => e.Pycodebf).ToList();
        _fusionCache.Set(CacheDis_SpecialWord, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 分词时，需要把左右这两个字过滤掉的数据缓存
    /// </summary>
    public void SetCacheDirectionPart()
    {
        // Order matters here: the words are sorted longest first, each gets its four prefixed
        // forms, then the plain words, then the four bare prefixes. For words "上臂" and "肩" this
        // gives "左侧上臂", "右侧上臂", "左上臂", "右上臂", "左侧肩", "右侧肩", "左肩", "右肩", "上臂", "肩", "左侧", "右侧",
        // "左", "右".
        var tempList = new List<string>();
        //这个是先找出知识库的特殊方位数据，再往后添加
        var DirectionPart = GetValue<List<string>>(CacheDis_SpecialWord).OrderByDescending(e => e.Length).ToList();
        foreach (var item in DirectionPart)
        {
            tempList.Add("左侧" + item);
            tempList.Add("右侧" + item);
            tempList.Add("左" + item);
            tempList.Add("右" + item);
        }

        tempList.AddRange(DirectionPart);
        tempList.Add("左侧");
        tempList.Add("右侧");
        tempList.Add("左");
        tempList.Add("右");
        _fusionCache.Set(CacheDirectionPart, tempList, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheDis_TestData()
    {
        // Rows with a null KEY_NO are excluded. The rest are matched to symptom ids by converting
        // KEY_NO to an integer inside the query, then ordered by Entry length, longest first.
        var IdList = GetValue<List<SymCacheDto>>(CacheSym).Select(e => e.Id).ToList();
        var result = _base.Queryable<Dis_TestData>().Where(e => e.KEY_NO != null && IdList.Contains(Convert.ToInt32(e.KEY_NO))).OrderBy(e => e.Entry.Length, OrderByType.Desc).ToList();
        result.ForEach(e =>
        {
            // Uses the same mu-preserving uppercasing as SetCacheSynonyms_Sym, applied here to
            // Name.
            e.Name = e.Name.Replace("μ", "Special");
            e.Name = SqlFunc.ToUpper(e.Name);
            e.Name = e.Name.Replace("SPECIAL", "µ");
        });

        // Called after the uppercasing, so it sees the uppercased names.
        _helpeExtendr.DataPositionReplace(result);
        _fusionCache.Set(CacheDis_TestData, result, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheCleanSym()
    {
        // Names of exactly the DerivedType 3 symptoms that SetCacheSym leaves out.
        var result = _base.Queryable<Sym>().Where(e => e.DerivedType == 3).Select(e => e.CName).ToList();
        _fusionCache.Set(CacheCleanSym, result, TimeSpan.FromDays(CacheTime));
    }


    #region 其他缓存
    public void SetCacheLab()
    {
        // Lab, Chk, Dru, Fmu, Top and Wop all cache the same five fields: id, name, classify flag,
        // gender and pregnancy flag.
        var res = _base.Queryable<Lab>().Select(t => new LabCacheDto()
        {
            Id = t.Id,
            Name = t.CName,
            IsClassify = t.IsClassify,
            Gender = t.Gender,
            IsPregnancy = t.IsPregnancy,
        }).ToList();
        _fusionCache.Set(CacheLab, res, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheChk()
    {
        var res = _base.Queryable<Chk>().Select(t => new ChkCacheDto()
        {
            Id = t.Id,
            Name = t.CName,
            IsClassify = t.IsClassify,
            Gender = t.Gender,
            IsPregnancy = t.IsPregnancy,
        }).ToList();
        _fusionCache.Set(CacheChk, res, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheDru()
    {
        var res = _base.Queryable<Dru>().Select(t => new DruCacheDto()
        {
            Id = t.Id,
            Name = t.CName,
            IsClassify = t.IsClassify,
            Gender = t.Gender,
            IsPregnancy = t.IsPregnancy,
        }).ToList();
        _fusionCache.Set(CacheDru, res, TimeSpan.FromDays(CacheTime));
    }

    public void SetCacheSynonyms_Dru()
    {
        // Depends on CacheDru, which GetValue rebuilds if missing. Unlike the symptom synonyms,
        // these rows are not reordered or uppercased.
        var IdList = GetValue<List<DruCacheDto>>(CacheDru).Select(e => e.Id).ToList();
        var result = _base.Queryable<Synonyms>().Where(e => e.TblName.ToLower() == "dru" && IdList.Contains(e.TblId)).ToList();
        _fusionCache.Set(CacheSynonyms_Dru, result, TimeSpan.FromDays(CacheTime));
    }

    /// <summary>
    /// 设置方剂缓存
    /// </summary>
    public void SetCacheFmu()
    {
        var res = _base.Queryable<Fmu>().Select(t => new FmuCacheDto()
        {
            Id = t.Id,
            Name = t.CName,
            IsClassify = t.IsClassify,
            Gender = t.Gender,
            IsPregnancy = t.IsPregnancy,
        }).ToList();
        _fusionCache.Set(CacheFmu, res, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 设置西药方剂
    /// </summary>
    public void SetCacheTop()
    {
        var res = _base.Queryable<Top>().Select(t => new TopCacheDto()
        {
            Id = t.Id,
            Name = t.CName,
            IsClassify = t.IsClassify,
            Gender = t.Gender,
            IsPregnancy = t.IsPregnancy,
        }).ToList();
        _fusionCache.Set(CacheTop, res, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 设置中药方剂
    /// </summary>
    public void SetCacheWop()
    {
        var res = _base.Queryable<Wop>().Select(t => new WopCacheDto()
        {
            Id = t.Id,
            Name = t.CName,
            IsClassify = t.IsClassify,
            Gender = t.Gender,
            IsPregnancy = t.IsPregnancy,
        }).ToList();
        _fusionCache.Set(CacheWop, res, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 设置草药方剂
    /// </summary>
    public void SetCacheHer()
    {
        // Besides the five common fields, herbs also carry their default, minimum and maximum
        // dosage, the dosage unit and the herb type.
        var res = _base.Queryable<Her>().Select(t => new HerCacheDto()
        {
            Id = t.Id,
            Name = t.CName,
            IsClassify = t.IsClassify,
            Gender = t.Gender,
            IsPregnancy = t.IsPregnancy,
            DefaultDosage = t.DefaultDosage,
            DosageUnit = t.DosageUnit,
            HerType = t.HerType,
            MaxDosage = t.MaxDosage,
            MinDosage = t.MinDosage
        }).ToList();
        _fusionCache.Set(CacheHer, res, TimeSpan.FromDays(CacheTime));
    }

    public void SetVitalSignsTitle()
    {
        // Maps a vital-sign code to a display name. The "@" and "$" suffixes keep keys distinct,
        // so "P", "P@" and "P$" give three names. Add throws on a repeated key, so any new code
        // must be unique.
        var res = new Dictionary<string, string>();
        res.Add("T", "体温");
        res.Add("BP", "血压");
        res.Add("SO2", "血氧饱和度");
        res.Add("SPO2", "血氧");
        res.Add("SAO2", "血氧@");
        res.Add("GLU", "血糖");
        res.Add("P", "心率");
        res.Add("P@", "心律");
        res.Add("P$", "脉搏");
        res.Add("R", "呼吸");
        _fusionCache.Set(CacheVitalSignsTitle, res, TimeSpan.FromDays(CacheTime));
    }

    public void SetVitalSignsUnit()
    {
        // Keyed by the names from SetVitalSignsTitle, and all ten of those names appear here.
        // Units are written in upper case, e.g. "MMHG" and "MMOL/L". Body temperature accepts
        // three spellings.
        var res = new Dictionary<string, List<string>>();
        res.Add("体温", new List<string> { "℃", "摄氏度", "度" });
        res.Add("血压", new List<string> { "MMHG" });
        res.Add("血氧饱和度", new List<string> { "%" });
        res.Add("血氧", new List<string> { "%" });
        res.Add("血氧@", new List<string> { "%" });
        res.Add("血糖", new List<string> { "MMOL/L" });
        res.Add("心率", new List<string> { "次/分" });
        res.Add("心律", new List<string> { "次/分" });
        res.Add("脉搏", new List<string> { "次/分" });
        res.Add("呼吸", new List<string> { "次/分" });
        _fusionCache.Set(CacheVitalSignsUnit, res, TimeSpan.FromDays(CacheTime));
    }

    /// <summary>
    /// 第三个同语区重新查询之后的数据
    /// </summary>
    public void SetSynonymsDetailsThree()
    {
        // Uses the same id filter and date window as SetCacheSynonymsDetails, but also requires a
        // non-empty centre string. It uppercases all three parts and skips DataPositionReplace.
        var IdList = GetValue<List<SymCacheDto>>(CacheSym).Select(e => e.Id).ToList();
        var today = DateTime.Now.Date; // 获取今天的日期
        var endDay = today.AddDays(2); // 获取2天之后的日期

        var result = _base.Queryable<SynonymsDetails_Three>().Where(e => IdList.Contains(e.TblId) && e.TblName.ToLower() == "sym"
        && e.SynonymsFrontStr.Length > 0
        && e.SynonymsCentreStr.Length > 0
        && e.SynonymsLaterStr.Length > 0
        && (e.StartDate <= endDay || e.StartDate == null)
        && (e.EndDate > today || e.EndDate == null)
        ).OrderBy(e => e.TblCName.Length, OrderByType.Desc).ToList();
        result.ForEach(e =>
        {
            e.TblName = e.TblName.ToUpper();
            e.SynonymsFrontStr = e.SynonymsFrontStr.ToUpper();
            e.SynonymsCentreStr = e.SynonymsCentreStr.ToUpper();
            e.SynonymsLaterStr = e.SynonymsLaterStr.ToUpper();
        });
        _fusionCache.Set(CacheSynonymsDetailsThree, result, TimeSpan.FromDays(CacheTime));

    }
    #endregion

    #region NLP_既往史

    /// <summary>
    /// 过敏史
    /// </summary>
    public void SetAllergicHistory()
    {
        // Each history loader caches its whole table as full entities, with no filtering or
        // ordering.
        var result = _base.Queryable<NLP_AllergicHistory>().ToList();
        _fusionCache.Set(CacheAllergicHistory, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 输血史
    /// </summary>
    public void SetBloodTransfusionHistory()
    {
        var result = _base.Queryable<NLP_BloodTransfusionHistory>().ToList();
        _fusionCache.Set(CacheBloodTransfusionHistory, result, TimeSpan.FromDays(CacheTime));
    }

    /// <summary>
    /// 疾病史
    /// </summary>
    public void SetDiseaseHistory()
    {
        var result = _base.Queryable<NLP_DiseaseHistory>().ToList();
        _fusionCache.Set(CacheDiseaseHistory, result, TimeSpan.FromDays(CacheTime));
    }

    /// <summary>
    /// 家族史
    /// </summary>
    public void SetFamilyHistory()
    {
        var result = _base.Queryable<NLP_FamilyHistory>().ToList();
        _fusionCache.Set(CacheFamilyHistory, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 传染病史
    /// </summary>
    public void SetInfectiousHistory()
    {
        var result = _base.Queryable<NLP_InfectiousHistory>().ToList();
        _fusionCache.Set(CacheInfectiousHistory, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 用药史
    /// </summary>
    public void SetMedicationHistory()
    {
        var result = _base.Queryable<NLP_MedicationHistory>().ToList();
        _fusionCache.Set(CacheMedicationHistory, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 个人史
    /// </summary>
    public void SetPersonalHistory()
    {
        var result = _base.Queryable<NLP_PersonalHistory>().ToList();
        _fusionCache.Set(CachePersonalHistory, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 月经史
    /// </summary>
    public void SetReproductiveHistory()
    {
        var result = _base.Queryable<NLP_ReproductiveHistory>().ToList();
        _fusionCache.Set(CacheReproductiveHistory, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 外伤手术史
    /// </summary>
    public void SetSurgicalTraumaHistory()
    {
        var result = _base.Queryable<NLP_SurgicalTraumaHistory>().ToList();
        _fusionCache.Set(CacheSurgicalTraumaHistory, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 特阴性症状缓存
    /// </summary>
    public void SetSpecialNegative()
    {
        // Distinct names only. SetCacheSym rebuilds this entry and reads it to exclude these
        // symptoms.
        var result = _base.Queryable<Dis_SpecialNegative>().Select(e => e.Name).Distinct().ToList();
        _fusionCache.Set(CacheSpecialNegative, result, TimeSpan.FromDays(CacheTime));
    }
    #endregion NLP_既往史

    #region Clash模块

    /// <summary>
    /// 比对项目表缓存，里面说明了聚合了哪几个项目表
    /// 比对项目表
    /// </summary>
    public void SetCacheClash_Master()
    {
        // Read through the clash tenant connection, not the base-data one.
        var result = _clash.Queryable<Clash_Master>().ToList();
        _fusionCache.Set(CacheClash_Master, result, TimeSpan.FromDays(CacheTime));
    }
    /// <summary>
    /// 比对项目子表
    /// </summary>
    public void SetCacheClash_Son()
    {
        // Whole table from the clash tenant, stored without filtering.
        var result = _clash.Queryable<Clash_Son>().ToList();
        _fusionCache.Set(CacheClash_Son, result, TimeSpan.FromDays(CacheTime));
    }

    #endregion Clash模块

    #endregion 缓存管理方法

    /// <summary>
    /// 获取缓存数据
    /// </summary>
    /// <typeparam name="T">缓存类型</typeparam>
    /// <param name="keyName">缓存键值</param>
    /// <returns></returns>
    public T GetValue<T>(string keyName) where T :class, new()
    {
        //去掉前缀
        var methodName = keyName.Replace(CacheKeyPrefix, "");
        // 如果缓存不存在，则调用对应的设置方法来填充缓存
        var result = _fusionCache.GetOrDefault<T>(keyName);
        // Because T is a class, null means the key is absent. It would also mean an entry stored
        // as null, which is rebuilt the same way.
        if (result == null)
        {
            //每次创建一个新的作用域是为了解决null问题
            Scoped.Create((_, scope) =>
            {
                // The key suffix is looked up among public methods and invoked with no arguments.
                // A suffix that names no such method makes GetMethod return null, and the call
                // throws. The result is assigned inside the callback, so the returned value
                // depends on the callback running before Scoped.Create returns.
                var scopedCustomCacheHelper = (ICustomCacheHelper)scope.ServiceProvider.GetService(typeof(ICustomCacheHelper));
                //执行设置缓存
                scopedCustomCacheHelper.GetType().GetMethod(methodName).Invoke(scopedCustomCacheHelper, null);
                //重新获取缓存
                result = _fusionCache.GetOrDefault<T>(keyName);
            });
        }
        // Still null if the invoked method did not store a value of type T under this key. Callers
        // that chain Select on the result would then throw.
        return result;
    }
}
