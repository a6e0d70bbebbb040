/*
 * Exposes a rate constraint item's flow rates, name and two associations on top of its stored root
 * part. Scalar getters read with DoNotCreate, so a read never creates a root part, while setters
 * write with Create. Operation and BoundaryNode are loaded lazily into cache references from
 * half-association lookups and subscribe this item to the deletion of their target. The handlers
 * and OnUncache in the other parts clear those caches again.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Common.Radix.Impl;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Common.Radix;
using System.Diagnostics.CodeAnalysis;
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [ExcludeFromCodeCoverage]
    public partial class RateConstraintItemSeabedImpl : NamedItemSeabedImpl, IImplRateConstraintItem, IImplNamedItem, IImplModelItem, IDomainObjectImpl, INuIdentifiable, IEquatable<IImplModelItem>, IEquatable<IImplNamedItem>, IEquatable<IImplRateConstraintItem>
    {
        /// <summary>
        /// Both constructors pass straight to NamedItemSeabedImpl: one takes init value pairs, the
        /// other an existing root part.
        /// </summary>
        internal RateConstraintItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs)
        {
        }

        internal RateConstraintItemSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart)
        {
        }

        public string ConstraintName
        {
            // With no root part, DoNotCreate yields null, and that null is what GetString
            // receives.
            get => 
                GetString(GetRootPart(EntityCreateOption.DoNotCreate), "ConstraintName");
            set => 
                PutString(GetRootPart(EntityCreateOption.Create), "ConstraintName", value, false, 0xff);
        }

        [UnitMeasurement("Gas_Flowrate")]
        public double GasFlowRate
        {
            get => 
                GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "Gas_Flowrate");
            set => 
                PutDouble(GetRootPart(EntityCreateOption.Create), "Gas_Flowrate", value, false);
        }

        public override Type InterfaceType =>
            typeof(IImplRateConstraintItem);

        [UnitMeasurement("Liquid_Flowrate")]
        public double LiquidFlowRate
        {
            get => 
                GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "Liquid_Flowrate");
            set => 
                PutDouble(GetRootPart(EntityCreateOption.Create), "Liquid_Flowrate", value, false);
        }

        [UnitMeasurement("Mass_Flowrate")]
        public double MassFlowRate
        {
            get => 
                GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "Mass_Flowrate");
            set => 
                PutDouble(GetRootPart(EntityCreateOption.Create), "Mass_Flowrate", value, false);
        }

        [UnitMeasurement("Liquid_Flowrate")]
        public double OilFlowRate
        {
            get => 
                GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "Oil_Flowrate");
            set => 
                PutDouble(GetRootPart(EntityCreateOption.Create), "Oil_Flowrate", value, false);
        }

        /// <summary>
        /// The getter asks the cache reference, passing a loader that looks up the Operation parent
        /// through the root part, or gives null when there is no root part. The loader subscribes
        /// this item to the result's deletion.
        /// </summary>
        [Cached]
        public IImplOperation Operation
        {
            get => 
                this.operationCacheReference.Get(() => 
                {
                    IImplOperation implObject = null;
                    if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    {
                        implObject = GetHalfAssocParent<IImplOperation>(GetRootPart(EntityCreateOption.DoNotCreate), "Operation");
                    }
                    SubscribeToObjectDeleted(implObject, this, OperationDeleted);
                    return implObject;
                });
            set
            {
                // Proceeds when value is null or a different object, so assigning the current
                // operation again does nothing, while assigning null always runs.
                if ((value == null) || !ReferenceEquals(value, Operation))
                {
                    // The previous operation is captured before the cache is cleared so it can be
                    // notified below.
                    IImplOperation operation = Operation;
                    SubscribeToObjectDeleted(value, this, OperationDeleted);
                    this.operationCacheReference.Uncache();
                    // OperationType and OperationId are written only for a good non-null value;
                    // assigning null leaves the stored id and type as they were.
                    if ((value != null) && value.IsGood)
                    {
                        PutString(GetRootPart(EntityCreateOption.Create), "OperationType", ((OperationSeabedImpl) value).GetRootPart(EntityCreateOption.Create).Type.ToString(), false, 0);
                        // The stored id is the target's ObCore911 field, and the type is its root
                        // part's Type as text.
                        PutInt(GetRootPart(EntityCreateOption.Create), "OperationId", GetInt(((OperationSeabedImpl) value).GetRootPart(EntityCreateOption.Create), "ObCore911"), false);
                    }
                    // The old and the new operation each drop their RateConstraints cache and
                    // raise a change for RateConstraintItems.
                    if (operation != null)
                    {
                        ((OperationSeabedImpl) operation).UncacheRateConstraints(false);
                        ((AbstractDOGObject) operation).RaiseCollectionChanged("RateConstraintItems");
                    }
                    if (value != null)
                    {
                        OperationSeabedImpl impl = (OperationSeabedImpl) value;
                        impl.UncacheRateConstraints(false);
                        impl.RaiseCollectionChanged("RateConstraintItems");
                    }
                    // The cache is filled with value directly, not reloaded from the root part.
                    this.operationCacheReference.Update(value);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as Operation but over the Node1 fields. Neither the old nor the
        /// new node is notified of the change.
        /// </summary>
        [Cached]
        public IImplNamedItem BoundaryNode
        {
            get => 
                this.node1CacheReference.Get(delegate {
                    IImplNamedItem implObject = null;
                    if (GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    {
                        implObject = GetHalfAssocParent<IImplNamedItem>(GetRootPart(EntityCreateOption.DoNotCreate), "Node1");
                    }
                    SubscribeToObjectDeleted(implObject, this, new ObjectDeletedDispatchedHandler(RateConstraintItemSeabedImpl.Node1Deleted));
                    return implObject;
                });
            set
            {
                if ((value == null) || !ReferenceEquals(value, BoundaryNode))
                {
                    IImplNamedItem item = BoundaryNode;
                    SubscribeToObjectDeleted(value, this, new ObjectDeletedDispatchedHandler(RateConstraintItemSeabedImpl.Node1Deleted));
                    this.node1CacheReference.Uncache();
                    if ((value != null) && value.IsGood)
                    {
                        PutString(GetRootPart(EntityCreateOption.Create), "Node1Type", ((NamedItemSeabedImpl) value).GetRootPart(EntityCreateOption.Create).Type.ToString(), false, 0);
                        PutInt(GetRootPart(EntityCreateOption.Create), "Node1Id", GetInt(((NamedItemSeabedImpl) value).GetRootPart(EntityCreateOption.Create), "ObCore911"), false);
                    }
                    this.node1CacheReference.Update(value);
                }
            }
        }

        /// <summary>
        /// Creates a new StringDataModelType on every read.
        /// </summary>
        public override IDataModelType RootModelType =>
            new StringDataModelType("RateConstraintItem");

        [UnitMeasurement("Water_Flowrate")]
        public double WaterFlowRate
        {
            get => 
                GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), "Water_Flowrate");
            set => 
                PutDouble(GetRootPart(EntityCreateOption.Create), "Water_Flowrate", value, false);
        }

        /// <summary>
        /// Delegates to Equals(object), so comparing against an IImplRateConstraintItem follows the
        /// same rule as the untyped comparison.
        /// </summary>
        bool IEquatable<IImplRateConstraintItem>.Equals(IImplRateConstraintItem other)
        {
            return Equals((object) other);
        }
    }
}
