/*
 * Maps the DistributedCompletionModel data model type onto its stored implementation objects for a
 * given data source and host. The private constructor, reached only through Create, wires a
 * removal handler that asks the facade accessor whether the matching facade may be deleted, and
 * cancels the removal if it may not. Property lookups resolve most known property names to one
 * attribute of the same name with a null part, and any other name goes to the base accessor.
 * Explicit interface members let this one accessor also serve requests typed for completion models
 * and model items, by forwarding to the typed methods. New implementation objects are built from
 * the base cache, this accessor and the data source.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial    class DistributedCompletionModelSeabedImplAccessor : ImplAccessor<IImplDistributedCompletionModel>,IAbstractEntityImplAccessor<IImplCompletionModel>,IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// The constructor is private, so instances come only from Create. The base receives the
        /// data source, host and association service unchanged, and the only extra setup is the
        /// removal handler below.
        /// </summary>
        private DistributedCompletionModelSeabedImplAccessor(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService): base(dataSource, host, associationService) 
        {
            // Runs each time the base raises ImplRemoving for an impl of this type. An existing
            // facade gets a veto: if the facade accessor's OnFacadeDeleting returns false, the
            // removal is cancelled. When no facade is found, the removal goes ahead without
            // asking.
            this.ImplRemoving += (_,args) => 
            {
                // Converts the impl to its facade through the host admin. A null result means
                // there is no facade to consult.
                var facade = this.Host.Admin.ToFacade<DistributedCompletionModel>(args.Impl);
                // This is a plain cast, so the host must return an accessor of this generic
                // accessor type (or a derived one) for every impl. The cast runs whether or not a
                // facade was found above.
                var accessor = (Accessor<DistributedCompletionModel,IImplDistributedCompletionModel>)this.Host.Admin.GetFacadeAccessor(args.Impl);

                // Short-circuit order matters here: with a null facade, OnFacadeDeleting is never
                // called and args stays uncancelled.
                if (facade != null && !accessor.OnFacadeDeleting(facade))
                    args.SetCancelled();
                
            };
        }

        /// <summary>
        /// Built once from the type name and shared by all instances, so every accessor of this
        /// class reports the same object through DataModelType.
        /// </summary>
        private static readonly Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType ms_DataModelType = new Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType("DistributedCompletionModel");

        /// <summary>
        /// Returns the shared static instance rather than building a new one on each read.
        /// </summary>
        protected override Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.StringDataModelType DataModelType => ms_DataModelType;

        /// <summary>
        /// Internal wrapper that lets code in the assembly run the base OnImplRemoving check for
        /// one impl. The answer is whatever that check returns.
        /// </summary>
        internal bool CanRemoveImpl(IImplDistributedCompletionModel impl)
        {
            return this.OnImplRemoving(impl);
        }

        /// <summary>
        /// The only way to construct this accessor, because the constructor is private. Each call
        /// returns a new instance with its own removal handler.
        /// </summary>
        internal static DistributedCompletionModelSeabedImplAccessor Create(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtDataSource dataSource, Velroren.Production.Engineering.Model.Infrastructure.Hosting.IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new DistributedCompletionModelSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// This member and the next answer id lookups typed for the model-item and completion-model
        /// interfaces by forwarding to the typed GetImpl. The return compiles only because the
        /// distributed impl type converts implicitly to each of those interfaces.
        /// </summary>
        IImplModelItem Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
        {
            return this.GetImpl(id);
        }

        IImplCompletionModel Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionModel>.GetImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// Resolves a property name to the storage part and attributes that hold it. Each
        /// recognised name sets partName to null and attributeNames to a one-element array, then
        /// returns true. Matching uses string ==, which is ordinal and case-sensitive. Example:
        /// "CapitalCost" yields (null, ["CapitalCost"], true), while "capitalcost" matches nothing
        /// here and falls through to the base.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            if ("Completion" == propertyName)
            {
                partName = null;
                // A fresh array is allocated on each call, so a caller can keep or change it
                // without affecting later lookups.
                attributeNames = new string[] { "Completion" };

                return true;
            }

            if ("AssetCollection" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "AssetCollection" };

                return true;
            }

            if ("AssociatedReferenceCase" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "AssociatedReferenceCase" };

                return true;
            }

            if ("CanBeSimulated" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CanBeSimulated" };

                return true;
            }

            // The name to match is computed at run time by StringResolver, and the same call
            // supplies the attribute name, so key and attribute stay equal whatever it returns.
            if (JetBrains.Annotations.StringResolver.mf5ztghr("͍͍͉͈ͨ́͋Ͷ͉̓͂Ϳ͇͂ͅ", 812) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { JetBrains.Annotations.StringResolver.mf5ztghr("͍͍͉͈ͨ́͋Ͷ͉̓͂Ϳ͇͂ͅ", 812) };

                return true;
            }

            if ("CapitalCost" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CapitalCost" };

                return true;
            }

            if ("CapitalCostEstimationType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CapitalCostEstimationType" };

                return true;
            }

            if ("CapitalCostUnit" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CapitalCostUnit" };

                return true;
            }

            if ("CapitalCostUserCalcOption" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CapitalCostUserCalcOption" };

                return true;
            }

            if ("CapitalCostUserCalculation" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "CapitalCostUserCalculation" };

                return true;
            }

            // Completions is a separate key from Completion above. Because each test is an exact
            // match, neither one captures the other.
            if ("Completions" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Completions" };

                return true;
            }

            if ("Description" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Description" };

                return true;
            }

            if ("DisableOptimizerSiteAssetContrls" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "DisableOptimizerSiteAssetContrls" };

                return true;
            }

            if ("FacilityDefinitions" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "FacilityDefinitions" };

                return true;
            }

            if ("IncludeInOptimization" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IncludeInOptimization" };

                return true;
            }

            if ("IncludeSystemHXA" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IncludeSystemHXA" };

                return true;
            }

            if ("IsLinkedToMaster" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IsLinkedToMaster" };

                return true;
            }

            if ("IsBootstrapRequired" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "IsBootstrapRequired" };

                return true;
            }

            if ("LastRunSummaryNote" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "LastRunSummaryNote" };

                return true;
            }

            if ("MaxGroupCtrlUpdatesPerHourFlag" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MaxGroupCtrlUpdatesPerHourFlag" };

                return true;
            }

            // MaxGroupCtrlUpdatesPerHourFlag, tested just before, is a different string. Exact
            // matching keeps the Flag name from landing on this shorter entry.
            if ("MaxGroupCtrlUpdatesPerHour" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MaxGroupCtrlUpdatesPerHour" };

                return true;
            }

            if ("MaximizationVariable" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MaximizationVariable" };

                return true;
            }

            if ("MaximizeGasRate" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MaximizeGasRate" };

                return true;
            }

            if ("MaximizeInjectionRate" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MaximizeInjectionRate" };

                return true;
            }

            if ("MegaChokeEqpnMapForGaslift" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "MegaChokeEqpnMapForGaslift" };

                return true;
            }

            if ("NetworkSolverModeSetting" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "NetworkSolverModeSetting" };

                return true;
            }

            if ("OptimizationCaseDefinitions" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OptimizationCaseDefinitions" };

                return true;
            }

            if ("OptimizationFrequency" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OptimizationFrequency" };

                return true;
            }

            if ("OptimizationFrequencyUnit" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OptimizationFrequencyUnit" };

                return true;
            }

            if ("OptimizationId" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OptimizationId" };

                return true;
            }

            if ("OptimizerUacInteracting" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OptimizerUacInteracting" };

                return true;
            }

            if ("OptimizerSnapshots" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OptimizerSnapshots" };

                return true;
            }

            // PDG matches only in upper case, exactly as written.
            if ("PDG" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "PDG" };

                return true;
            }

            if ("ProcessConstraints" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ProcessConstraints" };

                return true;
            }

            if ("Processes" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "Processes" };

                return true;
            }

            if ("ProcessingOption" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ProcessingOption" };

                return true;
            }

            if ("ProcessingTargetType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ProcessingTargetType" };

                return true;
            }

            if ("ProcessingTargetRef" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ProcessingTargetRef" };

                return true;
            }

            if ("ProdAndGasInjBalanceType" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ProdAndGasInjBalanceType" };

                return true;
            }

            if ("ProductionForecasts" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ProductionForecasts" };

                return true;
            }

            if ("RootNodes" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "RootNodes" };

                return true;
            }

            if ("RunAPSGWithDesignFlowRate" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "RunAPSGWithDesignFlowRate" };

                return true;
            }

            if ("RunAPSGWithPID" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "RunAPSGWithPID" };

                return true;
            }

            if ("RunAPSGWithPIDSettingsCollection" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "RunAPSGWithPIDSettingsCollection" };

                return true;
            }

            if ("ᓽᓧᓙᓏᓎᓚᓯ" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ᓽᓧᓙᓏᓎᓚᓯ" };

                return true;
            }

            if ("ScenarioCombinations" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ScenarioCombinations" };

                return true;
            }

            if ("ScenariosSet" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ScenariosSet" };

                return true;
            }

            if ("TieLines" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "TieLines" };

                return true;
            }

            // Unlike most entries, the key here is computed by StringResolver while the attribute
            // is the fixed literal UseWhatIfModeFlowrateWithNAN, so the key and the attribute are
            // not tied to the same text.
            if (JetBrains.Annotations.StringResolver.mf5ztghr("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "UseWhatIfModeFlowrateWithNAN" };

                return true;
            }

            if ("OptimizationInTimeSlots" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "OptimizationInTimeSlots" };

                return true;
            }

            if ("ᮇᮈᮔᮆᮆᮊ᮴" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "ᮇᮈᮔᮆᮆᮊ᮴" };

                return true;
            }

            if ("WhatIfMode" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "WhatIfMode" };

                return true;
            }

            // WhatIfModeCaseDefinitions and WhatIfMode, tested just before, are distinct exact
            // keys, so neither one shadows the other.
            if ("WhatIfModeCaseDefinitions" == propertyName)
            {
                partName = null;
                attributeNames = new string[] { "WhatIfModeCaseDefinitions" };

                return true;
            }

            // Any name not listed, including null (which == never matches a literal), reaches the
            // base. The base must then assign both out values and decides the result.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Supplies the extra query condition strings for a part. Both branches return an empty
        /// array, so this accessor contributes no conditions, whether partName is null, empty or
        /// set.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IModel metaModel, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string,ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entityDef_RefCase = metaModel.GetEntity("RefCase");
            ISimpleTableReference table_RefCase = getSimpleTableReference("t_ref_case", entityDef_RefCase);

            // IsNullOrEmpty treats null and "" alike. That covers the null part names returned by
            // the property mapping above.
            if(!String.IsNullOrEmpty(partName))
            {
                return new string[]
                {
                };
            }

            return new string[]
            {
            };
        }

        /// <summary>
        /// HasImpl for both interface views forwards to the typed check, so a given id gets the
        /// same answer whichever interface is used.
        /// </summary>
        bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionModel>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
        {
            return this.HasImpl(id);
        }

        bool Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplModelItem>.HasImpl(Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id)
        {
            return this.HasImpl(id);
        }

        /// <summary>
        /// Creation from a dictionary object through the completion-model interface forwards to the
        /// accessor's own MakeNewImpl overload for dictionary objects. The typed result converts
        /// implicitly to IImplCompletionModel.
        /// </summary>
        IImplCompletionModel Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IAbstractEntityImplAccessor<Velroren.Production.Engineering.Model.StandardDomain.IImplCompletionModel>.MakeNewImpl(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.IDictionaryObjectEx dictObj)
        {
            return this.MakeNewImpl(dictObj);
        }

        /// <summary>
        /// Builds the concrete seabed impl from the base cache, this accessor and its data source,
        /// passing the initValuePairs array straight through. As an override, this is where the
        /// concrete seabed class is chosen for this accessor.
        /// </summary>
        protected override IImplDistributedCompletionModel MakeNewImpl(object[] initValuePairs)
        {
            return new DistributedCompletionModelSeabedImpl(base.Cache, this, this.DataSource, initValuePairs);
        }
    }
}
