/*
 * Drops cached collections when their source dictionaries report being uncached, and walks an
 * operation's related objects for a visitor that copies the operation into a destination data
 * source. The change handlers check the sender's state flag and forward to the uncache methods,
 * which OnUncache also calls after the base uncache. ExecuteOnDomainObjectFields reads a cloning
 * rule for each field from the target version. For a non-null collection it visits every item in
 * ascending Id order only when the rule is Clone. For a non-null single reference it clones it,
 * resolves it through a callback, or clears the target's reference.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System;
    using System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;

    public partial class WellOptimizerOperationSeabedImpl : OperationSeabedImpl, StandardDomain.IImplWellOptimizerOperation
    {
        #region <identification>GroupEntities</identification>
        /// <summary>
        /// Casts the sender to IDictionaryObjectEx, so a sender of any other type throws
        /// InvalidCastException. A state change without the Uncached flag is ignored.
        /// </summary>
        private void GroupEntitiesChanged(Object s, EventArgs arg)
        {
            if (((IDictionaryObjectEx)s).State.HasFlag(DictionaryObjectStates.Uncached))
            {
                GroupEntitiesUncached(true);
            }
        }

        /// <summary>
        /// Clears groupEntitiesCache. The change handler calls it with true and OnUncache calls it
        /// with false; both calls lead to the same Uncache call.
        /// </summary>
        internal void GroupEntitiesUncached(Boolean _cascade)
        {
            groupEntitiesCache.Uncache();
        }
        #endregion

        #region <identification>LocalConstraints</identification>
        /// <summary>
        /// Same flag test as the group-entities handler, forwarding to the local-constraints cache.
        /// </summary>
        private void LocalConstraintsChanged(Object s, EventArgs arg)
        {
            if (((IDictionaryObjectEx)s).State.HasFlag(DictionaryObjectStates.Uncached))
            {
                LocalConstraintsUncached(true);
            }
        }

        /// <summary>
        /// Clears localConstraintsCache whatever value _cascade has.
        /// </summary>
        internal void LocalConstraintsUncached(Boolean _cascade)
        {
            localConstraintsCache.Uncache();
        }
        #endregion

        /// <summary>
        /// The base uncache runs first, then both collection caches are cleared with cascade false.
        /// </summary>
        protected override void OnUncache()
        {
            base.OnUncache();
            GroupEntitiesUncached(false);
            LocalConstraintsUncached(false);
        }

        /// <summary>
        /// Returns false for every part name, so no part is assigned by name at this level.
        /// </summary>
        protected override Boolean SetPartByName(String partName, IDictionaryObjectEx part)
        {
            return false;
        }

        /// <summary>
        /// Fills the target version, implVersion, from this instance's fields. It returns the
        /// target, or null when implVersion is null.
        /// </summary>
        public override IVersionableImpl ExecuteOnDomainObjectFields(
            DomainObjectImplVisitorBase visitor,
            IVersionableImpl implVersion,
            object                       cloningContext,
            INuDataSource                destinationDataSource)
        {
            // The double cast yields null only for a null implVersion. Any other type throws
            // InvalidCastException rather than reaching the null check.
            var implVersionWellOptimizerOperation = (WellOptimizerOperationSeabedImpl)(object)implVersion;
            if (implVersionWellOptimizerOperation == null)
            {
                return null;
            }

            
            // Collection fields read their rule from implVersion, not from this instance, and only
            // Clone does anything; the visitor's return value is discarded. Ordering by Id fixes
            // the visit order, so items with Ids 7, 3, 5 are visited as 3, 5, 7.
            if(GroupEntities!=null) {
                ChasingTechnique GroupEntities_CloningRule = implVersion.GetCloningRule("GroupEntities", cloningContext);
                if (GroupEntities_CloningRule == ChasingTechnique.Clone) {
                    foreach(GroupEntitySeabedImpl entity in GroupEntities.OrderBy(x => x.Id))
                    {
                        visitor.Execute(entity, destinationDataSource);
                    }
                }

                
            }
            
            if(LocalConstraints!=null) {
                ChasingTechnique LocalConstraints_CloningRule = implVersion.GetCloningRule("LocalConstraints", cloningContext);
                if (LocalConstraints_CloningRule == ChasingTechnique.Clone) {
                    foreach(LocalConstraintItemSeabedImpl entity in LocalConstraints.OrderBy(x => x.Id))
                    {
                        visitor.Execute(entity, destinationDataSource);
                    }
                }

                
            }
            // Single references take one of three branches. Clone assigns the visitor's copy to
            // the target, Use hands the object to visitor.Resolve, and Ommit sets the target's
            // Model to null. When this Model is null, the target's Model is left unchanged.
            if (Model != null) {
                ChasingTechnique Model_CloningRule = implVersion.GetCloningRule("Model", cloningContext);
                if (Model_CloningRule == ChasingTechnique.Clone) {
                    var entity = (ModelSeabedImpl)(object)Model;
                    implVersionWellOptimizerOperation.Model = (StandardDomain.IImplModel)(object)visitor.Execute(entity, destinationDataSource);
                }

                if (Model_CloningRule == ChasingTechnique.Use) {
                    var entity = (ModelSeabedImpl)(object)Model;
                    // The lambda captures the target, so its Model is set whenever the visitor
                    // invokes the callback with the resolved object, not necessarily within this
                    // call.
                    visitor.Resolve(entity, destinationDataSource, obj => implVersionWellOptimizerOperation.Model = (ModelSeabedImpl)(object)obj);
                }

                if (Model_CloningRule == ChasingTechnique.Ommit) {
                    implVersionWellOptimizerOperation.Model = null;
                }
            }

            // Context follows the same Clone/Use/Ommit handling as Model, casting through
            // ModelItemSeabedImpl.
            if (Context != null) {
                ChasingTechnique Context_CloningRule = implVersion.GetCloningRule("Context", cloningContext);
                if (Context_CloningRule == ChasingTechnique.Clone) {
                    var entity = (ModelItemSeabedImpl)(object)Context;
                    implVersionWellOptimizerOperation.Context = (StandardDomain.IImplModelItem)(object)visitor.Execute(entity, destinationDataSource);
                }

                if (Context_CloningRule == ChasingTechnique.Use) {
                    var entity = (ModelItemSeabedImpl)(object)Context;
                    visitor.Resolve(entity, destinationDataSource, obj => implVersionWellOptimizerOperation.Context = (ModelItemSeabedImpl)(object)obj);
                }

                if (Context_CloningRule == ChasingTechnique.Ommit) {
                    implVersionWellOptimizerOperation.Context = null;
                }
            }

            // Study follows the same three-way handling, casting through StudySeabedImpl.
            if (Study != null) {
                ChasingTechnique Study_CloningRule = implVersion.GetCloningRule("Study", cloningContext);
                if (Study_CloningRule == ChasingTechnique.Clone) {
                    var entity = (StudySeabedImpl)(object)Study;
                    implVersionWellOptimizerOperation.Study = (StandardDomain.IImplStudy)(object)visitor.Execute(entity, destinationDataSource);
                }

                if (Study_CloningRule == ChasingTechnique.Use) {
                    var entity = (StudySeabedImpl)(object)Study;
                    visitor.Resolve(entity, destinationDataSource, obj => implVersionWellOptimizerOperation.Study = (StudySeabedImpl)(object)obj);
                }

                if (Study_CloningRule == ChasingTechnique.Ommit) {
                    implVersionWellOptimizerOperation.Study = null;
                }
            }

            // Options follows the same three-way handling, casting through
            // OptionCollectionSeabedImpl.
            if (Options != null) {
                ChasingTechnique Options_CloningRule = implVersion.GetCloningRule("Options", cloningContext);
                if (Options_CloningRule == ChasingTechnique.Clone) {
                    var entity = (OptionCollectionSeabedImpl)(object)Options;
                    implVersionWellOptimizerOperation.Options = (StandardDomain.IImplOptionCollection)(object)visitor.Execute(entity, destinationDataSource);
                }

                if (Options_CloningRule == ChasingTechnique.Use) {
                    var entity = (OptionCollectionSeabedImpl)(object)Options;
                    visitor.Resolve(entity, destinationDataSource, obj => implVersionWellOptimizerOperation.Options = (OptionCollectionSeabedImpl)(object)obj);
                }

                if (Options_CloningRule == ChasingTechnique.Ommit) {
                    implVersionWellOptimizerOperation.Options = null;
                }
            }
            
            // Boundary pairs are visited in Id order only under Clone, like the other collections.
            if(BoundaryConditions!=null) {
                ChasingTechnique BoundaryConditions_CloningRule = implVersion.GetCloningRule("BoundaryConditions", cloningContext);
                if (BoundaryConditions_CloningRule == ChasingTechnique.Clone) {
                    foreach(BoundaryPairSeabedImpl entity in BoundaryConditions.OrderBy(x => x.Id))
                    {
                        visitor.Execute(entity, destinationDataSource);
                    }
                }

                
            }
            
            // Rate constraint items follow the same collection pattern: visited in Id order under
            // Clone, otherwise skipped.
            if(RateConstraints!=null) {
                ChasingTechnique RateConstraints_CloningRule = implVersion.GetCloningRule("RateConstraints", cloningContext);
                if (RateConstraints_CloningRule == ChasingTechnique.Clone) {
                    foreach(RateConstraintItemSeabedImpl entity in RateConstraints.OrderBy(x => x.Id))
                    {
                        visitor.Execute(entity, destinationDataSource);
                    }
                }

                
            }
            
            // Sensitivity variables are the last collection handled, again only under Clone.
            if(SensitivityList!=null) {
                ChasingTechnique SensitivityList_CloningRule = implVersion.GetCloningRule("SensitivityList", cloningContext);
                if (SensitivityList_CloningRule == ChasingTechnique.Clone) {
                    foreach(SensitivityVariableSeabedImpl entity in SensitivityList.OrderBy(x => x.Id))
                    {
                        visitor.Execute(entity, destinationDataSource);
                    }
                }

                
            }
            // The target comes back with any reference fields already assigned or cleared.
            // Collection items and deferred Use assignments depend on what the visitor does.
            return implVersionWellOptimizerOperation;
        }
    }
}
