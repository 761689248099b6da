/*
 * Finds symptoms and illnesses in case text by matching cached synonyms clause by clause.
 * FindInClause returns non-overlapping hits, each with a negation flag. The caller then routes
 * symptom hits to the negative, gender-clash or positive list and keeps only positive illnesses.
 * Each list stores an Id once, together with the first clause it came from.
 */
using Zalvirio.Analysis.Application.Controller.Distinguish.Request;
using Zalvirio.Analysis.Application.Controller.Distinguish.Response;
using Zalvirio.Clash.Application.Controller.Clash.HelperModels;
using Zalvirio.Clash.Application.GlobalHelper.CacheHelper.CacheDtos;
using Zalvirio.Clash.Application.Helper.CacheHelper;
using Zalvirio.Clash.Core.BaseModels;
using Furion.DependencyInjection;

namespace Zalvirio.Analysis.Application.Controller.Distinguish.Services
{
    /// <summary>
    /// 病历识别服务: 按缓存中的同义词在病历分句中识别症状与疾病, 句中同义词之前出现否定词即为阴性
    /// </summary>
    public class DistinguishService : IDistinguishService, ITransient
    {
        /// <summary>
        /// Negation and matching never cross these marks, so a negative word before a comma cannot
        /// affect a synonym after it.
        /// </summary>
        private static readonly char[] ClauseEnds = { '。', ',', '，', ';', '；', ':' };
        private readonly ICustomCacheHelper _cacheHelper;

        public DistinguishService(ICustomCacheHelper cacheHelper)
        {
            _cacheHelper = cacheHelper;
        }

        public AnalysisOutpatientDepartmentCaseResponse AnalysisOutpatientDepartmentCase(AnalysisOutpatientDepartmentCaseRequest info)
        {
            var result = new AnalysisOutpatientDepartmentCaseResponse();
            // These words are compared exactly as cached, without upper-casing, against the
            // upper-cased clause.
            var negativeWords = _cacheHelper.GetValue<List<string>>(_cacheHelper.CacheDis_Fdb);
            var symList = _cacheHelper.GetValue<List<SymCacheDto>>(_cacheHelper.CacheSym);
            var illList = _cacheHelper.GetValue<List<IllCacheDto>>(_cacheHelper.CacheIll);
            // 症状同义词已转大写且长词在前; 疾病同义词在此转大写并按长度排序
            var symSynonyms = _cacheHelper.GetValue<List<Synonyms>>(_cacheHelper.CacheSynonyms_Sym);
            // The kept rows are copied, so the cache is left untouched. The copies are upper-cased
            // and ordered longest first, so a long synonym claims its characters before a shorter
            // one inside it can.
            var illSynonyms = _cacheHelper.GetValue<List<Synonyms>>(_cacheHelper.CacheSynonyms)
                .Where(e => e.TblName.ToLower() == "ill")
                .Select(e => new Synonyms { TblId = e.TblId, TblCName = e.TblCName.ToUpper() })
                .OrderByDescending(e => e.TblCName.Length).ToList();

            // Null text counts as empty and yields an empty result. Consecutive separators produce
            // no empty clauses.
            foreach (var clause in (info.CaseText ?? "").ToUpper().Split(ClauseEnds, StringSplitOptions.RemoveEmptyEntries))
            {
                foreach (var (id, negative) in FindInClause(clause, symSynonyms, negativeWords))
                {
                    var sym = symList.FirstOrDefault(e => e.Id == id);
                    if (sym == null)
                    {
                        continue;
                    }
                    // Negation is checked before gender. A symptom coded 1 or 2 that differs from
                    // the request's Gender is a clash. For example, symptom 2 with patient 1 goes
                    // to GenderClashSym, and with Gender 0 every gendered symptom does.
                    var list = negative ? result.NegativeSym
                        : (sym.Gender == 1 || sym.Gender == 2) && sym.Gender != info.Gender ? result.GenderClashSym
                        : result.PositiveSym;
                    // Duplicates are checked per list, so the same symptom can be both positive
                    // and negative when it comes from different clauses.
                    if (list.All(e => e.Id != id))
                    {
                        list.Add(new AnalysisSym
                        {
                            Id = sym.Id, Name = sym.Name, Gender = sym.Gender, DerivedType = sym.DerivedType,
                            SymType = sym.SymType, IsClassify = sym.IsClassify, OriginalText = clause
                        });
                    }
                }

                // This is a fresh FindInClause call with its own taken flags, so one phrase may
                // yield both a symptom and an illness.
                foreach (var (id, negative) in FindInClause(clause, illSynonyms, negativeWords))
                {
                    var ill = illList.FirstOrDefault(e => e.Id == id);
                    if (ill != null && !negative && result.PositiveIll.All(e => e.Id != id))
                    {
                        result.PositiveIll.Add(new AnalysisIll
                        {
                            Id = ill.Id, Name = ill.Name, Gender = ill.Gender, IsPregnancy = ill.IsPregnancy,
                            TWType = ill.TWType, IllType = ill.IllType, OriginalText = clause
                        });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 按顺序匹配同义词(长词在前), 已被匹配的文字不再参与匹配; 返回词条Id及其前文是否含否定词
        /// </summary>
        private static List<(int Id, bool Negative)> FindInClause(string clause, List<Synonyms> synonyms, List<string> negativeWords)
        {
            var found = new List<(int, bool)>();
            // Marks the characters that matches have claimed. With CHEST PAIN ordered before PAIN,
            // the PAIN inside CHEST PAIN is not reported, but a separate PAIN elsewhere in the
            // clause is.
            var taken = new bool[clause.Length];
            foreach (var synonym in synonyms.Where(e => !string.IsNullOrEmpty(e.TblCName)))
            {
                var index = clause.IndexOf(synonym.TblCName, StringComparison.Ordinal);
                while (index >= 0)
                {
                    if (!taken.Skip(index).Take(synonym.TblCName.Length).Any(e => e))
                    {
                        Array.Fill(taken, true, index, synonym.TblCName.Length);
                        var before = clause.Substring(0, index);
                        // Any negative word anywhere in the clause prefix negates the match, not
                        // just an adjacent one. Empty negative words are ignored because every
                        // string contains them.
                        found.Add((synonym.TblId, negativeWords.Any(e => e.Length > 0 && before.Contains(e))));
                    }
                    index = clause.IndexOf(synonym.TblCName, index + 1, StringComparison.Ordinal);
                }
            }
            return found;
        }
    }
}
