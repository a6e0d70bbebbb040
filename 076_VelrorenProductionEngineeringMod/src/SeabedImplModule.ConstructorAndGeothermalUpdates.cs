using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Serialization;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Instance module that applies business logic to model
    /// </summary>
    public partial class SeabedImplModule : AbstractDomainModelImplementation
    {
        /// <summary>
        /// Property names that affect flowlines directly
        /// </summary>
        private static readonly HashSet<string> GeothermalInputProperties = new HashSet<string>
        {
            CompletionTestPoint.DepthPropertyName,
            WellHead.WaterTemperaturePropertyName, 
            Perforation.TopMeasuredDepthPropertyName, 
            Velroren.Production.Engineering.Model.StandardDomain.Network.DeepWaterPropertyName, 
            ModelOptions.HasMudlinesPropertyName
        };

        private readonly List<ISubscription> _subscriptions = new List<ISubscription>();
    
        /// <summary>
        /// Constructor
        /// </summary>
        public SeabedImplModule()
        {
        }

        private void UpdateOnCompletionTestChange(object sender, DomainObjectChangeEventArgs e)
        {
            if (e.PropertyNames.Any(x => GeothermalInputProperties.Contains(x)))
            {
                UpdateFlowlines((Model)((DomainObjectEventArgs)e).AffectedObject);
            }
        }

        private void UpdateOnSurveyChange(object sender, DomainObjectChangeEventArgs e)
        {
            UpdateFlowlines(((SeawaterGeothermalSurvey)((DomainObjectEventArgs)e).AffectedObject).Model);
        }

        /// <summary>
        /// Update flowlines for given model
        /// </summary>
        /// <param name="mod"></param>
        private static void UpdateFlowlines(Model mod)
        {
            if (mod == null)
            {
                return;
            }

            var criteria = new FlowlineAccessor.QueryCriteria { Network = new QueryConstraint<Network>(mod.Networks), UseGlobalSettings = true };
            var transaction = HostingUtil.CheckTransaction();

            foreach (var flowline in FacadeAccessor.Query<Flowline>(mod.DataSource, criteria))
            {
                transaction.Lock(flowline);
                flowline.UpdateFromGlobalData(null);
            }
        }
        
        /// <summary>
        /// Eregenerate survey and flowlines when heat transfer properties change and flowline is generated from simple model.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void UpdateOnHeatTransferChange(object sender, DomainObjectChangeEventArgs e)
        {
            if (!e.PropertyNames.Any(x => Flowline.SimpleModelInputProperties.Contains(x)))
            {
                return;
            }

            var pipeCrit = new PipeAccessor.QueryCriteria { HeatTransfer = (PipeHeatTransfer)((DomainObjectEventArgs)e).AffectedObject };
            var pipes = FacadeAccessor.Query<Pipe>(((DomainObjectEventArgs)e).AffectedObject.DataSource, pipeCrit);
            if (pipes.Count == 0)
            {
                return;
            }

            var flCrit = new FlowlineAccessor.QueryCriteria { Section = new QueryConstraint<Pipe>(pipes), DetailedModel = false };
            foreach (var flowline in FacadeAccessor.Query<Flowline>(((DomainObjectEventArgs)e).AffectedObject.DataSource, flCrit))
            {
                flowline.GenerateGeothermalSurveyForSimpleModel(false);
            }
        }

        /// <summary>
        /// Set measured depth of tailpipe sections
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="ce"></param>
        private static void UpdateOnTubingChange(object sender, DomainObjectChangeEventArgs ce)
        {
            if (!ce.PropertyNames.Contains(nameof(TubingSection.TopMeasuredDepth)))
            {
                return;
            }

            var ts = ((DomainObjectEventArgs)ce).AffectedObject as TubingSection;
            if (ts == null)
            {
                return;
            }

            TubingSection.ModifyTailpipeSections(ts, ts.TopMeasuredDepth);
        }
    
        private void UpdateOnTubingDeletion(object sender, DomainObjectDeletingEventArgs<TubingSection> e)
        {
            //On tubing section deletion since it does not have parent - need to link it, if it has child
            TubingSection affectedSection = e.AffectedObject;
            WellString ws = affectedSection.WellString;

            if (ws == null || !ws.IsValidTubing)
            {
                return;
            }

            var mdSections = ws.GetSections()
                .Where(x => !x.IsDeletePending && x != affectedSection && x.TopMeasuredDepth >= affectedSection.TopMeasuredDepth)
                .OrderBy(x => x.TopMeasuredDepth);
            TubingSection child = mdSections.FirstOrDefault();
            if (child != null)
            {
                // if main tubing is deleted and it had tailpipe below then do not allow to propagate into tailpipe
                if (!affectedSection.IsTailPipe && child.IsTailPipe)
                {
                    return;
                }
            
                //Child's MD is not updated on parent MD change, so fix child's bottom MD 
                INuTransaction transaction = NuDataManager.TransactionManager.GetCurrent(NuDataManager.TransactionManager.DefaultTransactionContext);
                transaction.Lock(child);
                double bottomMd = child.BottomMeasuredDepth;
                child.TopMeasuredDepth = affectedSection.TopMeasuredDepth;
                child.BottomMeasuredDepth = bottomMd;
            }
        }        
    }
}
