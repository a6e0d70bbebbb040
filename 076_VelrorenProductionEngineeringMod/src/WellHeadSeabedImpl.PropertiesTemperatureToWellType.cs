/*
 * Exposes a seabed wellhead's stored settings as typed properties, keeps two cached links to other
 * objects in step with stored data, and builds reusable select queries. Scalar getters read from
 * the root part without creating it, and setters create the root part on demand before writing.
 * Booleans are stored as integers and enums as strings through conversion helpers. The two
 * linked-object setters clear their cache, subscribe to deletion of the new target, rewrite the
 * stored link and then refill the cache. Static handlers clear one cache on the wellhead named by
 * the event's target, and the three query builders each keep their query in a static field tied to
 * the model it was built for.
 */
using System;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using System.Collections.Immutable;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public partial class WellHeadSeabedImpl
    {
        /// <summary>
        /// Stored as an integer flag: the getter treats any non-zero value as true, so a stored 2
        /// reads as true, and the setter only ever writes 1 or 0.
        /// </summary>
        public bool TemperatureCorrection
        {
            get
            {
                // DoNotCreate means that reading this property never adds a root part to an object
                // that has none.
                int stored = this.GetInt(GetRootPart(EntityCreateOption.DoNotCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 29727));
                return stored != 0;
            }
            set
            {
                // Create is used here, so setting the flag on a fresh object first creates its
                // root part and then stores the value.
                this.PutInt(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 29727), value ? 1 : 0, false);
            }
        }

        /// <summary>
        /// The attribute tags the value as a temperature quantity; the getter and setter themselves
        /// pass the double through without any conversion.
        /// </summary>
        [UnitMeasurement("Temperature")]
        public double TestRackTemperature
        {
            get { return this.GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 6019)); }
            set { this.PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 6019), value, false); }
        }

        /// <summary>
        /// The enum round-trips through a string: ConvertToString on write and ConvertToThrottling
        /// on read, with 64 given to PutString as the string length limit.
        /// </summary>
        public Throttling ThrottlingOption
        {
            get { return ConvertToThrottling(this.GetString(GetRootPart(EntityCreateOption.DoNotCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 22267))); }
            set { this.PutString(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 22267), ConvertToString(value), false, 64); }
        }

        /// <summary>
        /// Same string-backed enum pattern as ThrottlingOption, using the tubing conversion helpers
        /// and the same 64 length limit.
        /// </summary>
        public TubingConfigType TubingConfig
        {
            get { return ConvertToTubingConfigType(this.GetString(GetRootPart(EntityCreateOption.DoNotCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 50014))); }
            set { this.PutString(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 50014), ConvertToString(value), false, 64); }
        }

        [UnitMeasurement("Dimensionless")]
        public double TuningFactor
        {
            get { return this.GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 51029)); }
            set { this.PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 51029), value, false); }
        }

        /// <summary>
        /// Uses the same 0/1 integer storage as TemperatureCorrection, so any non-zero stored value
        /// reads as true.
        /// </summary>
        public bool UseGasliftValve
        {
            get
            {
                int stored = this.GetInt(GetRootPart(EntityCreateOption.DoNotCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 16688));
                return stored != 0;
            }
            set
            {
                this.PutInt(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 16688), value ? 1 : 0, false);
            }
        }

        /// <summary>
        /// Tagged as a measured-depth quantity; the double is stored and returned exactly as given.
        /// </summary>
        [UnitMeasurement("Measured_Depth")]
        public double WellheadDepth
        {
            get { return this.GetDouble(GetRootPart(EntityCreateOption.DoNotCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 32071)); }
            set { this.PutDouble(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 32071), value, false); }
        }

        [Cached]
        public IImplEquipment WellOutletEquipment
        {
            get
            {
                // On a cache miss QueryParentEquipment supplies the value; after a set, the getter
                // returns the value that the setter placed in the cache.
                return wellOutletEquipmentCache.Get(new Func<IImplEquipment>(QueryParentEquipment));
            }
            set
            {
                // A null value always passes this test, so clearing the link always runs. A
                // non-null value only runs the update when it differs from the current cached or
                // queried equipment.
                if (value == null || value != WellOutletEquipment)
                {
                    // Once subscribed, deletion of the new equipment calls
                    // DispatchWellOutletEquipmentDeleted, which clears this wellhead's cache so a
                    // deleted object is not handed out.
                    SubscribeToObjectDeleted((IDomainObjectImpl)value, this, DispatchWellOutletEquipmentDeleted);
                    // The old cached value is dropped before the stored link changes, and Update
                    // below refills the cache with the new value.
                    wellOutletEquipmentCache.Uncache();
                    // Only a non-null object reporting IsGood is stored as association parent;
                    // anything else removes the link. The cast requires an EquipmentSeabedImpl,
                    // and any other implementation throws InvalidCastException.
                    if (value != null && ((IDomainObjectImpl)value).IsGood)
                    {
                        SetAssocParent(GetRootPart(EntityCreateOption.Create), ((EquipmentSeabedImpl)value).GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 12024));
                    }
                    else
                    {
                        RemoveAssocParent(GetRootPart(EntityCreateOption.Create), (DataObject)null, JetBrains.Annotations.dh17u8.mf5ztghr("", 12024));
                    }
                    // Caching the assigned value lets the next get return it without calling
                    // QueryParentEquipment again.
                    wellOutletEquipmentCache.Update(value);
                }
            }
        }

        [Cached]
        public IImplSource WellStreamOutlet
        {
            get
            {
                return wellStreamOutletCache.Get(new Func<IImplSource>(QuerySource));
            }
            set
            {
                if (value == null || value != WellStreamOutlet)
                {
                    // The old source is captured before the column is rewritten so that it can
                    // still be notified after the link has moved.
                    IImplSource previous = WellStreamOutlet;
                    SubscribeToObjectDeleted((IDomainObjectImpl)value, this, DispatchWellStreamOutletDeleted);
                    wellStreamOutletCache.Uncache();
                    // The link is stored as a column value: the integer read from the source's
                    // root part under the same key attribute that the query builders filter on. A
                    // source without a root part, a source that is not IsGood, or null all clear
                    // the column to null.
                    if (value != null && ((IDomainObjectImpl)value).IsGood && ((SourceSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate) != null)
                    {
                        this.PutColumn(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 23436), ((SourceSeabedImpl)value).GetRootPart(EntityCreateOption.DoNotCreate).GetInt(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)));
                    }
                    else
                    {
                        this.PutColumn(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 23436), null);
                    }
                    // Both the old and the new source drop their cached parent and raise a
                    // collection change, so each one's view of this wellhead matches the new
                    // column value.
                    if (previous != null)
                    {
                        ((SourceSeabedImpl)previous).UncacheParent(false);
                        ((SourceSeabedImpl)previous).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 30521));
                    }
                    if (value != null)
                    {
                        ((SourceSeabedImpl)value).UncacheParent(false);
                        ((SourceSeabedImpl)value).RaiseCollectionChanged(JetBrains.Annotations.dh17u8.mf5ztghr("", 30521));
                    }
                    // Refilling the cache last means that reads after the setter returns see the
                    // assigned source.
                    wellStreamOutletCache.Update(value);
                }
            }
        }

        /// <summary>
        /// String-backed enum like ThrottlingOption, read through ConvertToWellType and written
        /// with the 64 length limit.
        /// </summary>
        public WellType WellType
        {
            get { return ConvertToWellType(this.GetString(GetRootPart(EntityCreateOption.DoNotCreate), JetBrains.Annotations.dh17u8.mf5ztghr("", 41463))); }
            set { this.PutString(GetRootPart(EntityCreateOption.Create), JetBrains.Annotations.dh17u8.mf5ztghr("", 41463), ConvertToString(value), false, 64); }
        }

        /// <summary>
        /// The handler is static and holds no wellhead reference; the object to clear comes from
        /// e.TargetObject, which must be a WellHeadSeabedImpl or the cast throws. Handlers 1 to 10
        /// differ only in which cache they clear, each passing true.
        /// </summary>
        private static void DispatchObjectDeleted1(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheBlackOilFluid(true);
        }

        private static void DispatchObjectDeleted2(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheCompositionalFluid(true);
        }

        private static void DispatchObjectDeleted3(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheMFLFluid(true);
        }

        private static void DispatchObjectDeleted4(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheBoreholes(true);
        }

        private static void DispatchObjectDeleted5(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheFluids(true);
        }

        private static void DispatchObjectDeleted6(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheModel(true);
        }

        private static void DispatchObjectDeleted7(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheFlowCorrelation(true);
        }

        private static void DispatchObjectDeleted8(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheDeWaardCorrosionModel(true);
        }

        private static void DispatchObjectDeleted9(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheOverrideTpaCorrosionModel(true);
        }

        private static void DispatchObjectDeleted10(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheOverrideTransferOptions(true);
        }

        /// <summary>
        /// This is the handler that the WellOutletEquipment setter subscribes, so deleting the
        /// linked equipment clears that cache on the wellhead.
        /// </summary>
        private static void DispatchWellOutletEquipmentDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheWellOutletEquipment(true);
        }

        /// <summary>
        /// Subscribed by the WellStreamOutlet setter; deleting the linked source clears the stream
        /// outlet cache.
        /// </summary>
        private static void DispatchWellStreamOutletDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((WellHeadSeabedImpl)e.TargetObject).UncacheWellStreamOutlet(true);
        }

        /// <summary>
        /// Builds a query that selects five attributes of one entity and filters on the key
        /// attribute equal to integer parameter 0. The query is built once and reused for as long
        /// as the same model is passed in.
        /// </summary>
        private static ISelectQuery GetAttributesQuery(IModel model, IStructuredQueryFactory factory)
        {
            // The cached query is returned only when one exists and the model matches the model
            // recorded in r6ps5j1b.
            if (d73dfev8r3jg0m0az3x != null && model == r6ps5j1b)
            {
                return d73dfev8r3jg0m0az3x;
            }
            IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 5265));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 25536));
            // Each column operand is bound to the same table reference that the query selects
            // from.
            IAttributeExpression columns = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6841)), table),
                factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 35141)), table),
                factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 6470)), table),
                factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 23598)), table),
                factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), table)
            });
            // The predicate compares the key attribute with parameter index 0 of type INTEGER, and
            // the null order specification leaves the result order unspecified.
            d73dfev8r3jg0m0az3x = factory.CreateSelectQuery(
                columns,
                table,
                factory.CreateBinaryPredicate(
                    factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), table),
                    PredicateOperator.EQUAL_TO,
                    factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0)),
                (IOrderSpecification[])null);
            // r6ps5j1b is recorded after the build and is also written by the other two builders,
            // so it always holds the model of the most recent build.
            r6ps5j1b = model;
            return d73dfev8r3jg0m0az3x;
        }

        /// <summary>
        /// Same shape as GetAttributesQuery, but it selects only the key attribute, filtered on
        /// that same key equal to parameter 0.
        /// </summary>
        private static ISelectQuery GetIdQueryA(IModel model, IStructuredQueryFactory factory)
        {
            if (sq60q3jodqdwqxawy87 != null && model == r6ps5j1b)
            {
                return sq60q3jodqdwqxawy87;
            }
            IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("ǈǟǖǁǬǨǽǝǻǨǧǺǯǬǻǆǹǽǠǦǧǺ", 393));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 54472));
            IAttributeExpression columns = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), table)
            });
            sq60q3jodqdwqxawy87 = factory.CreateSelectQuery(
                columns,
                table,
                factory.CreateBinaryPredicate(
                    factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), table),
                    PredicateOperator.EQUAL_TO,
                    factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0)),
                (IOrderSpecification[])null);
            // Overwrites the shared model field that the other builders also compare against.
            r6ps5j1b = model;
            return sq60q3jodqdwqxawy87;
        }

        /// <summary>
        /// Same single-column key query as GetIdQueryA, built against a different entity and table
        /// alias.
        /// </summary>
        private static ISelectQuery GetIdQueryB(IModel model, IStructuredQueryFactory factory)
        {
            if (r0yepd68kez20orpp_j != null && model == r6ps5j1b)
            {
                return r0yepd68kez20orpp_j;
            }
            IEntityDefinition entity = model.GetEntity(JetBrains.Annotations.dh17u8.mf5ztghr("", 21554));
            ISimpleTableReference table = factory.CreateSimpleTableReference(entity, JetBrains.Annotations.dh17u8.mf5ztghr("", 23430));
            IAttributeExpression columns = factory.CreateAttributeExpression(false, false, new IOperand[]
            {
                factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), table)
            });
            r0yepd68kez20orpp_j = factory.CreateSelectQuery(
                columns,
                table,
                factory.CreateBinaryPredicate(
                    factory.CreateAttributeOperand(entity.GetAttribute(JetBrains.Annotations.dh17u8.mf5ztghr("", 1541)), table),
                    PredicateOperator.EQUAL_TO,
                    factory.CreateParameterOperand(0, QueryDataTypes.INTEGER, JetBrains.Annotations.dh17u8.mf5ztghr("", 40227), 0)),
                (IOrderSpecification[])null);
            // The shared model field is updated here as well, so each of the three builders leaves
            // its own model as the recorded one.
            r6ps5j1b = model;
            return r0yepd68kez20orpp_j;
        }
    }
}
