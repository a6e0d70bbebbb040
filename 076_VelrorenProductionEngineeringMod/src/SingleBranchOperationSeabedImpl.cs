/*
 * Backs a single-branch operation record. Each reference property keeps a key column or
 * association on the object's root part and caches the resolved object in a CacheReference, which
 * its Query method fills on demand. Setters write the column, subscribe a deleted-object handler
 * on the new target and refresh the cache. The static ODOImpl_ handlers route deletions back to
 * instance handlers, which only drop the cached value. CanDelete walks the calculation variable
 * and three sensitivity objects, locking and listing each before Delete passes the list to the
 * base class, and the two version methods copy references and scalar columns into another data
 * source.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Radix = Velroren.Production.Common.Radix;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// The base implementation type for the SingleBranchOperation.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public abstract partial class SingleBranchOperationSeabedImpl : OperationSeabedImpl, IImplSingleBranchOperation, IEquatable<IImplSingleBranchOperation>
    {
        #region (Class SingleBranchOperationSeabedImpl) Fields

        /// <summary>
        /// Meta model for which the two cached select queries below were built. Both query builders
        /// compare against this one field and overwrite it, and because it is static every instance
        /// of this class shares it.
        /// </summary>
        private static IModel _queryModel;
        /// <summary>
        /// Built lazily on the first GetPartToAttributePropertyPairsMap call, then returned
        /// unchanged to every instance, since the field is static.
        /// </summary>
        private static IDictionary<string, IDictionary<string, IList<string>>> _partToAttributePropertyPairsMap;
        /// <summary>
        /// Select query for a calculation variable by durable id, built by
        /// GetCalcVariableSelectQuery and reused while the passed model equals _queryModel.
        /// </summary>
        private static ISelectQuery _calcVariableSelectQuery;
        /// <summary>
        /// Select query for a sensitivity object by durable id. This one instance serves
        /// QueryGasliftSensitivity, QueryInflowFluidSensitivity and QueryInflowSystemSensitivity,
        /// because all three read the same entity.
        /// </summary>
        private static ISelectQuery _specialSensObjectSelectQuery;

        /// <summary>
        /// Per-instance caches of resolved references. Each getter reads through its CacheReference
        /// with the matching Query method as loader. The setters, the delete handlers and OnUncache
        /// call Uncache so that a later read queries storage again.
        /// </summary>
        private CacheReference<IImplEquipment> _branchTerminator = new CacheReference<IImplEquipment>();
        private CacheReference<IImplCalculationVariable> _calcVariable = new CacheReference<IImplCalculationVariable>();
        /// <summary>
        /// There are three separate caches of the same element type: gas lift, inflow fluid and
        /// inflow system sensitivity each keep their own key column and cache, so clearing one
        /// leaves the other two intact.
        /// </summary>
        private CacheReference<IImplSpecialSensObject> _gasliftsensitivity = new CacheReference<IImplSpecialSensObject>();
        private CacheReference<IImplSpecialSensObject> _inflowfluidsensitivity = new CacheReference<IImplSpecialSensObject>();
        private CacheReference<IImplSpecialSensObject> _inflowsystemsensitivity = new CacheReference<IImplSpecialSensObject>();
        private CacheReference<IImplEquipment> _producer = new CacheReference<IImplEquipment>();

        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Operators And Built-in Functions

        /// <summary>
        /// Converts a string to the corresponding CalcVariableType value.
        /// </summary>
        /// <param name="originalValue">The original string to be converted.</param>
        /// <returns>The converted CalcVariableType value.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        public static CalcVariableType ConvertToCalcVariableType(string originalValue)
        {
            // EnumHelper parses the stored text. CalculationVariableType reads its column through
            // this method, so the text written by ConvertToString has to parse back here to the
            // same member.
            return EnumHelper.FromString<CalcVariableType>(originalValue);
        }

        /// <summary>
        /// Converts a CalcVariableType value to the corresponding string.
        /// </summary>
        /// <param name="originalValue">The original CalcVariableType value.</param>
        /// <returns>The converted string.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        public static string ConvertToString(CalcVariableType originalValue)
        {
            // Enum.ToString yields the member name, or the number for a value that names no
            // member, and that text is what CalculationVariableType stores.
            return originalValue.ToString();
        }

        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Constructors

        /// <summary>
        /// Creates a new instance but <b>does not</b> set any data. 
        /// This should only be performed by ODT.
        /// </summary>
        internal SingleBranchOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, IDictionaryObject rootPart) : base(cacheApiInstance, accessor, dataSource, rootPart){}

        /// <summary>
        /// Creates a new instance.  The only real difference between this constructor and
        /// the default one is that the given parameters are used to instantiate an instance
        /// that already contains the required information.
        /// </summary>
        internal SingleBranchOperationSeabedImpl(OdtCacheApi cacheApiInstance, AbstractImplAccessor accessor, INuDataSource dataSource, object[] initValuePairs) : base(cacheApiInstance, accessor, dataSource, initValuePairs){}

        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Properties

        #region (Class SingleBranchOperationSeabedImpl) Calculation Variable

        /// <summary>
        /// Get or set the calculation variable. The data type
        /// of this property is the most derived interface type <see cref="IImplCalculationVariable"/>.
        /// </summary>
        /// <value>The data type of this property is the most derived interface type <see cref="IImplCalculationVariable"/>.</value>
        [Cached]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        public IImplCalculationVariable CalcVariable
        {
            // Hands QueryCalcVariable to the cache as its loader, so the key column
            // PN_CALCULATION_VAR_ID is turned into an object only through that method; after any
            // Uncache the next read runs it again.
            get
            {
                return _calcVariable.Get(QueryCalcVariable);
            }
            set
            {
                // Interface operands compare by reference here. A non-null value that is already
                // the current object is skipped, but a null assignment always runs and rewrites
                // the column to null even when it is empty already. Reading CalcVariable for the
                // comparison can itself run QueryCalcVariable when nothing is cached.
                if (value == null || value != CalcVariable)
                {
                    IImplCalculationVariable prevValue = CalcVariable;
                    // Registers the deleted-object handler on the new target before the key is
                    // stored, so a later deletion of that object reaches OnCalcVariableDeleted; a
                    // null value is passed through as it is.
                    SubscribeToObjectDeleted(value,
                                                 this,
                                                 ODOImpl_CalcVariableDeleted);

                    // Clears the old cached object before the key column changes, so the previous
                    // reference is not left cached next to the new key; Update below stores the
                    // new value.
                    _calcVariable.Uncache();

                    // The column takes the target's durable id only when the target is good and
                    // has a root part. Example: a target whose root part holds PN_DURABLE_ID 42
                    // stores 42 in PN_CALCULATION_VAR_ID, which QueryCalcVariable later reads back
                    // as its lookup key. The cast needs the value to be a
                    // CalculationVariableSeabedImpl and throws InvalidCastException for any other
                    // type.
                    if (value != null
                        && value.IsGood
                        && ((CalculationVariableSeabedImpl) value).GetRootPart(EntityCreateOption.IfIDNotZero) != null)
                    {
                        PutColumn(
                            // Part.
                            GetRootPart(EntityCreateOption.IfNull),
                            // Column name.
                            PN_CALCULATION_VAR_ID,
                            // Value.
                            ((CalculationVariableSeabedImpl) value).GetRootPart(EntityCreateOption.IfIDNotZero).GetInt(
                                PN_DURABLE_ID));
                    }
                    else
                    {
                        // Null, a target that is not good, and a target with no root part all end
                        // here and clear the key column.
                        PutColumn(
                            // Part.
                            GetRootPart(EntityCreateOption.IfNull),
                            // Column name.
                            PN_CALCULATION_VAR_ID,
                            // Value.
                            null);
                    }
                    // Puts the assigned object into the cache, so a read right after this can
                    // return it without running QueryCalcVariable.
                    _calcVariable.Update(value);
                }
            }
        }

        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Gasliftsensitivity

        /// <summary>
        /// Get or set the gasliftsensitivity. The data type
        /// of this property is the most derived interface type <see cref="IImplSpecialSensObject"/>.
        /// </summary>
        /// <value>The data type of this property is the most derived interface type <see cref="IImplSpecialSensObject"/>.</value>
        [Cached]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        public IImplSpecialSensObject GasliftSensitivity
        {
            get
            {
                // Follows the CalcVariable pattern: QueryGasliftSensitivity resolves the
                // PN_GASLIFT_SENS_ID column when the cache is empty.
                return _gasliftsensitivity.Get(QueryGasliftSensitivity);
            }
            set
            {
                // A null assignment always passes this test; a non-null value equal by reference
                // to the current sensitivity is skipped.
                if (value == null || value != GasliftSensitivity)
                {
                    IImplSpecialSensObject prevValue = GasliftSensitivity;
                    SubscribeToObjectDeleted(value,
                                                 this,
                                                 ODOImpl_GasliftSensitivityDeleted);

                    _gasliftsensitivity.Uncache();

                    // The target's durable id goes into PN_GASLIFT_SENS_ID only for a good target
                    // with a root part. The cast requires a SpecialSensObjectSeabedImpl.
                    if (value != null
                        && value.IsGood
                        && ((SpecialSensObjectSeabedImpl) value).GetRootPart(EntityCreateOption.IfIDNotZero) != null)
                    {
                        PutColumn(
                            // Part.
                            GetRootPart(EntityCreateOption.IfNull),
                            // Column name.
                            PN_GASLIFT_SENS_ID,
                            // Value.
                            ((SpecialSensObjectSeabedImpl) value).GetRootPart(EntityCreateOption.IfIDNotZero).GetInt(
                                PN_DURABLE_ID));
                    }
                    else
                    {
                        // Every other case, null included, clears PN_GASLIFT_SENS_ID.
                        PutColumn(
                            // Part.
                            GetRootPart(EntityCreateOption.IfNull),
                            // Column name.
                            PN_GASLIFT_SENS_ID,
                            // Value.
                            null);
                    }
                    _gasliftsensitivity.Update(value);
                }
            }
        }

        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Inflowsensitivity

        /// <summary>
        /// Get or set the inflowsensitivity. The data type
        /// of this property is the most derived interface type <see cref="IImplSpecialSensObject"/>.
        /// </summary>
        /// <value>The data type of this property is the most derived interface type <see cref="IImplSpecialSensObject"/>.</value>
        [Cached]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        public IImplSpecialSensObject InflowFluidSensitivity
        {
            get
            {
                // Resolved through QueryInflowFluidSensitivity, which reads PN_INFLOW_SENS_ID.
                // This property and InflowSystemSensitivity share their element type but not their
                // column or cache.
                return _inflowfluidsensitivity.Get(QueryInflowFluidSensitivity);
            }
            set
            {
                if (value == null || value != InflowFluidSensitivity)
                {
                    IImplSpecialSensObject prevValue = InflowFluidSensitivity;
                    SubscribeToObjectDeleted(value,
                                                 this,
                                                 ODOImpl_InflowFluidSensitivityDeleted);

                    _inflowfluidsensitivity.Uncache();

                    // Same rule as the other sensitivity setters: a good target with a root part
                    // stores its durable id in PN_INFLOW_SENS_ID, and anything else clears it.
                    if (value != null
                        && value.IsGood
                        && ((SpecialSensObjectSeabedImpl) value).GetRootPart(EntityCreateOption.IfIDNotZero) != null)
                    {
                        PutColumn(
                            // Part.
                            GetRootPart(EntityCreateOption.IfNull),
                            // Column name.
                            PN_INFLOW_SENS_ID,
                            // Value.
                            ((SpecialSensObjectSeabedImpl) value).GetRootPart(EntityCreateOption.IfIDNotZero).GetInt(
                                PN_DURABLE_ID));
                    }
                    else
                    {
                        PutColumn(
                            // Part.
                            GetRootPart(EntityCreateOption.IfNull),
                            // Column name.
                            PN_INFLOW_SENS_ID,
                            // Value.
                            null);
                    }
                    _inflowfluidsensitivity.Update(value);
                }
            }
        }

        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Branch Terminator

        /// <summary>
        /// Get or set the branch terminator. The data type
        /// of this property is the most derived interface type <see cref="IImplEquipment"/>.
        /// </summary>
        /// <value>The data type of this property is the most derived interface type <see cref="IImplEquipment"/>.</value>
        [Cached]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        public IImplEquipment BranchTerminator
        {
            get
            {
                // Unlike the key-column references, QueryBranchTerminator finds the equipment
                // through GetAssocParents on PN_BRANCH_TERMINATOR_ID and reports a cardinality
                // error when more than one item comes back.
                return _branchTerminator.Get(QueryBranchTerminator);
            }
            set
            {
                // Null always passes, so clearing the terminator calls RemoveAssocParent even when
                // no association exists.
                if (value == null || value != BranchTerminator)
                {
                    IImplEquipment prevValue = BranchTerminator;
                    SubscribeToObjectDeleted(value,
                                                 this,
                                                 ODOImpl_BranchTerminatorDeleted);

                    _branchTerminator.Uncache();
                    // Equipment links use SetAssocParent and RemoveAssocParent instead of
                    // PutColumn. The target's root part is not checked for null: it is fetched
                    // with IfNull, the option this class uses for writes, and passed as the
                    // primary-key side of the link.
                    if (value != null && value.IsGood)
                    {
                        SetAssocParent(
                            // The part to have the foreign key added.
                            GetRootPart(EntityCreateOption.IfNull),
                            // The part containing the primary key.
                            ((EquipmentSeabedImpl) value).GetRootPart(EntityCreateOption.IfNull),
                            // The column name.
                            PN_BRANCH_TERMINATOR_ID);
                    }
                    else
                    {
                        // Null or a target that is not good removes the association. The current
                        // primary-key part is passed as null, and only the column name is given.
                        RemoveAssocParent(
                            // The part to add the primary key.
                            GetRootPart(EntityCreateOption.IfNull),                           
                            // The part that currently contains this primary key.
                            null,
                            // The column name.
                            PN_BRANCH_TERMINATOR_ID);                         
                    }
                    // Caches the new equipment, so a read right after this can return it without
                    // calling GetAssocParents again.
                    _branchTerminator.Update(value);
                }
            }
        }

        /// <summary>
        /// Handles the deleting of the referenced branchTerminator.
        /// </summary>
        /// <param name="sender">The object on which the event occurred.</param>
        /// <param name="e">The event arguments.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private static void ODOImpl_BranchTerminatorDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((SingleBranchOperationSeabedImpl) e.TargetObject).OnBranchTerminatorDeleted(e.DeletedObject, null);
        }

        #endregion


        /// <summary>
        /// Get or set the calculation variable type.
        /// </summary>
        public CalcVariableType CalculationVariableType
        {
            get
            {
                // Reads with IfIDNotZero, the read option used throughout this class, and turns
                // the stored text back into the enum through ConvertToCalcVariableType.
                return ConvertToCalcVariableType(GetString(GetRootPart(EntityCreateOption.IfIDNotZero), PN_CALCULATIONVARIABLETYPE));
            }
            set
            {
                // Stores the enum's text from ConvertToString in PN_CALCULATIONVARIABLETYPE on a
                // root part fetched with IfNull; the arguments false and 64 go to PutString
                // unchanged.
                PutString(GetRootPart(EntityCreateOption.IfNull), PN_CALCULATIONVARIABLETYPE, ConvertToString(value), false, 64);
            }
        }

        #region (Class SingleBranchOperationSeabedImpl) Inflowsystemsensitivity

        /// <summary>
        /// Get or set the inflowsystemsensitivity. The data type
        /// of this property is the most derived interface type <see cref="IImplSpecialSensObject"/>.
        /// </summary>
        /// <value>The data type of this property is the most derived interface type <see cref="IImplSpecialSensObject"/>.</value>
        [Cached]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        public IImplSpecialSensObject InflowSystemSensitivity
        {
            get
            {
                // QueryInflowSystemSensitivity reads PN_INFLOW_SYS_SENS_ID and uses the same
                // cached select query as the other two sensitivity references.
                return _inflowsystemsensitivity.Get(QueryInflowSystemSensitivity);
            }
            set
            {
                if (value == null || value != InflowSystemSensitivity)
                {
                    IImplSpecialSensObject prevValue = InflowSystemSensitivity;
                    SubscribeToObjectDeleted(value,
                                                 this,
                                                 ODOImpl_InflowSystemSensitivityDeleted);

                    _inflowsystemsensitivity.Uncache();

                    // A good target with a root part stores its durable id in
                    // PN_INFLOW_SYS_SENS_ID; every other case clears the column.
                    if (value != null
                        && value.IsGood
                        && ((SpecialSensObjectSeabedImpl) value).GetRootPart(EntityCreateOption.IfIDNotZero) != null)
                    {
                        PutColumn(
                            // Part.
                            GetRootPart(EntityCreateOption.IfNull),
                            // Column name.
                            PN_INFLOW_SYS_SENS_ID,
                            // Value.
                            ((SpecialSensObjectSeabedImpl) value).GetRootPart(EntityCreateOption.IfIDNotZero).GetInt(
                                PN_DURABLE_ID));
                    }
                    else
                    {
                        PutColumn(
                            // Part.
                            GetRootPart(EntityCreateOption.IfNull),
                            // Column name.
                            PN_INFLOW_SYS_SENS_ID,
                            // Value.
                            null);
                    }
                    _inflowsystemsensitivity.Update(value);
                }
            }
        }

        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Producer

        /// <summary>
        /// Get or set the producer. The data type
        /// of this property is the most derived interface type <see cref="IImplEquipment"/>.
        /// </summary>
        /// <value>The data type of this property is the most derived interface type <see cref="IImplEquipment"/>.</value>
        [Cached]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        public IImplEquipment Producer
        {
            get
            {
                // Resolved by QueryProducer through the association on PN_PRODUCER_ID, in the same
                // way as BranchTerminator.
                return _producer.Get(QueryProducer);
            }
            set
            {
                if (value == null || value != Producer)
                {
                    IImplEquipment prevValue = Producer;
                    SubscribeToObjectDeleted(value,
                                                 this,
                                                 ODOImpl_ProducerDeleted);

                    _producer.Uncache();
                    // Matches the BranchTerminator setter except for the PN_PRODUCER_ID column and
                    // the ODOImpl_ProducerDeleted handler.
                    if (value != null && value.IsGood)
                    {
                        SetAssocParent(
                            // The part to have the foreign key added.
                            GetRootPart(EntityCreateOption.IfNull),
                            // The part containing the primary key.
                            ((EquipmentSeabedImpl) value).GetRootPart(EntityCreateOption.IfNull),
                            // The column name.
                            PN_PRODUCER_ID);
                    }
                    else
                    {
                        RemoveAssocParent(
                            // The part to add the primary key.
                            GetRootPart(EntityCreateOption.IfNull),                           
                            // The part that currently contains this primary key.
                            null,
                            // The column name.
                            PN_PRODUCER_ID);                         
                    }
                    _producer.Update(value);
                }
            }
        }

        /// <summary>
        /// Handles the deleting of the referenced producer.
        /// </summary>
        /// <param name="sender">The object on which the event occurred.</param>
        /// <param name="e">The event arguments.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private static void ODOImpl_ProducerDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((SingleBranchOperationSeabedImpl) e.TargetObject).OnProducerDeleted(e.DeletedObject, null);
        }

        #endregion

        /// <summary>
        /// Get the most derived type of the interface that corresponds to this implementation.
        /// </summary>    
        public override Type InterfaceType
        {
            get
            {
                // Reports IImplSingleBranchOperation as the interface type for this
                // implementation.
                return typeof(IImplSingleBranchOperation);
            }
        }
    
        public override IDataModelType RootModelType {
            // Builds a new StringDataModelType on every read from the type name that
            // ObjectId.TypeNameOf takes from DurableId, so the result follows this object's id and
            // is not a fixed constant.
            get { return new StringDataModelType(ObjectId.TypeNameOf(DurableId)); }
        }
        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Instance Methods

        bool IEquatable<IImplSingleBranchOperation>.Equals(IImplSingleBranchOperation other)
        {
            // Sends the typed equality check to the Equals(object) overload, so both ways of
            // comparing give the same answer.
            return Equals((object) other);
        }

        #region (Class SingleBranchOperationSeabedImpl) ODO event handlers

        /// <summary>
        /// Handles the deleting of the referenced calcVariable.
        /// </summary>
        /// <param name="sender">The object on which the event occurred.</param>
        /// <param name="e">The event arguments.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private static void ODOImpl_CalcVariableDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((SingleBranchOperationSeabedImpl) e.TargetObject).OnCalcVariableDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Handles the deleting of the referenced gasliftsensitivity.
        /// </summary>
        /// <param name="sender">The object on which the event occurred.</param>
        /// <param name="e">The event arguments.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private static void ODOImpl_GasliftSensitivityDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((SingleBranchOperationSeabedImpl) e.TargetObject).OnGasliftSensitivityDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Handles the deleting of the referenced inflowsensitivity.
        /// </summary>
        /// <param name="sender">The object on which the event occurred.</param>
        /// <param name="e">The event arguments.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private static void ODOImpl_InflowFluidSensitivityDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((SingleBranchOperationSeabedImpl) e.TargetObject).OnInflowFluidSensitivityDeleted(e.DeletedObject, null);
        }

        /// <summary>
        /// Handles the deleting of the referenced inflowsystemsensitivity.
        /// </summary>
        /// <param name="sender">The object on which the event occurred.</param>
        /// <param name="e">The event arguments.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private static void ODOImpl_InflowSystemSensitivityDeleted(object sender, ObjectDeletedDispatchedEventArgs e)
        {
            ((SingleBranchOperationSeabedImpl) e.TargetObject).OnInflowSystemSensitivityDeleted(e.DeletedObject, null);
        }
        
        /// <summary>
        /// Handler for when the actual object is deleted.
        /// </summary>
        /// <param name="sender">The instance of CalcVariable that is deleted.</param>
        /// <param name="e">Details about the deleted object.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private void OnCalcVariableDeleted(object sender, EventArgs e)
        {
            // The sender is the deleted object that ODOImpl_CalcVariableDeleted passes on; the
            // cast requires it to implement IDictionaryObjectEx.
            IDictionaryObjectEx objectDeleted = (IDictionaryObjectEx) sender;

            // Masks State with the Deleted flag, so a state that carries other flags as well still
            // counts. Only the cache is dropped. PN_CALCULATION_VAR_ID keeps its value, so the
            // next CalcVariable read queries the store with that key again.
            if ((objectDeleted.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheCalcVariable(true);
            }
        }
        
        /// <summary>
        /// Handler for when the actual object is deleted.
        /// </summary>
        /// <param name="sender">The instance of GasliftSensitivity that is deleted.</param>
        /// <param name="e">Details about the deleted object.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private void OnGasliftSensitivityDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx objectDeleted = (IDictionaryObjectEx) sender;

            // Same flag test as OnCalcVariableDeleted; a match drops only the gas lift sensitivity
            // cache.
            if ((objectDeleted.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheGasliftSensitivity(true);
            }
        }
        
        /// <summary>
        /// Handler for when the actual object is deleted.
        /// </summary>
        /// <param name="sender">The instance of InflowFluidSensitivity that is deleted.</param>
        /// <param name="e">Details about the deleted object.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private void OnInflowFluidSensitivityDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx objectDeleted = (IDictionaryObjectEx) sender;

            // A deleted inflow fluid sensitivity clears only its own cache and leaves the inflow
            // system sensitivity cache alone, even though both hold the same element type.
            if ((objectDeleted.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheInflowFluidSensitivity(true);
            }
        }
        
        /// <summary>
        /// Handler for when the actual object is deleted.
        /// </summary>
        /// <param name="sender">The instance of InflowSystemSensitivity that is deleted.</param>
        /// <param name="e">Details about the deleted object.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private void OnInflowSystemSensitivityDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx objectDeleted = (IDictionaryObjectEx) sender;

            // Only a State with the Deleted bit set clears the inflow system sensitivity cache;
            // any other notification is ignored.
            if ((objectDeleted.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
                UncacheInflowSystemSensitivity(true);
            }
        }
        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Can Delete
        
        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals", Justification = "Legacy codegen")]
        internal override bool CanDelete(DomainObjectCollection<AbstractDOGObject> objectList)
        {
            // The accessor's check runs first. If it refuses, the method returns before anything
            // is locked or added to objectList.
            if (((SingleBranchOperationSeabedImplAccessor) GetImplAccessor<IImplSingleBranchOperation>(DataSource)).CanDelete(this) == false)
            {
                return false;
            }

            // The current transaction under the default context takes a lock for each referenced
            // object that is accepted for deletion below.
            INuTransaction transaction = NuDataManager.TransactionManager.GetCurrent(OdtTransactionManager.DefaultCurrentContext);
            
            // Each of the four referenced objects is asked in turn whether it can be deleted with
            // the same objectList, so its own dependents join the list too. Each accepted object
            // is locked through its facade and appended. The first refusal returns false at once
            // and the remaining references are not examined. Producer and BranchTerminator are not
            // walked here.
            if (CalcVariable != null)
            {
               if (((CalculationVariableSeabedImpl) CalcVariable).CanDelete(objectList))
               {
                  transaction.Lock(Accessor.Host.Admin.ToFacade(CalcVariable));
                  objectList.Add((AbstractDOGObject) CalcVariable);
               }
               else
               {
                  return false;
               }
            }
            
            // Inflow fluid sensitivity is checked second, after the calculation variable; inflow
            // system sensitivity and then gas lift sensitivity follow.
            if (InflowFluidSensitivity != null)
            {
               if (((SpecialSensObjectSeabedImpl) InflowFluidSensitivity).CanDelete(objectList))
               {
                  transaction.Lock(Accessor.Host.Admin.ToFacade(InflowFluidSensitivity));
                  objectList.Add((AbstractDOGObject) InflowFluidSensitivity);
               }
               else
               {
                  return false;
               }
            }
            
            if (InflowSystemSensitivity != null)
            {
               if (((SpecialSensObjectSeabedImpl) InflowSystemSensitivity).CanDelete(objectList))
               {
                  transaction.Lock(Accessor.Host.Admin.ToFacade(InflowSystemSensitivity));
                  objectList.Add((AbstractDOGObject) InflowSystemSensitivity);
               }
               else
               {
                  return false;
               }
            }
            
            if (GasliftSensitivity != null)
            {
               if (((SpecialSensObjectSeabedImpl) GasliftSensitivity).CanDelete(objectList))
               {
                  transaction.Lock(Accessor.Host.Admin.ToFacade(GasliftSensitivity));
                  objectList.Add((AbstractDOGObject) GasliftSensitivity);
               }
               else
               {
                  return false;
               }
            }
            
            // Once every present reference has passed, the base class makes the final decision
            // with the filled list.
            return base.CanDelete(objectList); 
        }
        #endregion
    
        #region (Class SingleBranchOperationSeabedImpl) Delete

        /// <summary>
        /// Performs the actual delete.  Notice that it's up to other pieces of code
        /// to decide whether this delete should be performed.
        /// </summary>
        /// <returns>True indicates successful deletion.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        internal override bool Delete()
        {                  
            // A fresh collection on each call gathers this object's dependents; CanDelete fills it
            // and base.Delete receives it.
            DomainObjectCollection<AbstractDOGObject> deleteList = DomainObjectCollectionFactory<AbstractDOGObject>.NewCollection();
            if (!CanDelete(deleteList))
            {
                // A refusal anywhere in CanDelete stops the delete before base.Delete runs.
                return false;
            }

            // Cascade delete onto this object, if any.
            return base.Delete(deleteList);
        }
        #endregion

        #region (Class SingleBranchOperationSeabedImpl) BranchTerminator (Backreference) Event Handler

        /// <summary>
        /// Handler for when an associated object is deleted.
        /// </summary>
        /// <param name="sender">The instance of BranchTerminator that is deleted.</param>
        /// <param name="e">Details about the deleted object.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private void OnBranchTerminatorDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx objectDeleted = (IDictionaryObjectEx) sender;

            // Only a State with the Deleted bit set clears the cached terminator; the association
            // on PN_BRANCH_TERMINATOR_ID is not changed here.
            if ((objectDeleted.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
              UncacheBranchTerminator(true);
            }
        }
        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Producer (Backreference) Event  Handler

        /// <summary>
        /// Handler for when an associated object is deleted.
        /// </summary>
        /// <param name="sender">The instance of Producer that is deleted.</param>
        /// <param name="e">Details about the deleted object.</param>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private void OnProducerDeleted(object sender, EventArgs e)
        {
            IDictionaryObjectEx objectDeleted = (IDictionaryObjectEx) sender;

            // Same flag test as the branch terminator handler; a match clears only the producer
            // cache.
            if ((objectDeleted.State & DictionaryObjectState.Deleted) == DictionaryObjectState.Deleted)
            {
              UncacheProducer(true);
            }
        }
        #endregion

        #region (Class SingleBranchOperationSeabedImpl) GetPersistenceContracts

        protected override IDictionary<string, IDictionary<string, IList<string>>> GetPartToAttributePropertyPairsMap()
        {
            // Built on first use and kept in a static field, so every instance returns the same
            // dictionary.
            if (_partToAttributePropertyPairsMap == null)
            {
                _partToAttributePropertyPairsMap =
                    new Dictionary<string, IDictionary<string, IList<string>>>();

                // The capacity matches the twenty column names added below, which all sit under
                // one part entry. Nine columns map to themselves, six map to PROP_ property names
                // and five map to literal string keys.
                var pair = new Dictionary<string, IList<string>>(20);
                pair.Add(PN_CALCULATIONVARIABLETYPE, new [] { PN_CALCULATIONVARIABLETYPE });
                pair.Add(PN_API_308_PRESS, new [] { PN_API_308_PRESS });
                pair.Add(PN_API_308_TEMPA, new [] { PN_API_308_TEMPA });
                pair.Add(PN_API_308_TEMPB, new [] { PN_API_308_TEMPB });
                pair.Add(PN_API_308_FLUIDDENS, new [] { PN_API_308_FLUIDDENS });
                pair.Add(PN_DP_DDP_NODE_NO, new [] { PN_DP_DDP_NODE_NO });
                pair.Add(PN_DP_PLATFORM_CATEGORY, new [] { PN_DP_PLATFORM_CATEGORY });
                pair.Add(PN_DP_CSM_ID, new [] { PN_DP_CSM_ID });
                pair.Add(PN_DURABLE_ID, new [] { PN_DURABLE_ID });
                pair.Add(PN_DP_SYMBOL, new [] { PROP_DP_SYMBOL });
                pair.Add(PN_DP_Y, new [] { PROP_DP_Y });
                pair.Add(PN_OPERATION_TYPE, new [] { PROP_OPERATION_TYPE });
                pair.Add(PN_PARENT_ID, new [] { PROP_PARENT });
                // The four reference key columns here and PN_OPTIONS_ID map to literal strings.
                // ExecuteOnDomainObjectFields passes the same literals to GetCloningRule for
                // CalcVariable, the three sensitivity references and Options, so a change to one
                // needs a matching change to the other.
                pair.Add(PN_CALCULATION_VAR_ID, new [] { "1AB6F1E5-86D2-43FB-B8F1-0F366EB7EBB8" });
                pair.Add(PN_INFLOW_SENS_ID, new [] { "FA4DA8A2-3A09-4CF3-B89F-DF1EDE586E4D" });
                pair.Add(PN_INFLOW_SYS_SENS_ID, new [] { "1240BAFD-6AA3-4FC4-9C36-580F31BB4EF4" });
                pair.Add(PN_GASLIFT_SENS_ID, new [] { "36DF3C23-9D49-4B23-97CF-2BA685007C61" });
                pair.Add(PN_MODEL_ID, new [] { PROP_MODEL });
                pair.Add(PN_STUDY_ID, new [] { PROP_STUDY });
                pair.Add(PN_OPTIONS_ID, new [] { "824A39DB-4C31-4EC2-99F3-7DD7BD620428" });

                // The whole column map sits under the single string.Empty entry, and SetPartByName
                // returns false for every name.
                _partToAttributePropertyPairsMap.Add(string.Empty, pair);
            }

            return _partToAttributePropertyPairsMap;
        }
        #endregion

        #region (Class SingleBranchOperationSeabedImpl) Read / Write methods

        /// <summary>
        /// Queries the CalcVariable associated member.
        /// </summary>
        /// <returns>The CalcVariable, or null.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private IImplCalculationVariable QueryCalcVariable()
        {
            // Relationship is not here (i.e. implemented by parts).

            IImplCalculationVariable implOfImplCalculationVariable = null;

            // DBNull.Value marks a missing key. It stays in place when there is no root part, and
            // a key column that reads back as DBNull.Value also skips the query, so the result
            // stays null.
            object keyValueCalc = DBNull.Value;

            // Get the parts that exposes this instance's key.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.IfIDNotZero);
            if (rootPart != null)
            {
                keyValueCalc = rootPart.Get(PN_CALCULATION_VAR_ID);
            }

            if (keyValueCalc != DBNull.Value)
            {
                // Build the query + deferred loader for CalcVariable
                ISelectQuery selectQuery = null;
                // Takes the static query, which is rebuilt only when none has been built yet or
                // the data source's meta model differs from _queryModel.
                selectQuery = GetCalcVariableSelectQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                // Query the entity and return the implementation instance.
                if (implOfImplCalculationVariable == null)
                {
                    // Binds the key as an INTEGER value under CN_DURABLE_ID, the name given to
                    // parameter 0 of the built query. Example: a key column holding 42 selects the
                    // calculation variable whose durable id equals 42.
                    implOfImplCalculationVariable = QueryEntity<IImplCalculationVariable>((ISimpleTableReference) selectQuery.TableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyValueCalc, QueryDataTypes.INTEGER, CN_DURABLE_ID)));
                }
            }
            // Subscribes even when the lookup found nothing, in which case
            // SubscribeToObjectDeleted receives null, just as the setters pass null.
            SubscribeToObjectDeleted(implOfImplCalculationVariable, this, ODOImpl_CalcVariableDeleted);

            return implOfImplCalculationVariable;
        }

        /// <summary>
        /// Queries the GasliftSensitivity associated member.
        /// </summary>
        /// <returns>The GasliftSensitivity, or null.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private IImplSpecialSensObject QueryGasliftSensitivity()
        {
            // Relationship is not here (i.e. implemented by parts).

            IImplSpecialSensObject implOfSpecialSensObject = null;

            object keyValueGasl = DBNull.Value;

            // Get the parts that exposes this instance's key.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.IfIDNotZero);
            if (rootPart != null)
            {
                // Reads PN_GASLIFT_SENS_ID. The other two sensitivity queries differ only in the
                // column they read and the handler they subscribe.
                keyValueGasl = rootPart.Get(PN_GASLIFT_SENS_ID);
            }

            if (keyValueGasl != DBNull.Value)
            {
                // Build the query + deferred loader for GasliftSensitivity
                ISelectQuery selectQuery = null;
                // Uses the shared sensitivity query, which selects only the durable id column.
                selectQuery = GetSpecialSensObjectSelectQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                // Query the entity and return the implementation instance.
                if (implOfSpecialSensObject == null)
                {
                    implOfSpecialSensObject = QueryEntity<IImplSpecialSensObject>((ISimpleTableReference) selectQuery.TableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyValueGasl, QueryDataTypes.INTEGER, CN_DURABLE_ID)));
                }
            }
            SubscribeToObjectDeleted(implOfSpecialSensObject, this, ODOImpl_GasliftSensitivityDeleted);

            return implOfSpecialSensObject;
        }

        /// <summary>
        /// Queries the InflowFluidSensitivity associated member.
        /// </summary>
        /// <returns>The InflowFluidSensitivity, or null.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private IImplSpecialSensObject QueryInflowFluidSensitivity()
        {
            // Relationship is not here (i.e. implemented by parts).

            IImplSpecialSensObject implOfSpecialSensObject = null;

            object keyValueInfl = DBNull.Value;

            // Get the parts that exposes this instance's key.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.IfIDNotZero);
            if (rootPart != null)
            {
                // Reads PN_INFLOW_SENS_ID, the column that the InflowFluidSensitivity setter
                // writes.
                keyValueInfl = rootPart.Get(PN_INFLOW_SENS_ID);
            }

            if (keyValueInfl != DBNull.Value)
            {
                // Build the query + deferred loader for InflowFluidSensitivity
                ISelectQuery selectQuery = null;
                selectQuery = GetSpecialSensObjectSelectQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                // Query the entity and return the implementation instance.
                if (implOfSpecialSensObject == null)
                {
                    implOfSpecialSensObject = QueryEntity<IImplSpecialSensObject>((ISimpleTableReference) selectQuery.TableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyValueInfl, QueryDataTypes.INTEGER, CN_DURABLE_ID)));
                }
            }
            // Subscribes ODOImpl_InflowFluidSensitivityDeleted, so a later deletion of the object
            // found here clears this cache.
            SubscribeToObjectDeleted(implOfSpecialSensObject, this, ODOImpl_InflowFluidSensitivityDeleted);

            return implOfSpecialSensObject;
        }

        /// <summary>
        /// Queries the BranchTerminator associated member.
        /// </summary>
        /// <returns>The BranchTerminator, or null.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private IImplEquipment QueryBranchTerminator()
        {
            IImplEquipment linkToBranchTerminator = null;
            DomainObjectCollection<IImplEquipment> _collLinkToBranchTerminator = null;

            // Asks for every equipment associated through PN_BRANCH_TERMINATOR_ID from the root
            // part read with IfIDNotZero; a null collection is treated like an empty one.
            _collLinkToBranchTerminator = GetAssocParents<IImplEquipment>(GetRootPart(EntityCreateOption.IfIDNotZero), PN_BRANCH_TERMINATOR_ID);

            if (_collLinkToBranchTerminator != null)
            {
                // Cardinality rule: no match leaves null, exactly one match is returned, and two
                // or more call ThrowDataStoreCardinalityError with the expected count 1 and the
                // items found.
                if (_collLinkToBranchTerminator.Count == 1)
                {
                  linkToBranchTerminator = _collLinkToBranchTerminator[0];
                }
                else if (_collLinkToBranchTerminator.Count > 1)
                {
                  ThrowDataStoreCardinalityError(PN_BRANCH_TERMINATOR_ID, 1, _collLinkToBranchTerminator);
                }
            }
            // The handler is attached to whatever was found, and that is null when the association
            // is empty.
            SubscribeToObjectDeleted(linkToBranchTerminator, this, ODOImpl_BranchTerminatorDeleted);

            return linkToBranchTerminator;
        }

        /// <summary>
        /// Queries the InflowSystemSensitivity associated member.
        /// </summary>
        /// <returns>The InflowSystemSensitivity, or null.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private IImplSpecialSensObject QueryInflowSystemSensitivity()
        {
            // Relationship is not here (i.e. implemented by parts).

            IImplSpecialSensObject implOfSpecialSensObject = null;

            object keyValueInfl = DBNull.Value;

            // Get the parts that exposes this instance's key.
            IDictionaryObjectEx rootPart = GetRootPart(EntityCreateOption.IfIDNotZero);
            if (rootPart != null)
            {
                // Reads PN_INFLOW_SYS_SENS_ID. Apart from this column and the handler below, the
                // method matches QueryInflowFluidSensitivity.
                keyValueInfl = rootPart.Get(PN_INFLOW_SYS_SENS_ID);
            }

            if (keyValueInfl != DBNull.Value)
            {
                // Build the query + deferred loader for InflowSystemSensitivity
                ISelectQuery selectQuery = null;
                selectQuery = GetSpecialSensObjectSelectQuery(this.OdtDataSource.StarfishMetaModel, StarfishQueryFactory);

                // Query the entity and return the implementation instance.
                if (implOfSpecialSensObject == null)
                {
                    implOfSpecialSensObject = QueryEntity<IImplSpecialSensObject>((ISimpleTableReference) selectQuery.TableReference, selectQuery, StarfishQueryFactory.CreateValueOperand(StarfishQueryFactory.CreateDataValue(keyValueInfl, QueryDataTypes.INTEGER, CN_DURABLE_ID)));
                }
            }
            SubscribeToObjectDeleted(implOfSpecialSensObject, this, ODOImpl_InflowSystemSensitivityDeleted);

            return implOfSpecialSensObject;
        }

        /// <summary>
        /// Queries the Producer associated member.
        /// </summary>
        /// <returns>The Producer, or null.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        private IImplEquipment QueryProducer()
        {
            IImplEquipment linkToProducer = null;
            DomainObjectCollection<IImplEquipment> _collLinkToProducer = null;

            // Producer lookup follows QueryBranchTerminator, with PN_PRODUCER_ID in place of the
            // terminator column and the same limit of one match.
            _collLinkToProducer = GetAssocParents<IImplEquipment>(GetRootPart(EntityCreateOption.IfIDNotZero), PN_PRODUCER_ID);

            if (_collLinkToProducer != null)
            {
                if (_collLinkToProducer.Count == 1)
                {
                  linkToProducer = _collLinkToProducer[0];
                }
                else if (_collLinkToProducer.Count > 1)
                {
                  ThrowDataStoreCardinalityError(PN_PRODUCER_ID, 1, _collLinkToProducer);
                }
            }
            SubscribeToObjectDeleted(linkToProducer, this, ODOImpl_ProducerDeleted);

            return linkToProducer;
        }

        /// <summary>
        /// Builds, or returns the already built, select query for a calculation variable by its durable id.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The select query.</returns>
        private static ISelectQuery GetCalcVariableSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            // Reuse needs both a built query and the same model instance as _queryModel.
            // GetSpecialSensObjectSelectQuery also overwrites _queryModel, so this comparison
            // reflects whichever builder ran last.
            if (_calcVariableSelectQuery != null && model == _queryModel)
            {
                return _calcVariableSelectQuery;
            }
            // Gets the calculation variable entity from the model and aliases its table as
            // TA_CALCULATION_VARIABLE for the attribute and predicate operands below.
            IEntityDefinition entity = model.GetEntity(EN_CALCULATION_VARIABLE);
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, TA_CALCULATION_VARIABLE);
            // Selects two attributes, AN_CALCULATION_VARIABLE_COLUMN and the durable id, with both
            // leading flags set to false.
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute(AN_CALCULATION_VARIABLE_COLUMN), tableReference),
                queryFactory.CreateAttributeOperand(entity.GetAttribute(PN_DURABLE_ID), tableReference));
            // The predicate compares the durable id with parameter operand 0, typed INTEGER under
            // CN_DURABLE_ID, which is the slot that QueryCalcVariable fills with the key value. No
            // ordering is given.
            _calcVariableSelectQuery = queryFactory.CreateSelectQuery(
                attributes,
                tableReference,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(PN_DURABLE_ID), tableReference),
                    PredicateOperator.EQUAL_TO,
                    queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, CN_DURABLE_ID, 0)),
                (IOrderSpecification[]) null);
            // Records the model this query was built for, so the next call with the same model
            // returns the query unchanged.
            _queryModel = model;
            return _calcVariableSelectQuery;
        }

        /// <summary>
        /// Builds, or returns the already built, select query for a sensitivity object by its durable id.
        /// </summary>
        /// <param name="model">The meta model.</param>
        /// <param name="queryFactory">The query factory.</param>
        /// <returns>The select query.</returns>
        private static ISelectQuery GetSpecialSensObjectSelectQuery(IModel model, IStructuredQueryFactory queryFactory)
        {
            if (_specialSensObjectSelectQuery != null && model == _queryModel)
            {
                return _specialSensObjectSelectQuery;
            }
            IEntityDefinition entity = model.GetEntity(EN_SPECIAL_SENS_OBJECT);
            ISimpleTableReference tableReference = queryFactory.CreateSimpleTableReference(entity, TA_SPECIAL_SENS_OBJECT);
            // Unlike the calculation variable query, this one selects only the durable id
            // attribute.
            IAttributeExpression attributes = queryFactory.CreateAttributeExpression(false, false,
                queryFactory.CreateAttributeOperand(entity.GetAttribute(PN_DURABLE_ID), tableReference));
            // Uses the same durable-id equality on parameter 0 as the calculation variable query,
            // against the TA_SPECIAL_SENS_OBJECT table reference.
            _specialSensObjectSelectQuery = queryFactory.CreateSelectQuery(
                attributes,
                tableReference,
                queryFactory.CreateBinaryPredicate(
                    queryFactory.CreateAttributeOperand(entity.GetAttribute(PN_DURABLE_ID), tableReference),
                    PredicateOperator.EQUAL_TO,
                    queryFactory.CreateParameterOperand(0, QueryDataTypes.INTEGER, CN_DURABLE_ID, 0)),
                (IOrderSpecification[]) null);
            // Overwrites the model field that GetCalcVariableSelectQuery also reads.
            _queryModel = model;
            return _specialSensObjectSelectQuery;
        }
        
        /// <summary>
        /// Uncaches the cached calculation variable.
        /// </summary>  
        /// <param name="deleted">True when called because the referenced object was deleted.</param>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        internal void UncacheCalcVariable(bool deleted)
        {
          // Only the cache is cleared. The deleted flag does not change what happens, and the
          // stored key column is kept.
          _calcVariable.Uncache();
        }
        
        /// <summary>
        /// Uncaches the cached gas lift sensitivity.
        /// </summary>  
        /// <param name="deleted">True when called because the referenced object was deleted.</param>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        internal void UncacheGasliftSensitivity(bool deleted)
        {
          _gasliftsensitivity.Uncache();
        }
        
        /// <summary>
        /// Uncaches the cached inflow fluid sensitivity.
        /// </summary>  
        /// <param name="deleted">True when called because the referenced object was deleted.</param>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        internal void UncacheInflowFluidSensitivity(bool deleted)
        {
          _inflowfluidsensitivity.Uncache();
        }
        
        /// <summary>
        /// Uncaches the cached branch terminator.
        /// </summary>  
        /// <param name="deleted">True when called because the referenced object was deleted.</param>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        internal void UncacheBranchTerminator(bool deleted)
        {
          _branchTerminator.Uncache();
        }
        
        /// <summary>
        /// Uncaches the cached inflow system sensitivity.
        /// </summary>  
        /// <param name="deleted">True when called because the referenced object was deleted.</param>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        internal void UncacheInflowSystemSensitivity(bool deleted)
        {
          _inflowsystemsensitivity.Uncache();
        }
        
        /// <summary>
        /// Uncaches the cached producer.
        /// </summary>  
        /// <param name="deleted">True when called because the referenced object was deleted.</param>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        internal void UncacheProducer(bool deleted)
        {
          _producer.Uncache();
        }

        /// <summary>
        /// Virtual call for uncaching references of this type.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        protected override void OnUncache()
        {
            // Base references are cleared first, then the six references of this class, each with
            // deleted set to false.
            base.OnUncache();
            UncacheProducer(false);
            UncacheBranchTerminator(false);
            UncacheCalcVariable(false);
            UncacheInflowFluidSensitivity(false);
            UncacheInflowSystemSensitivity(false);
            UncacheGasliftSensitivity(false);
        }

        /// <summary>
        /// Virtual call for setting a part by name.
        /// </summary>
        /// <param name="partName">The name of the part.</param>
        /// <param name="part">The part itself.</param>
        [SuppressMessage("gendarme", "UseCollectionIsEmptyProperty")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = Attributes.Justifications.UsedInGeneratedCode)]
        protected override bool SetPartByName(string partName, IDictionaryObjectEx part)
        {
            // No part name is handled here; the column map holds only the single string.Empty
            // entry.
            return false;
        }
        #endregion
        
        #region (Class SingleBranchOperationSeabedImpl) Version handler methods

        /// <summary>
        /// This is used by the version management system to create a copy of the
        /// current instance into a different data source.
        /// </summary>
        /// <param name="implVersion">This is the implementation copy to the target destination data source.</param>
        /// <param name="visitor">An instance that has the visit-able methods.</param>
        /// <param name="cloningContext">the cloning context</param>
        /// <param name = "destinationDataSource">the destination data source where the cloned node should be created</param>
        public override IVersionableImpl ExecuteOnDomainObjectFields(
            DomainObjectImplVisitorBase visitor,
            IVersionableImpl implVersion,
            object cloningContext,
            INuDataSource destinationDataSource)
        {
            // A direct cast: a null implVersion yields null and the method returns at once, while
            // an object of another type throws InvalidCastException before the null check is
            // reached.
            var implVersionSingleBranchOperation = (SingleBranchOperationSeabedImpl)implVersion;
            if (implVersionSingleBranchOperation == null)
            {
                return null;
            }
            // Each reference below asks implVersion for its cloning rule by key and acts on three
            // techniques. CascadeExistingObject copies the target through visitor.Execute and
            // assigns the copy, ConvertObjectToCloningId lets visitor.Resolve assign it through a
            // callback, and SetToNull clears it. Any other technique leaves the new version's
            // reference as it is. Assignments go through the property setters, so key columns and
            // delete subscriptions are written there.
            ChasingTechnique ct;
            
            if (Producer != null)
            {
                // Producer and BranchTerminator use their column names as rule keys.
                ct = implVersion.GetCloningRule(PN_PRODUCER_ID, cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyProducer = (EquipmentSeabedImpl)Producer;                    
                    implVersionSingleBranchOperation.Producer = (IImplEquipment) visitor.Execute(deepcopyProducer, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyProducerId = (EquipmentSeabedImpl)Producer;
                     // The reference is set only when visitor.Resolve invokes the callback with
                     // the resolved object, and not by this line itself.
                     visitor.Resolve(deepcopyProducerId, destinationDataSource, (obj => implVersionSingleBranchOperation.Producer = (EquipmentSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.Producer = null;
                }
            }
            if (BranchTerminator != null)
            {
                ct = implVersion.GetCloningRule(PN_BRANCH_TERMINATOR_ID, cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyBranchTerminator = (EquipmentSeabedImpl)BranchTerminator;                    
                    implVersionSingleBranchOperation.BranchTerminator = (IImplEquipment) visitor.Execute(deepcopyBranchTerminator, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyBranchTerminatorId = (EquipmentSeabedImpl)BranchTerminator;
                     visitor.Resolve(deepcopyBranchTerminatorId, destinationDataSource, (obj => implVersionSingleBranchOperation.BranchTerminator = (EquipmentSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.BranchTerminator = null;
                }
            }
            if (CalcVariable != null)
            {
                // The rule key is the same literal that PN_CALCULATION_VAR_ID maps to in
                // GetPartToAttributePropertyPairsMap; the three sensitivity references below
                // follow the same pairing with their own columns.
                ct = implVersion.GetCloningRule("1AB6F1E5-86D2-43FB-B8F1-0F366EB7EBB8", cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyCalcVariable = (CalculationVariableSeabedImpl)CalcVariable;                    
                    implVersionSingleBranchOperation.CalcVariable = (IImplCalculationVariable) visitor.Execute(deepcopyCalcVariable, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyCalcVariableId = (CalculationVariableSeabedImpl)CalcVariable;
                     visitor.Resolve(deepcopyCalcVariableId, destinationDataSource, (obj => implVersionSingleBranchOperation.CalcVariable = (CalculationVariableSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.CalcVariable = null;
                }
            }
            if (InflowFluidSensitivity != null)
            {
                ct = implVersion.GetCloningRule("FA4DA8A2-3A09-4CF3-B89F-DF1EDE586E4D", cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyInflowFluidSensitivity = (SpecialSensObjectSeabedImpl)InflowFluidSensitivity;                    
                    implVersionSingleBranchOperation.InflowFluidSensitivity = (IImplSpecialSensObject) visitor.Execute(deepcopyInflowFluidSensitivity, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyInflowFluidSensitivityId = (SpecialSensObjectSeabedImpl)InflowFluidSensitivity;
                     visitor.Resolve(deepcopyInflowFluidSensitivityId, destinationDataSource, (obj => implVersionSingleBranchOperation.InflowFluidSensitivity = (SpecialSensObjectSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.InflowFluidSensitivity = null;
                }
            }
            if (InflowSystemSensitivity != null)
            {
                ct = implVersion.GetCloningRule("1240BAFD-6AA3-4FC4-9C36-580F31BB4EF4", cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyInflowSystemSensitivity = (SpecialSensObjectSeabedImpl)InflowSystemSensitivity;                    
                    implVersionSingleBranchOperation.InflowSystemSensitivity = (IImplSpecialSensObject) visitor.Execute(deepcopyInflowSystemSensitivity, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyInflowSystemSensitivityId = (SpecialSensObjectSeabedImpl)InflowSystemSensitivity;
                     visitor.Resolve(deepcopyInflowSystemSensitivityId, destinationDataSource, (obj => implVersionSingleBranchOperation.InflowSystemSensitivity = (SpecialSensObjectSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.InflowSystemSensitivity = null;
                }
            }
            if (GasliftSensitivity != null)
            {
                ct = implVersion.GetCloningRule("36DF3C23-9D49-4B23-97CF-2BA685007C61", cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyGasliftSensitivity = (SpecialSensObjectSeabedImpl)GasliftSensitivity;                    
                    implVersionSingleBranchOperation.GasliftSensitivity = (IImplSpecialSensObject) visitor.Execute(deepcopyGasliftSensitivity, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyGasliftSensitivityId = (SpecialSensObjectSeabedImpl)GasliftSensitivity;
                     visitor.Resolve(deepcopyGasliftSensitivityId, destinationDataSource, (obj => implVersionSingleBranchOperation.GasliftSensitivity = (SpecialSensObjectSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.GasliftSensitivity = null;
                }
            }
            if (Model != null)
            {
                // Model uses PROP_MODEL as its key, Context uses the column name PN_PARENT_ID
                // instead of PROP_PARENT, and Study uses PROP_STUDY.
                ct = implVersion.GetCloningRule(PROP_MODEL, cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyModel = (ModelSeabedImpl)Model;                    
                    implVersionSingleBranchOperation.Model = (IImplModel) visitor.Execute(deepcopyModel, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyModelId = (ModelSeabedImpl)Model;
                     visitor.Resolve(deepcopyModelId, destinationDataSource, (obj => implVersionSingleBranchOperation.Model = (ModelSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.Model = null;
                }
            }
            if (Context != null)
            {
                ct = implVersion.GetCloningRule(PN_PARENT_ID, cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyContext = (ModelItemSeabedImpl)Context;                    
                    implVersionSingleBranchOperation.Context = (IImplModelItem) visitor.Execute(deepcopyContext, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyContextId = (ModelItemSeabedImpl)Context;
                     visitor.Resolve(deepcopyContextId, destinationDataSource, (obj => implVersionSingleBranchOperation.Context = (ModelItemSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.Context = null;
                }
            }
            if (Study != null)
            {
                ct = implVersion.GetCloningRule(PROP_STUDY, cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyStudy = (StudySeabedImpl)Study;                    
                    implVersionSingleBranchOperation.Study = (IImplStudy) visitor.Execute(deepcopyStudy, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyStudyId = (StudySeabedImpl)Study;
                     visitor.Resolve(deepcopyStudyId, destinationDataSource, (obj => implVersionSingleBranchOperation.Study = (StudySeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.Study = null;
                }
            }
            if (Options != null)
            {
                // Options uses the literal that PN_OPTIONS_ID maps to in the column map.
                ct = implVersion.GetCloningRule("824A39DB-4C31-4EC2-99F3-7DD7BD620428", cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    var deepcopyOptions = (OptionCollectionSeabedImpl)Options;                    
                    implVersionSingleBranchOperation.Options = (IImplOptionCollection) visitor.Execute(deepcopyOptions, destinationDataSource);
                }
                if (ct == ChasingTechnique.ConvertObjectToCloningId)
                {
                    var deepcopyOptionsId = (OptionCollectionSeabedImpl)Options;
                     visitor.Resolve(deepcopyOptionsId, destinationDataSource, (obj => implVersionSingleBranchOperation.Options = (OptionCollectionSeabedImpl)obj));
                }
                if (ct == ChasingTechnique.SetToNull)
                {
                    implVersionSingleBranchOperation.Options = null;
                }
            }
            if (BoundaryConditions != null)
            {
                // The three collections handle only CascadeExistingObject; any other technique
                // does nothing for them.
                ct = implVersion.GetCloningRule("E3E47B70-ADD7-42E3-A6EB-ED07E4DE6F5E", cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    // Ordering by Id gives a repeatable visiting order. Each element is passed to
                    // visitor.Execute, and the object that comes back is not assigned here.
                    var deepcopyBoundaryConditions = BoundaryConditions.OrderBy(x => x.Id);
                    foreach (var element in deepcopyBoundaryConditions)
                    {
                        var deepCopyobject = (BoundaryPairSeabedImpl)element;                        
                        visitor.Execute(deepCopyobject, destinationDataSource);
                   
                    }
                }
            }
            if (RateConstraints != null)
            {
                ct = implVersion.GetCloningRule("EE5ECB25-EAD1-4FEF-BA66-77EDFB2AC840", cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    // Rate constraints follow the same Id-ordered cascade as the boundary
                    // conditions.
                    var deepcopyRateConstraints = RateConstraints.OrderBy(x => x.Id);
                    foreach (var element in deepcopyRateConstraints)
                    {
                        var deepCopyobject = (RateConstraintItemSeabedImpl)element;                        
                        visitor.Execute(deepCopyobject, destinationDataSource);
                   
                    }
                }
            }
            if (SensitivityList != null)
            {
                ct = implVersion.GetCloningRule("4CF87E3A-C8C4-40F4-8623-20A755FF8804", cloningContext);
    
                if (ct == ChasingTechnique.CascadeExistingObject)
                {
                    // Sensitivity variables are visited in Id order in the same way, with only
                    // CascadeExistingObject acted on.
                    var deepcopySensitivityList = SensitivityList.OrderBy(x => x.Id);
                    foreach (var element in deepcopySensitivityList)
                    {
                        var deepCopyobject = (SensitivityVariableSeabedImpl)element;                        
                        visitor.Execute(deepCopyobject, destinationDataSource);
                   
                    }
                }
            }
            
            
            // Returns the target that was passed in, now with its references handled.
            return implVersionSingleBranchOperation;
        }


        /// <summary>
        /// Make a new version from this object.
        /// </summary>
        /// <param name="visitor">An object that visits stuff.</param>
        /// <param name="versionInfo">The new version label.</param>
        /// <param name="destinationDataSource">The new version data source.</param>
        /// <returns>The new version, created in the destination data source.</returns>
        [ExcludeFromCodeCoverage]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "In generated code")]
        public override IVersionableImpl MakeNewVersion(
            DomainObjectImplVisitorBase visitor,
            string versionInfo,
            INuDataSource destinationDataSource)
        {
            SingleBranchOperationSeabedImpl newObject = null;
            // Creates the new object through this object's facade accessor in the destination data
            // source, with an empty initial value array, and then turns it back into its
            // implementation.
            var newObj = ((SingleBranchOperationAccessor) Accessor.Host.Admin.GetFacadeAccessor(this)).Create(
                destinationDataSource, new object[] { }, true);
            newObject = (SingleBranchOperationSeabedImpl) Accessor.Host.Admin.ToImpl<IImplSingleBranchOperation>(newObj);
            // Scalar columns are copied only when this object has a root part; otherwise the new
            // object is returned without them. References are not copied here.
            if (GetRootPart(EntityCreateOption.IfIDNotZero) != null)
            {
                var rootPart = newObject.GetRootPart(EntityCreateOption.IfNull);
                {
                    // PN_REVNO takes the new version label. The thirteen columns below are copied
                    // value for value from this object's root part, which is fetched again for
                    // each column.
                    rootPart.Set(PN_REVNO, versionInfo);
                    rootPart.Set(PN_CALCULATIONVARIABLETYPE,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_CALCULATIONVARIABLETYPE));
                    rootPart.Set(PN_API_308_PRESS,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_API_308_PRESS));
                    rootPart.Set(PN_API_308_TEMPA,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_API_308_TEMPA));
                    rootPart.Set(PN_API_308_TEMPB,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_API_308_TEMPB));
                    rootPart.Set(PN_API_308_FLUIDDENS,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_API_308_FLUIDDENS));
                    rootPart.Set(PN_DP_DDP_NODE_NO,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_DP_DDP_NODE_NO));
                    rootPart.Set(PN_DP_CSM_ID,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_DP_CSM_ID));
                    rootPart.Set(PN_DP_PLATFORM_CATEGORY,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_DP_PLATFORM_CATEGORY));
                    rootPart.Set(PN_DP_COLOR,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_DP_COLOR));
                    rootPart.Set(PN_DP_X,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_DP_X));
                    rootPart.Set(PN_DP_Y,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_DP_Y));
                    rootPart.Set(PN_DP_SYMBOL,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_DP_SYMBOL));
                    rootPart.Set(PN_DP_TARGET,
                        GetRootPart(EntityCreateOption.IfIDNotZero).Get(PN_DP_TARGET));
                }
            }
            // The new object is returned whether or not any columns were copied.
            return newObject;
        }

        #endregion

        #endregion
    }
}
