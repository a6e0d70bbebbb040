/*
 * Connects stored black-oil fluid records, tagged with the data model type BLACK_OIL_FLUID_SEABED,
 * to in-memory implementation objects, building on the generic ImplAccessor base. Instances come
 * from the static Create factory. The constructor hooks the base ImplRemoving event, so each
 * removal is first offered to the matching facade's accessor, which can veto it. New
 * implementations are built from a root data object, registered in the base ImplCache and then
 * given a facade through Host.Admin. Property names are turned into stored attribute names by a
 * chain of string comparisons, with unmatched names passed on to the base class, and the same
 * instance also answers lookups made through the fluid, named-item and model-item accessor
 * interfaces.
 */
using DictionaryCache = Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class BlackOilFluidSeabedImplAccessor :
        ImplAccessor<IImplBlackOilFluid>,
        IAbstractEntityImplAccessor<IImplFluid>,
        IAbstractEntityImplAccessor<IImplNamedItem>,
        IAbstractEntityImplAccessor<IImplModelItem>
    {
        /// <summary>
        /// Built once and shared by every instance, so each read of DataModelType returns the same
        /// object instead of allocating a new one.
        /// </summary>
        private static readonly DictionaryCache.StringDataModelType ms_DataModelType = new DictionaryCache.StringDataModelType("BLACK_OIL_FLUID_SEABED");

        /// <summary>
        /// Overrides the base member so the base class works with this accessor's single static
        /// type object; the getter has no side effects and returns the same reference on every
        /// call.
        /// </summary>
        protected override DictionaryCache.StringDataModelType DataModelType
        {
            get
            {
                return ms_DataModelType;
            }
        }

        /// <summary>
        /// Runs for each ImplRemoving event raised by the base class, because the constructor
        /// subscribes it. It finds the facade and the facade accessor for the impl being removed,
        /// and it cancels the removal only when a facade exists and OnFacadeDeleting returns false.
        /// When there is no facade, nothing is cancelled and the removal goes ahead.
        /// </summary>
        private void HandleImplRemoving(object sender, ImplDeletingEventArgs<IImplBlackOilFluid> e)
        {
            // A null result here means there is no facade to consult, which leaves the event
            // untouched.
            BlackOilFluid facade = this.Host.Admin.ToFacade<BlackOilFluid>(e.Impl);
            // A direct cast: an accessor of any other type throws InvalidCastException here, while
            // a null result stays null.
            Accessor<BlackOilFluid, IImplBlackOilFluid> accessor = (Accessor<BlackOilFluid, IImplBlackOilFluid>)this.Host.Admin.GetFacadeAccessor(e.Impl);
            // The && short-circuits, so OnFacadeDeleting is called only for a non-null facade, and
            // only its false return counts as a veto.
            if ((facade != null) && (!accessor.OnFacadeDeleting(facade)))
            {
                // Marking the event cancelled is the only way this handler stops a removal; a true
                // return from OnFacadeDeleting leaves e unchanged.
                e.SetCancelled();
            }
        }

        /// <summary>
        /// Internal pass-through that lets code elsewhere in the assembly call the base
        /// OnImplRemoving directly; a base call is non-virtual, so any override of OnImplRemoving
        /// in this hierarchy is skipped, and the base result is returned with no added checks.
        /// </summary>
        internal bool BaseOnImplRemoving(IImplBlackOilFluid impl)
        {
            return base.OnImplRemoving(impl);
        }

        /// <summary>
        /// Private, so instances are made only through Create; the OdtDataSource is handed to the
        /// base as IStructuredDataSource. The handler attached here is never detached in this code,
        /// so it stays active for the whole life of the instance.
        /// </summary>
        private BlackOilFluidSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base((IStructuredDataSource)dataSource, host, associationService)
        {
            base.ImplRemoving += HandleImplRemoving;
        }

        /// <summary>
        /// Factory hook that receives the root data object of a stored record. The impl is built
        /// from the base Cache, this accessor, the DataSource and the root part, registered in
        /// ImplCache, and then passed to Host.Admin.ToFacade before being returned.
        /// </summary>
        protected override IImplBlackOilFluid MakeNewImpl(IDictionaryObjectEx rootPart)
        {
            // The cast requires rootPart to be a DataObject or null; any other IDictionaryObjectEx
            // implementation throws InvalidCastException before anything is registered.
            IImplBlackOilFluid impl = new BlackOilFluidSeabedImpl(base.Cache, this, this.DataSource, (DataObject)rootPart);
            // Registration comes before the facade request, so the impl is already in ImplCache
            // when ToFacade runs.
            base.ImplCache.Register(impl);
            // The facade returned here is discarded; the call is made only for what ToFacade does
            // with the new impl.
            this.Host.Admin.ToFacade<BlackOilFluid>(impl);
            return impl;
        }

        /// <summary>
        /// Each call returns a new accessor with its own ImplRemoving subscription; nothing here
        /// reuses an existing instance.
        /// </summary>
        internal static BlackOilFluidSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        {
            return new BlackOilFluidSeabedImplAccessor(dataSource, host, associationService);
        }

        /// <summary>
        /// Explicit implementations for the model-item, named-item and fluid views forward to the
        /// base GetImpl. The returned IImplBlackOilFluid converts implicitly to each of these
        /// interfaces, otherwise these members would not compile.
        /// </summary>
        IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        IImplFluid IAbstractEntityImplAccessor<IImplFluid>.GetImpl(DurableId id)
        {
            return this.GetImpl(id);
        }

        /// <summary>
        /// HasImpl is forwarded the same way for all three interfaces, so for a given DurableId
        /// every view gives the same answer as the base HasImpl.
        /// </summary>
        bool IAbstractEntityImplAccessor<IImplFluid>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId id)
        {
            return this.HasImpl(id);
        }

        /// <summary>
        /// Turns a property name into a part name and the attribute names that store it. Names are
        /// tested in order with string ==, an ordinal, case-sensitive value comparison. The first
        /// match sets partName to null, sets attributeNames to an array with exactly one name and
        /// returns true. A name that fails all 57 tests goes to the base class. Example: for
        /// EName.Name_BlackOilFc_Purity the 25th test matches, unless an earlier constant has the
        /// same value, and the result is true with attributeNames holding that same constant.
        /// </summary>
        protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
        {
            // ID and Name are tested first, so these two properties are resolved with the fewest
            // comparisons; a name that differs from a constant only by letter case does not match
            // here.
            if (EName.Name_BlackOilFc_ID == propertyName)
            {
                // No part name is given for any property this method handles itself, only the
                // attribute list.
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_ID
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Name == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Name
                };
                return true;
            }
            // Like the other branches that test an EName constant, each AdvMethod branch returns
            // that same constant as its only attribute, so the property and attribute names are
            // one-to-one.
            if (EName.Name_BlackOilFc_AdvMethod_DefaultBrineSalinity == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_DefaultBrineSalinity
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_DefaultGOR == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_DefaultGOR
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_DefaultGOR_Gas_SG == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_DefaultGOR_Gas_SG
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_DefaultGOR_Oil_SG == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_DefaultGOR_Oil_SG
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_BubblePoint == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_BubblePoint
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_ReservoirTemperature == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_ReservoirTemperature
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_WPX == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_DefaultGOR_UseCorrelation_WPX
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_DefaultMethodBrineSalinity == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_DefaultMethodBrineSalinity
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_UseAPIDensity_Multiplier == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_UseAPIDensity_Multiplier
                };
                return true;
            }
            if (EName.Name_BlackOilFc_AdvMethod_UseAPIDensity_Correction == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_AdvMethod_UseAPIDensity_Correction
                };
                return true;
            }
            // Ambient, pseudo-component and flag settings follow; position in the chain changes
            // only how many comparisons run before a match, not the result, as long as the
            // constants differ.
            if (EName.Name_BlackOilFc_Ambient_AtmPressure == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Ambient_AtmPressure
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Ambient_TempAtOutlet == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Ambient_TempAtOutlet
                };
                return true;
            }
            if (EName.Name_BlackOilFc_DefinePseudoComponents_IML == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_DefinePseudoComponents_IML
                };
                return true;
            }
            if (EName.Name_BlackOilFc_DefinePseudoComponents_IsDefinePseudoComponents == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_DefinePseudoComponents_IsDefinePseudoComponents
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Flag_Flash == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Flag_Flash
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Flag_Option == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Flag_Option
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Flag_Recalibrate == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Flag_Recalibrate
                };
                return true;
            }
            // A new property added anywhere in this chain needs its own branch before the final
            // base call, or it falls through to the base class.
            if (EName.Name_BlackOilFc_FluidCompositionType == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_FluidCompositionType
                };
                return true;
            }
            if (EName.Name_BlackOilFc_IsSolutionGasWater == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_IsSolutionGasWater
                };
                return true;
            }
            if (EName.Name_BlackOilFc_LiteratureSource == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_LiteratureSource
                };
                return true;
            }
            if (EName.Name_BlackOilFc_MaterialProperties_CH4mole == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_MaterialProperties_CH4mole
                };
                return true;
            }
            if (EName.Name_BlackOilFc_PhaseType == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_PhaseType
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Purity == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Purity
                };
                return true;
            }
            // RazChoice, RE_BPR, the PVT reservoir temperature and the sampling-info names keep
            // the same one-to-one rule; a constant whose value differs from the requested name
            // sends that property on to the base class instead.
            if (EName.Name_BlackOilFc_RazChoice == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_RazChoice
                };
                return true;
            }
            if (EName.Name_BlackOilFc_RE_BPR == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_RE_BPR
                };
                return true;
            }
            if (EName.Name_BlackOilFc_PVTDataset_ReservoirTemp_F == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_PVTDataset_ReservoirTemp_F
                };
                return true;
            }
            if (EName.Name_BlackOilFc_SamplingInfo_MUP == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_SamplingInfo_MUP
                };
                return true;
            }
            if (EName.Name_BlackOilFc_SamplingInfo_MOB == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_SamplingInfo_MOB
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Source == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Source
                };
                return true;
            }
            if (EName.Name_BlackOilFc_SourceSeparator_BPSG == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_SourceSeparator_BPSG
                };
                return true;
            }
            if (EName.Name_BlackOilFc_SourceSeparator_UseBPSG == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_SourceSeparator_UseBPSG
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Surf_PSP1 == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Surf_PSP1
                };
                return true;
            }
            if (EName.Name_BlackOilFc_Surf_PSP2 == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_Surf_PSP2
                };
                return true;
            }
            // The WaterConcentration group has one branch per salt, each a separate
            // single-attribute mapping rather than one entry with several attributes.
            if (EName.Name_BlackOilFc_WaterConcentration_BaseComponentType == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterConcentration_BaseComponentType
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterConcentration_CaCl2 == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterConcentration_CaCl2
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterConcentration_KCl == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterConcentration_KCl
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterConcentration_MgCl2 == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterConcentration_MgCl2
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterConcentration_NaCl == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterConcentration_NaCl
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterConcentration_Na2SO4 == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterConcentration_Na2SO4
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterConcentration_SCAL_Salt == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterConcentration_SCAL_Salt
                };
                return true;
            }
            // In this branch the tested name is produced by StringDecoder.Decode each time the
            // branch is reached, while the returned attribute is the EName constant for Sw_WtP.
            if (StringDecoder.Decode("ϣτϙϏϘϞϿϙϏϘ", 938) == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterConcentration_Sw_WtP
                };
                return true;
            }
            // In this branch and the next two, both the tested name and the attribute come from
            // StringDecoder.Decode, called with different second arguments for the test and for
            // the attribute, and decoding runs again on every call that reaches the branch.
            if (StringDecoder.Decode("", 25802) == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    StringDecoder.Decode("", 64642)
                };
                return true;
            }
            if (StringDecoder.Decode("", 37841) == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    StringDecoder.Decode("", 47889)
                };
                return true;
            }
            if (StringDecoder.Decode("", 62186) == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    StringDecoder.Decode("", 19869)
                };
                return true;
            }
            // In this branch and the next two, Decode is called twice with identical arguments,
            // once for the comparison and once for the attribute entry.
            if (StringDecoder.Decode("", 47599) == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    StringDecoder.Decode("", 47599)
                };
                return true;
            }
            if (StringDecoder.Decode("", 11399) == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    StringDecoder.Decode("", 11399)
                };
                return true;
            }
            if (StringDecoder.Decode("", 40423) == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    StringDecoder.Decode("", 40423)
                };
                return true;
            }
            // The remaining branches go back to EName constants, each again mapped to itself.
            if (EName.Name_BlackOilFc_WE_Csalt == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WE_Csalt
                };
                return true;
            }
            // The five numbered WaterMethod entries are separate properties, each with its own
            // branch and its own attribute name, not values of one setting.
            if (EName.Name_BlackOilFc_WaterMethod_1_HammerschmidtAPI17B1_Rich == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterMethod_1_HammerschmidtAPI17B1_Rich
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterMethod_2_Aelvan_Lean == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterMethod_2_Aelvan_Lean
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterMethod_3_Hammerschmidt_Rich == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterMethod_3_Hammerschmidt_Rich
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterMethod_4_KlinCC1_Rich == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterMethod_4_KlinCC1_Rich
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterMethod_5_Aelvan_Rich == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterMethod_5_Aelvan_Rich
                };
                return true;
            }
            // The molality calculation method and the pressure-correlation switch are stored as
            // attributes of their own, beside the numbered method entries.
            if (EName.Name_BlackOilFc_WaterMethod_MolalityCalculationMethod == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterMethod_MolalityCalculationMethod
                };
                return true;
            }
            if (EName.Name_BlackOilFc_WaterMethod_UsePressureCorrelation == propertyName)
            {
                partName = null;
                attributeNames = new string[]
                {
                    EName.Name_BlackOilFc_WaterMethod_UsePressureCorrelation
                };
                return true;
            }
            // Reached only when none of the tests above matched; the base sets both out parameters
            // and the return value, so a name unknown here may still be resolved there.
            return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
        }

        /// <summary>
        /// Supplies extra conditions for loading a part. It looks up the BlackOilFluid entity in
        /// the meta model, asks the getSimpleTableReference delegate for the BlackOilFluid table
        /// reference, and returns an empty array. The method itself adds nothing to
        /// parameterBindings, conditions, joins or otherAttributes, and it does not read partName.
        /// </summary>
        protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
        {
            IEntityDefinition entity = metaModel.GetEntity(EName.Entity_BlackOilFluid);
            ISimpleTableReference tableReference = getSimpleTableReference(EName.Db_BlackOilFluid, entity);
            // A zero-length array rather than null, so callers can iterate the result without a
            // null check.
            return new string[0];
        }
    }
}
