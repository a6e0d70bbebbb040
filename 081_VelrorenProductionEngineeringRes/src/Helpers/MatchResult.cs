/*
 * Gathers one result's fields for query matching. Id, name, type and comments come from the cached
 * result when it is a ResultImpl and from the table row values otherwise, while the description
 * and spot-report flag always come from the row. The involved entities are decoded from the row
 * string, reusing cached entity objects. The query filter then decides CanContinue and FinalMatch.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using static Velroren.Production.Engineering.ResultsDatabase.TableDefinitions.ResultsTable;

namespace Velroren.Production.Engineering.ResultsDatabase.Helpers
{
    internal class MatchResult
    {
        public MatchResult(ResultQueryFilter queryFilter, IImplResult cachedResult,
            ResultTableValues values, InvolveEntityEncoder entityListEncoder)
        {
            // A cached result of any other type becomes null here, so every later fallback uses
            // the row values.
            CachedResultImpl = cachedResult as ResultImpl;
            ResultId = CachedResultImpl?.DurableId.Instance ?? values.UniqueId;

            ResultName = CachedResultImpl?.Name ?? values.Name;
            ResultType = CachedResultImpl?.ResultType ?? values.ResultType;

            string involvedEntityStr = values.InvolvedEntities;

            // ToList runs the lazy decoder once here, so the filter and later readers see the same
            // entity objects.
            InvolvedEntityList = entityListEncoder.Decode(CachedResultImpl, involvedEntityStr).ToList();

            ResultDescription = values.Description;
            // Without a filter the result always continues and FinalMatch stays false.
            bool final = false;
            CanContinue = queryFilter == null || queryFilter.MatchResult(ResultName, ResultType, ResultDescription,
                InvolvedEntityList, ResultId, out final);
            FinalMatch = final;
            ResultTag = CachedResultImpl?.Comments ?? values.Comments;
            HasSpotReport = values.HasSpotReport;
            QueryFilter = queryFilter;
        }

        public bool FinalMatch { get; }

        public IEnumerable<IImplInvolvedEntity> InvolvedEntityList { get; }

        public bool CanContinue { get; }

        public string ResultId { get; }

        public string ResultName { get; }

        public string ResultType { get; }

        public string Result { get; }

        public string ResultTag { get; }

        public string ResultDescription { get; }

        public bool HasSpotReport { get; }

        public ResultImpl CachedResultImpl { get; }

        public ResultQueryFilter QueryFilter { get; }
    }
}
