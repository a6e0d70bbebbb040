namespace Velroren.Production.Engineering.Model.StandardDomain;

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

/// <summary>
/// <b>PipeBaseSeabedImplAccessor</b> is the implementation accessor for IImplPipeBase mapped to the Seabed data store.
/// </summary>
[ExcludeFromCodeCoverage]
public partial class PipeBaseSeabedImplAccessor : ImplAccessor<IImplPipeBase>, IAbstractEntityImplAccessor<IImplPipeBase>, IAbstractEntityImplAccessor<IImplNamedItem>, IAbstractEntityImplAccessor<IImplModelItem>
{
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplPipeBase>>> m_SubtypeAccessorsByType;

    #region Construction
    
    private PipeBaseSeabedImplAccessor(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
        : base(dataSource, host, associationService)
    {
    }
    
    #endregion

    #region ImplAccessor<IImplPipeBase> overrides

    protected override StringDataModelType DataModelType => ms_StringDataModelType;

    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplPipeBase>>> SubtypeAccessorsByType
    {
        get
        {
            if (m_SubtypeAccessorsByType == null)
            {
                Interlocked.CompareExchange(ref m_SubtypeAccessorsByType, CreateSubtypeAccessorsByType(), null);
            }
            return m_SubtypeAccessorsByType;
        }
    }

    internal bool OnImplRemovingImpl(IImplPipeBase impl)
    {
        return OnImplRemoving(impl);
    }

    internal static PipeBaseSeabedImplAccessor Create(OdtDataSource dataSource, IDomainObjectHost host, IDomainObjectAssociationService<AbstractDOGObject> associationService)
    {
        return new PipeBaseSeabedImplAccessor(dataSource, host, associationService);
    }
    
    private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplPipeBase>>> CreateSubtypeAccessorsByType()
    {
        var dictionaryAccessors = new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplPipeBase>>>();
        dictionaryAccessors.Add("PipePub.Pipe", new IAbstractEntityImplAccessor<IImplPipeBase>[] { (IAbstractEntityImplAccessor<IImplPipeBase>) Host.Admin.GetImplAccessor(DataSource, typeof(IImplPipe)) });
        dictionaryAccessors.Add("PipePub.TubingSection", new IAbstractEntityImplAccessor<IImplPipeBase>[] { (IAbstractEntityImplAccessor<IImplPipeBase>) Host.Admin.GetImplAccessor(DataSource, typeof(IImplTubingSection)) });

        return dictionaryAccessors;
    }
    
    private IList<IAbstractEntityImplAccessor<IImplPipeBase>> GetSubtypeAccessorsForTypeName(string typeName)
    {
        return SubtypeAccessorsByType[typeName];
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.GetImpl(DurableId DurableId)
    {
        return GetImpl(DurableId); // Call class method on this object, not the Interface method.
    }

    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.GetImpl(DurableId DurableId)
    {
        return GetImpl(DurableId); // Call class method on this object, not the Interface method.
    }

    IImplPipeBase IAbstractEntityImplAccessor<IImplPipeBase>.GetImpl(DurableId DurableId)
    {
        return GetImpl(DurableId); // Call class method on this object, not the Interface method.
    }

    protected override bool GetPartAndAttributeForProperty(string propertyName, out string partName, out IList<string> attributeNames)
    {
        if ("AnnulusFlow" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "AnnulusFlow" };
            return true;
        }
        if ("InnerDiameter" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "InnerDiameter" };
            return true;
        }
        if ("Length" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "Length" };
            return true;
        }
        if ("Roughness" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "Roughness" };
            return true;
        }
        if ("WallThickness" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "WallThickness" };
            return true;
        }
        if ("CatalogName" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "CatalogName" };
            return true;
        }
        if ("CatalogLabel" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "CatalogLabel" };
            return true;
        }
        if ("InnerPipeOutsideDiameter" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "InnerPipeOutsideDiameter" };
            return true;
        }
        if ("OuterPipeInsideDiameter" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "OuterPipeInsideDiameter" };
            return true;
        }
        if ("OuterPipeWallThickness" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "OuterPipeWallThickness" };
            return true;
        }
        if ("ObjId" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "ObjId" };
            return true;
        }
        if ("HeatTransfer" == propertyName)
        {
            partName = null;
            attributeNames = new string[] { "HeatTransfer" };
            return true;
        }
        return base.GetPartAndAttributeForProperty(propertyName, out partName, out attributeNames);
    }
    
    protected override string[] GetPartConditionsAndParameters(string partName, IModel metaModel, IStructuredQueryFactory queryFactory, GetSimpleTableReference getSimpleTableReference, IDictionary<string, ISimpleTableReference> tableReferences, IList<IValueOperand> parameterBindings, IList<IConditional> conditions, IList<IJoinedTableReference> joins, IList<string> otherAttributes)
    {
        IEntityDefinition entityDefinition = metaModel.GetEntity("PipePub.PipeBase");
        ISimpleTableReference tableReference = getSimpleTableReference("PipePubBase", entityDefinition);
        
        if (String.IsNullOrEmpty(partName))
        {
            // The string array below are the names of the attributes that are specific to this service.
    
            return new String[]
            {
            };
        }
    
        return new String[]
        {
        };
    }

    bool IAbstractEntityImplAccessor<IImplPipeBase>.HasImpl(DurableId DurableId)
    {
        return HasImpl(DurableId); // Call class method on this object, not the Interface method.
    }

    bool IAbstractEntityImplAccessor<IImplNamedItem>.HasImpl(DurableId DurableId)
    {
        return HasImpl(DurableId); // Call class method on this object, not the Interface method.
    }

    bool IAbstractEntityImplAccessor<IImplModelItem>.HasImpl(DurableId DurableId)
    {
        return HasImpl(DurableId); // Call class method on this object, not the Interface method.
    }

    /// <summary>
    /// Just like CreateImpl, except that it adds the new object to the
    /// list.  This method is used by the runtime to fabricate new pipe
    /// fields when reading.
    /// </summary>
    /// <param name="rootPart">Data binding to new object</param>
    /// <returns>Created Wrapper</returns>
    protected override IImplPipeBase MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        var subtypeAccessors = GetSubtypeAccessorsForTypeName(rootPart.Type.ToString());
        for (int subtypeAccessorIndex = 0; subtypeAccessorIndex < subtypeAccessors.Count; subtypeAccessorIndex++)
        {
            var subtypeAccessor = subtypeAccessors[subtypeAccessorIndex];
            if (subtypeAccessor.IsCompatibleRootPart(rootPart))
            {
                var implFromSubtypeAccessor = subtypeAccessor.MakeNewImpl(rootPart);
                if (implFromSubtypeAccessor != null)
                {
                    return (IImplPipeBase) implFromSubtypeAccessor;
                }
            }
        }
        return null;
    }

    IImplPipeBase IAbstractEntityImplAccessor<IImplPipeBase>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        return MakeNewImpl(rootPart); // Call class method on this object, not the Interface method.
    }

    IImplModelItem IAbstractEntityImplAccessor<IImplModelItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        return MakeNewImpl(rootPart); // Call class method on this object, not the Interface method.
    }

    IImplNamedItem IAbstractEntityImplAccessor<IImplNamedItem>.MakeNewImpl(IDictionaryObjectEx rootPart)
    {
        return MakeNewImpl(rootPart); // Call class method on this object, not the Interface method.
    }

    /// <summary>
    /// METHOD IS UNSUPPORTED SINCE PipeBase is ABSTRACT.
    /// CreateNew is the standard bridge interface method of an Impl class for creating new objects.
    /// After making an object through CreateNew, the caller typically sets default values.
    /// PipeBase is an abstract entity and doesn't support this method. It supports ClassId based make new object from the values associated with the ClassId
    /// and then initialized using the values supplied in the second argument.
    /// </summary>
    /// <param name="initValuePairs">A set of name value pairs for initial values on the object such as {"attributeOrRoleName1", value1}</param> 
    protected override IImplPipeBase MakeNewImpl(object[] initValuePairs)
    {
        throw new NotSupportedException("MakeNewImpl cannot be called because PipeBase is abstract. Factory.MakeNew with the correct Class ID should be used instead.");
    }

    /// <summary>
    /// CreateImpl is the standard bridge interface method of an Impl class. It binds
    /// a Wrapper around existing data.
    /// </summary>
    /// <param name="rootPart">Data binding to new object.</param>
    /// <returns>Impl wrapper.</returns>
    public override IDomainObjectImpl CreateImpl(IDictionaryObjectEx rootPart)
    {
        var subtypeAccessors = GetSubtypeAccessorsForTypeName(rootPart.Type.ToString());
        for (int subtypeAccessorIndex = 0; subtypeAccessorIndex < subtypeAccessors.Count; subtypeAccessorIndex++)
        {
            var subtypeAccessor = subtypeAccessors[subtypeAccessorIndex];
            if (subtypeAccessor.IsCompatibleRootPart(rootPart))
            { 
                var implFromSubtypeAccessor = subtypeAccessor.CreateImpl(rootPart);
                if (implFromSubtypeAccessor != null)
                {
                    return implFromSubtypeAccessor;
                }
            }
        }
        return null;
    }


    public override bool DeleteImpl(IImplPipeBase impl)
    {
        return impl.IsGood && ((PipeBaseSeabedImpl) impl).Delete() && base.DeleteImpl(impl);
    }

    public override IImplPipeBase GetImpl(DurableId DurableId)
    {
        var typeName = ObjectId.TypeNameOf(DurableId);
        var subtypeAccessors = GetSubtypeAccessorsForTypeName(typeName);
        for (int subtypeAccessorIndex = 0; subtypeAccessorIndex < subtypeAccessors.Count; subtypeAccessorIndex++)
        {
            var subtypeAccessor = subtypeAccessors[subtypeAccessorIndex];
            IImplPipeBase impl = subtypeAccessor.GetImpl(DurableId);
            if (impl != null)
            {
                return impl;
            }
        }

        return null;
    }

    public override bool HasImpl(DurableId DurableId)
    {
        var typeName = ObjectId.TypeNameOf(DurableId);
        var subtypeAccessors = GetSubtypeAccessorsForTypeName(typeName);
        for (int subtypeAccessorIndex = 0; subtypeAccessorIndex < subtypeAccessors.Count; subtypeAccessorIndex++)
        {
            var subtypeAccessor = subtypeAccessors[subtypeAccessorIndex];
            if (subtypeAccessor.HasImpl(DurableId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Answer if a new Wrapper may be created around the given dictionary entry.
    /// </summary>
    /// <param name="obj">Entry to evaluate.</param>
    public override bool IsCompatibleRootPart(IDictionaryObjectEx obj)
    {
        if ("PipePub.Pipe" == obj.Type.ToString())
        {
            return true;
        }
        if ("PipePub.TubingSection" == obj.Type.ToString())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Load select properties of a property for instances.
    /// </summary>
    /// <param name="objects">Objects to prime.</param>
    /// <param name="relationshipName">Relationship to prime.</param>
    /// <param name="propertyNames">Properties of relationship target objects to prime.</param>
    public override ICollection<IDomainObjectImpl> PrimeRelationship(IEnumerable<IImplPipeBase> objects, string relationshipName, string[] propertyNames)
    {
        if (relationshipName == "HeatTransfer")
        {
            return PrimeSimpleForwardRelationship<IImplPipeHeatTransfer>(objects, "PipePub.PipeBaseHeatTransfer", "HeatTransferType", propertyNames);
        }
        return base.PrimeRelationship(objects, relationshipName, propertyNames);
    }

    private static StringDataModelType ms_StringDataModelType = new StringDataModelType("PipePub.PipeBase");
    #endregion
}
