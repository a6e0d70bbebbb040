/*
 * Decides whether a model's default network has both a supply side and a demand side. Supply means
 * an active source, or an active non-template production or advanced well head. Demand means an
 * active sink, or an active non-template injection or advanced well head. Each query stops at one
 * row (Top = 1), since only existence is checked.
 */
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    public static class ModelTypeHelper
    {
        #region Static Methods

        public static bool IsNetworkModel(Model model)
        {
            // A null model, or one with no networks, returns false before DefaultNetwork or
            // DataSource is read.
            if (model == null || !model.Networks.Any())
                return false;

            WellHeadAccessor.QueryCriteria injectionQueryCriteria = new WellHeadAccessor.QueryCriteria
            {
                Network = model.DefaultNetwork,
                IsActive = true,
                IsBuiltinTemplate = false,
                WellType = WellType.Injection,
                Top = 1
            };

            WellHeadAccessor.QueryCriteria prodQueryCriteria = new WellHeadAccessor.QueryCriteria
            {
                Network = model.DefaultNetwork,
                IsActive = true,
                IsBuiltinTemplate = false,
                WellType = WellType.Production,
                Top = 1
            };

            WellHeadAccessor.QueryCriteria advancedQueryCriteria = new WellHeadAccessor.QueryCriteria
            {
                Network = model.DefaultNetwork,
                IsBuiltinTemplate = false,
                WellType = WellType.Advanced,
                IsActive = true,
                Top = 1
            };

            var groupWellHeads = FacadeAccessor.Query<WellHead>(model.DataSource, advancedQueryCriteria);
            var basicInjectors = FacadeAccessor.Query<WellHead>(model.DataSource, injectionQueryCriteria);
            var basicProducers = FacadeAccessor.Query<WellHead>(model.DataSource, prodQueryCriteria);
            // Advanced well heads count on both sides. A network whose only active element is one
            // advanced well head gives hasProducers and hasInjectors both true, so the method
            // returns true.
            var hasProducers = basicProducers.Any() || groupWellHeads.Any();
            var hasInjectors = basicInjectors.Any() || groupWellHeads.Any();

            SourceAccessor.QueryCriteria sourceQueryCriteria = new SourceAccessor.QueryCriteria { Network = model.DefaultNetwork, IsActive = true, Top = 1 };
            SinkAccessor.QueryCriteria sinkQueryCriteria = new SinkAccessor.QueryCriteria { Network = model.DefaultNetwork, IsActive = true, Top = 1 };

            // The source and sink queries filter only on network and activity, not on
            // IsBuiltinTemplate. A production well head alone is enough for the source side.
            var hasSources = FacadeAccessor.Query<Source>(model.DataSource, sourceQueryCriteria).Any() || hasProducers;
            var hasSinks = FacadeAccessor.Query<Sink>(model.DataSource, sinkQueryCriteria).Any() || hasInjectors;

            return hasSources && hasSinks;
        }

        #endregion
    }
}
