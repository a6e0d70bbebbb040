/*
 * Maps WellHead impls to the Seabed data store and manages their lifetime there. Instances come
 * only from the static Create factory. MakeNewImpl builds a WellHeadSeabedImpl from a root data
 * part, registers it in the impl cache and creates its WellHead facade. Removal goes through
 * DeleteWellHeadSeabedImpl, and the ImplRemoving handler wired in the constructor lets the facade
 * accessor veto the delete. Property lookups map known property names to attributes of the same
 * name, with no part name, and the explicit interface members expose the same GetImpl and HasImpl
 * under the Equipment, NamedItem and ModelItem abstractions.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;

  using Infrastructure.Toolkit.Common;
  using Infrastructure.Toolkit.DataObjectManagement;
  using Infrastructure.Toolkit.Query;
  using Infrastructure.DictionaryCache;
  using Infrastructure.Hosting;

  using Infrastructure.Data;

  [Description("<b>WellHeadSeabedImplAccessor</b> is the implementation accessor for IImplWellHead mapped to the Seabed data store.")]
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  public partial class WellHeadSeabedImplAccessor : ImplAccessor<IImplWellHead>, IAbstractEntityImplAccessor<IImplEquipment>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
  {
    /// <summary>
    /// The constructor is private, so Create is the only way to get an instance, and every instance
    /// installs the removal veto below before any caller can use it.
    /// </summary>
    private WellHeadSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService) : base(dataSource, host, associationService)
    {
      // Runs on every ImplRemoving notification. A removal is cancelled only when a WellHead
      // facade exists for the impl and the facade accessor's OnFacadeDeleting returns false. If no
      // facade exists, the removal proceeds.
      this.ImplRemoving += (sender, impl) =>
                            {
                              var facade = Host.Admin.ToFacade<WellHead>(impl.Impl);
                              // The direct cast throws InvalidCastException if the host returns an
                              // accessor that is not an Accessor<WellHead, IImplWellHead>.
                              var facadeAccessor = (Accessor<WellHead, IImplWellHead>) Host.Admin.GetFacadeAccessor(impl.Impl);
                              if (facade != null && !facadeAccessor.OnFacadeDeleting(facade))
                                impl.SetCancelled();
                            };
    }

    /// <summary>
    /// The base accessor reads this to learn which data model type it serves. The value is the
    /// wellHeadDataModelType field.
    /// </summary>
    protected override StringDataModelType DataModelType
    {
      get { return wellHeadDataModelType; }
    }

    /// <summary>Allows the Host to delete a WellHead impl for the Seabed data store.</summary>
    internal bool DeleteWellHeadSeabedImpl(IImplWellHead impl)
    {
      // Returns the base OnImplRemoving result unchanged, so the result reflects whether the
      // constructor's handler called SetCancelled on the removal.
      return this.OnImplRemoving(impl);
    }

    /// <summary>
    /// Each call builds a fresh accessor and caches nothing, so callers that need one shared
    /// accessor per data source must keep the returned instance themselves.
    /// </summary>
    internal static WellHeadSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
      return new WellHeadSeabedImplAccessor(dataSource, host, associationService);

    }

    #region IAbstractEntityImplAccessor

    /// <summary>
    /// The three explicit GetImpl implementations all forward to the same class-level GetImpl. The
    /// IImplWellHead it returns converts implicitly to IImplModelItem, IImplNamedItem or
    /// IImplEquipment, so a WellHead is found under whichever abstract type the caller asks for.
    /// </summary>
    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId modelItem)
    {
      return this.GetImpl(modelItem);
    }

    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId namedItem)
    {
      return this.GetImpl(namedItem);
    }

    IImplEquipment IAbstractEntityImplAccessor<IImplEquipment>.GetImpl(DurableId equipment)
    {
      return this.GetImpl(equipment);
    }

    #endregion

    /// <summary>
    /// Resolves a property name to where it is stored. Every recognised name gives a null partName,
    /// meaning the root part, and a one-element attribute list holding the same name, and the
    /// method returns true. The tests use string ==, which is ordinal and case-sensitive, so "name"
    /// falls through while "Name" matches. For example, "TargetDepth" yields partName null,
    /// attributeNames ["TargetDepth"] and true.
    /// </summary>
    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
      // Each branch allocates a new array. Because it is an array, the IList<string> is
      // fixed-size, and Add or Remove on it throws NotSupportedException.
      if ("WellSections" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"WellSections"};
        return true;
      }

      if ("DefaultAssembly" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"DefaultAssembly"};
        return true;
      }

      if ("Name" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"Name"};
        return true;
      }

      if ("TargetDepth" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"TargetDepth"};
        return true;
      }

      if ("TargetPressure" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"TargetPressure"};
        return true;
      }

      if ("TargetTemperature" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"TargetTemperature"};
        return true;
      }

      if ("Operator" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"Operator"};
        return true;
      }

      if ("License" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"License"};
        return true;
      }

      if ("Well" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"Well"};
        return true;
      }

      if ("IsDummyHead" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"IsDummyHead"};
        return true;
      }

      if ("WaterDepth" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"WaterDepth"};
        return true;
      }

      if ("RelatedReservoirEquilibriumOutput" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"RelatedReservoirEquilibriumOutput"};
        return true;
      }

      if ("RelatedReservoirEquilibriums" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"RelatedReservoirEquilibriums"};
        return true;
      }

      if ("CugDescription" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"CugDescription"};
        return true;
      }

      if ("Lease" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"Lease"};
        return true;
      }

      if ("EstimatedPVT" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"EstimatedPVT"};
        return true;
      }

      if ("SurfaceTubingPressure" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"SurfaceTubingPressure"};
        return true;
      }

      if ("CasingShoeDepth" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"CasingShoeDepth"};
        return true;
      }

      if ("MeasureDepthVsTrueVerticalDepth" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"MeasureDepthVsTrueVerticalDepth"};
        return true;
      }

      if ("SurfaceHeadPressure" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"SurfaceHeadPressure"};
        return true;
      }

      if ("WellheadFluid" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"WellheadFluid"};
        return true;
      }

      if ("HeadProphet" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"HeadProphet"};
        return true;
      }

      if ("MinimalBoringPressure" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"MinimalBoringPressure"};
        return true;
      }

      if ("Completions" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"Completions"};
        return true;
      }

      if ("PipelineJumpers" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"PipelineJumpers"};
        return true;
      }

      if ("PVTGenerator" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"PVTGenerator"};
        return true;
      }

      if ("BurstDiscCriticalCollapse" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"BurstDiscCriticalCollapse"};
        return true;
      }

      if ("BurstDiscMaximumCollapse" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"BurstDiscMaximumCollapse"};
        return true;
      }

      if ("BurstDiscCriticalShot" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"BurstDiscCriticalShot"};
        return true;
      }

      if ("BurstDiscMaximumShot" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"BurstDiscMaximumShot"};
        return true;
      }

      if ("BurstDiscSurfacePressureFullyClosed" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"BurstDiscSurfacePressureFullyClosed"};
        return true;
      }

      if ("BurstDiscSurfacePressureFullyOpen" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"BurstDiscSurfacePressureFullyOpen"};
        return true;
      }

      if ("ChokeTag" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"ChokeTag"};
        return true;
      }

      if ("FlowlineStreams" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"FlowlineStreams"};
        return true;
      }

      if ("WellheadPipingPressureLoss" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"WellheadPipingPressureLoss"};
        return true;
      }

      // Reference-style names such as TreeGroup_Reference and PorGroup_Reference are handled
      // exactly like the scalar attributes: they are read from the root part under their own
      // names.
      if ("TreeGroup_Reference" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"TreeGroup_Reference"};
        return true;
      }

      if ("WellheadAdditionalPressureDrop" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"WellheadAdditionalPressureDrop"};
        return true;
      }

      if ("WellheadPiping" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"WellheadPiping"};
        return true;
      }

      if ("PorGroup_Reference" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"PorGroup_Reference"};
        return true;
      }

      if ("WellStreams" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"WellStreams"};
        return true;
      }

      if ("FlowinReferences" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"FlowinReferences"};
        return true;
      }

      if ("ChokeActualSize" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"ChokeActualSize"};
        return true;
      }

      if ("ChokeSizeType" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"ChokeSizeType"};
        return true;
      }

      if ("ChokeProductThroatSize" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"ChokeProductThroatSize"};
        return true;
      }

      if ("ChokeDeltaP" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"ChokeDeltaP"};
        return true;
      }

      if ("FlowlineAdditionalPressureDrop" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"FlowlineAdditionalPressureDrop"};
        return true;
      }

      if ("FlowlinePipings" == propertyName)
      {
        partName = null;
        attributeNames = new[] {"FlowlinePipings"};
        return true;
      }

      // Any name not listed above, including null, is left to the base class, which sets both out
      // values and the result itself.
      return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }

    /// <summary>
    /// Returns an empty array rather than null for every partName, so callers get no extra
    /// condition strings from this accessor.
    /// </summary>
    protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    {
      var wellheadEntity = metaModel.GetEntity("Namespace.Domain.WellHead");
      var wellheadRef = getSimpleTableReference("CD_Wellheads (Wellhead)", wellheadEntity);
      return new string[0];
    }

    /// <summary>
    /// The three explicit HasImpl implementations forward to the class-level HasImpl with the same
    /// DurableId. The answer is the same whichever abstract type is asked.
    /// </summary>
    bool IAbstractEntityImplAccessor<IImplEquipment>.HasImpl(DurableId equipment)
    {
      return this.HasImpl(equipment);
    }

    bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId namedItem)
    {
      return this.HasImpl(namedItem);
    }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId modelItem)
    {
      return this.HasImpl(modelItem);
    }

    /// <summary>
    /// Called with the root data part of a WellHead record. The cast to DataObject throws
    /// InvalidCastException if rootPart is another IDictionaryObjectEx implementation. The impl is
    /// registered in ImplCache before its facade is made, so the facade is created for an impl the
    /// cache already tracks.
    /// </summary>
    protected override IImplWellHead MakeNewImpl(IDictionaryObjectEx rootPart)
    {
      var impl = new WellHeadSeabedImpl(this.Cache, (AbstractImplAccessor) this, this.DataSource, (DataObject) rootPart);
      this.ImplCache.Register(impl);

      // Create the facade
      this.Host.Admin.ToFacade<WellHead>(impl);

      // The impl is returned after the facade call. ToFacade's result is discarded, so the call is
      // made only for its effect of creating the facade.
      return impl;
    }
  }
}
