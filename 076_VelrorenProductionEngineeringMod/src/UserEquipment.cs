/*
 * Defines two domain facades, UserEquipment and UserProfile, that hold no data themselves: each
 * casts its Implementation to a specific impl interface and forwards every property to it. Every
 * setter calls Util.WriteAccess before writing to the impl, and fluid associations are converted
 * between facade and impl objects through FacadeAccessor.Host.Admin. UserEquipment also keeps a
 * lazily filled parameter dictionary read from its BlobData stream, which the Parameters setter
 * serializes back into the stream with BinaryFormatter. Both classes register lambdas keyed by
 * attribute names for generic get and set access, and both route equality through
 * OperatorEqualEqualHelper while hashing on DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain {
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.IO;
using System.Linq.Expressions;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.Infrastructure;

using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;

using Microsoft.Win32;


[Serializable]
[ExcludeFromCodeCoverage]
[global::System.ComponentModel.Description("")]
public partial class UserEquipment : Equipment, IFluidSource, Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, IUserEquipment
{
    /// <summary>
    /// The getter fills the paras cache from BlobData on first read and then returns the same
    /// dictionary on later reads. The setter replaces the cache and writes the serialized
    /// dictionary into BlobData.
    /// </summary>
    public System.Collections.Generic.Dictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Plugins.Parameter> Parameters
    {
        get
        {
            // The ??= pattern calls Parameter.GetParameters only while paras is null, so the blob
            // is parsed at most once until paras is assigned again.
            return paras ?? (paras = Velroren.Production.Engineering.Model.Infrastructure.Plugins.Parameter.GetParameters(BlobData));
        }
        set
        {
            // A non-writable blob makes the setter return silently, so neither the cache nor the
            // stored bytes change and the caller gets no error.
            if (!BlobData.CanWrite)
            {
                return;
            }
            // The entries are copied into a new dictionary, so later changes to the caller's
            // dictionary do not reach the cache. A null value throws here, after the CanWrite
            // check.
            paras = new System.Collections.Generic.Dictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Plugins.Parameter>(value);
            // The dictionary is serialized into a memory buffer first, so the whole byte array
            // goes to BlobData in one Write call.
            using (System.IO.MemoryStream memory = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binFormatter.Serialize(memory, paras);
                byte[] buffer = memory.ToArray();
                BlobData.Write(buffer, 0, buffer.Length);
                // The blob stream is closed right after the write, which ends this write on that
                // stream.
                BlobData.Close();
            }
        }
    }

    /// <summary>
    ///Whether user equipment is artificial lift or not
    /// </summary>
    public bool IsArtificialLift
    {
        // Only the ArtificialLift value counts; every other UserEquipmentType yields false.
        get
        {
            return this.UserEquipmentType == UserEquipmentType.ArtificialLift;
        }
    }

    /// <summary>
    /// This is a two-way choice: artificial lift equipment gets the artificial lift label, and
    /// every other type is labelled as downhole equipment.
    /// </summary>
    public string EquipmentType
    {
        get
        {
            return IsArtificialLift ? CoreResourceStrings.Validation_ArtificialLiftEquipment : CoreResourceStrings.Validation_DownholeEquipment;
        }
    }

    /// <summary>
    /// Only active equipment attached to a WellString takes part in validation. Inactive or
    /// unattached items are skipped.
    /// </summary>
    public override bool IsValidationContextItem()
    {
        return this.IsActive && this.WellString != null;
    }

    internal override string GetValidationPath()
    {
        // The path is the user-equipment prefix, followed by the colon string and the name when a
        // name exists. For example, the name "ESP1" gives prefix + colon + "ESP1", and a null or
        // empty name gives the prefix alone.
        return CoreResourceStrings.Validation_UserEquipment + (string.IsNullOrEmpty(this.Name) ? string.Empty : CoreResourceStrings.Validation_Colon + this.Name);
    }

    /// <summary>
    /// The stored association is chosen by the model's fluid mode. In PVT mode the model's
    /// CurrentPVTFluid is returned instead of anything stored on this equipment.
    /// </summary>
    public Fluid GetAssociatedFluid(Model model)
    {
        if (model != null)
        {
            if (model.FluidType == FluidMode.fluidBlackOil)
            {
                return this.AssociatedBlackOilFluid;
            }
            else if (model.FluidType == FluidMode.fluidCompositional)
            {
                return this.AssociatedCompositionalFluid;
            }
            else if (model.FluidType == FluidMode.fluidPVT)
            {
                return model.CurrentPVTFluid;
            }
            else if (model.FluidType == FluidMode.fluidMFL)
            {
                return this.AssociatedMFLFluid;
            }
        }
        // A null model, or a fluid mode not matched above, yields null.
        return null;
    }

    /// <summary>
    /// Stores the fluid in the association slot that matches the model's current fluid mode, inside
    /// a transaction.
    /// </summary>
    public void SetAssociatedFluid(Model model, Fluid fluid)
    {
        // Template fluids are rejected before any transaction starts. A null fluid passes this
        // check and clears the slot for the current mode.
        if (fluid != null)
            if (fluid.IsBuiltinTemplate || fluid.IsTemplate)
                throw new NotSupportedException(Lang.ClientModel_ImplUserEquipment_1);
        // With a null model nothing is written and no exception is thrown.
        if (model != null)
        {
            using (INuTransaction txn = NuDataManager.NewTransaction())
            {
                // The equipment is locked in the transaction before any association changes.
                txn.Lock(this);
                // The `as` casts mean a fluid of the wrong kind for the mode, such as a
                // compositional fluid in black-oil mode, clears that slot instead of throwing. In
                // PVT mode no slot is assigned, but the transaction is still committed.
                if (model.FluidType == FluidMode.fluidBlackOil)
                    AssociatedBlackOilFluid = fluid as BlackOilFluid;
                else if (model.FluidType == FluidMode.fluidCompositional)
                    AssociatedCompositionalFluid = fluid as CompositionalFluid;
                else if (model.FluidType == FluidMode.fluidMFL) 
                    AssociatedMFLFluid = fluid as MFLFluid;
                // Commit is reached only if none of the assignments above throws.
                txn.Commit();
            }
        }
    }

    #region Private Members

    /// <summary>
    /// Cache for the Parameters property. It is null until the first get or set.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, Velroren.Production.Engineering.Model.Infrastructure.Plugins.Parameter> paras;

    /// <summary>
    /// Fluid collection field, reset to null by OnUncache.
    /// </summary>
    private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<Fluid> m_fluids;

    #endregion

    internal UserEquipment(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
        : base(accessor, domainObjectImpl)
    {
    }

    /// <summary>
    /// This constructor passes a null facade accessor to the base.
    /// </summary>
    internal UserEquipment(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl)
        : base(null, domainObjectImpl)
    {
    }

    /// <summary>
    /// The cast throws InvalidCastException if the underlying implementation is not an
    /// IImplUserEquipment.
    /// </summary>
    private IImplUserEquipment Impl
    {
        get
        {
            return (IImplUserEquipment)Implementation;
        }
    }

    /// <summary>
    /// Hides the base static property, so code that asks this type directly gets the user-equipment
    /// impl interface.
    /// </summary>
    public static new Type InterfaceType
    {
        get
        {
            return typeof(IImplUserEquipment);
        }
    }

#pragma warning disable 108, 114

    #region Associations

    #region AssociatedFluid

    /// <summary>
    /// Gets and sets AssociatedBlackOilFluid.
    /// </summary>
    [global::System.ComponentModel.Description("")]
    public global::Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid AssociatedBlackOilFluid
    {
        get
        {
            // The impl-side association is wrapped as a BlackOilFluid facade on each read.
            return FacadeAccessor.Host.Admin.ToFacade<BlackOilFluid>(Impl.AssociatedBlackOilFluid);
        }

        set
        {
            // Write access is checked before the impl is touched, so a refused write leaves the
            // association unchanged.
            Util.WriteAccess((IDomainObject)this);
            // The facade is turned back into its impl. The result must be an IImplBlackOilFluid or
            // the cast throws.
            Impl.AssociatedBlackOilFluid = (IImplBlackOilFluid)(FacadeAccessor.Host.Admin.ToImpl(value));
        }
    }

    /// <summary>
    /// Gets and sets AssociatedCompositionalFluid.
    /// </summary>
    [global::System.ComponentModel.Description("")]
    public global::Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluid AssociatedCompositionalFluid
    {
        get
        {
            // Same facade wrapping as the black-oil association, for the compositional slot.
            return FacadeAccessor.Host.Admin.ToFacade<CompositionalFluid>(Impl.AssociatedCompositionalFluid);
        }

        set
        {
            Util.WriteAccess((IDomainObject)this);
            // The ToImpl result must implement IImplCompositionalFluid or the cast throws.
            Impl.AssociatedCompositionalFluid = (IImplCompositionalFluid)(FacadeAccessor.Host.Admin.ToImpl(value));
        }
    }
   
    /// <summary>
    /// Gets and sets AssociatedMFLFluid.
    /// </summary>
    [global::System.ComponentModel.Description("")]
    public global::Velroren.Production.Engineering.Model.StandardDomain.MFLFluid AssociatedMFLFluid
    {
        get
        {
            // Same facade wrapping, for the MFL slot.
            return FacadeAccessor.Host.Admin.ToFacade<MFLFluid>(Impl.AssociatedMFLFluid);
        }

        set
        {
            Util.WriteAccess((IDomainObject)this);
            // The ToImpl result must implement IImplMFLFluid or the cast throws.
            Impl.AssociatedMFLFluid = (IImplMFLFluid)(FacadeAccessor.Host.Admin.ToImpl(value));
        }
    }

    #endregion

    #endregion

    #region Properties

    /// <summary>
    /// Gets BlobData.
    /// </summary>
    [global::System.ComponentModel.Description("")]
    public global::System.IO.Stream BlobData
    {
        get
        {
            // Returns whatever stream the impl exposes. Parameters both reads from and writes to
            // this stream.
            return Impl.BlobData;
        }
    }
    
    #endregion

    #region Use for dummy object

    public virtual new global::Velroren.Production.Engineering.Model.StandardDomain.UserEquipment NullObject
    {
        get
        {
            // The facade for a null impl serves as this type's dummy instance.
            return FacadeAccessor.Host.Admin.ToFacade<UserEquipment>(null);
        }
    }

    #endregion Use for dummy object

#pragma warning restore 108, 114

    #region Attributes

    /// <summary>
    /// Gets and sets UserEquipmentEntryPoint.
    /// </summary>
    [global::System.ComponentModel.Description("UserEquipment")]
    public global::System.String UserEquipmentEntryPoint
    {
        get
        {
            return Impl.UserEquipmentEntryPoint;
        }

        set
        {
            Util.WriteAccess((IDomainObject)this);
            // Write access is checked first, then the text is stored on the impl unchanged.
            Impl.UserEquipmentEntryPoint = value;
        }
    }

    /// <summary>
    /// Gets and sets UserEquipmentSource.
    /// </summary>
    [global::System.ComponentModel.Description("UserEquipment Source")]
    public global::System.String UserEquipmentSource
    {
        get
        {
            return Impl.UserEquipmentSource;
        }

        set
        {
            Util.WriteAccess((IDomainObject)this);
            // Same write-access rule as the entry point, for the source text.
            Impl.UserEquipmentSource = value;
        }
    }

    /// <summary>
    /// Gets and sets UserEquipmentType.
    /// </summary>
    [global::System.ComponentModel.Description("")]
    public global::Velroren.Production.Engineering.Model.StandardDomain.UserEquipmentType UserEquipmentType
    {
        get
        {
            return Impl.UserEquipmentType;
        }

        set
        {
            Util.WriteAccess((IDomainObject)this);
            // Changing this value also changes IsArtificialLift and EquipmentType, which both
            // derive from it.
            Impl.UserEquipmentType = value;
        }
    }

    #endregion

    #region Access with identifier

    /// <summary>
    /// Gets the value of the attribute or element.
    /// </summary>
    /// <param name="dict">The dictionary.</param>
    protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
    {
        // Dictionary.Add throws on a key that already exists, so each attribute name must be
        // unique in the table when this runs.
        dict.Add(_AttributeTexts.UserEquipmentType, me => (me as UserEquipment).UserEquipmentType);
        dict.Add(_AttributeTexts.UserEquipmentSource, me => (me as UserEquipment).UserEquipmentSource);
        dict.Add(_AttributeTexts.UserEquipmentEntryPoint, me => (me as UserEquipment).UserEquipmentEntryPoint);
        // BlobData and Fluids get only getters. The setter table gives them no entries, so they
        // are read-only through this generic access.
        dict.Add(_AttributeTexts.BlobData, me => (me as UserEquipment).BlobData);
        dict.Add(_AttributeTexts.AssociatedBlackOilFluid, me => (me as UserEquipment).AssociatedBlackOilFluid);
        dict.Add(_AttributeTexts.AssociatedCompositionalFluid, me => (me as UserEquipment).AssociatedCompositionalFluid);
        dict.Add(_AttributeTexts.AssociatedMFLFluid, me => (me as UserEquipment).AssociatedMFLFluid);
        dict.Add(_AttributeTexts.Fluids, me => (me as UserEquipment).Fluids);

        // DurableId is added only if no entry exists yet, so it is never added twice.
        if (!dict.ContainsKey(_AttributeTexts.DurableId))
        {
            dict.Add(_AttributeTexts.DurableId, me => (me as OdtDomainObjectBase).DurableId);
        }

        // The base entries are registered after this class's own entries.
        base.GetAttributeValue(dict);
    }

    protected override void OnUncache()
    {
        base.OnUncache();
        
        // The cached fluid collection is dropped after the base clears its own state, so it is
        // rebuilt on next use.
        m_fluids = null;
    }

    /// <summary>
    /// Sets the value of the attribute or element.
    /// </summary>
    /// <param name="dict">The dictionary.</param>
    protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
    {
        // Indexer assignment replaces any existing entry instead of throwing. Each lambda casts
        // the boxed value, so a value of the wrong type throws InvalidCastException.
        dict[_AttributeTexts.UserEquipmentType] = (me, value) => (me as UserEquipment).UserEquipmentType = (Velroren.Production.Engineering.Model.StandardDomain.UserEquipmentType)value;
        dict[_AttributeTexts.UserEquipmentSource] = (me, value) => (me as UserEquipment).UserEquipmentSource = (System.String)value;
        dict[_AttributeTexts.UserEquipmentEntryPoint] = (me, value) => (me as UserEquipment).UserEquipmentEntryPoint = (System.String)value;
        dict[_AttributeTexts.AssociatedBlackOilFluid] = (me, value) => (me as UserEquipment).AssociatedBlackOilFluid = (Velroren.Production.Engineering.Model.StandardDomain.BlackOilFluid)value;
        dict[_AttributeTexts.AssociatedCompositionalFluid] = (me, value) => (me as UserEquipment).AssociatedCompositionalFluid = (Velroren.Production.Engineering.Model.StandardDomain.CompositionalFluid)value;
        dict[_AttributeTexts.AssociatedMFLFluid] = (me, value) => (me as UserEquipment).AssociatedMFLFluid = (Velroren.Production.Engineering.Model.StandardDomain.MFLFluid)value;

        // The base setters run after these entries are in place, so entries the base also assigns
        // by indexer end up with the base's lambdas.
        base.SetAttributeValue(dict);
    }

    #endregion

    #region Equals operator

    /// <summary>
    /// A non-null object of another type is unequal. A null argument falls through to the ==
    /// operator with a null right-hand side.
    /// </summary>
    public override bool Equals(object o)
    {
        UserEquipment obj = o as UserEquipment;
        if (o != null && obj == null)
        {
            return false;
        }
        return this == obj;
    }

    public override int GetHashCode()
    {
        // The hash comes from DurableId alone.
        return this.DurableId.GetHashCode();
    }

    public static bool operator !=(UserEquipment userEquipment1, UserEquipment userEquipment2)
    {
        // Defined as the negation of ==, so the two operators always agree.
        return !(userEquipment1 == userEquipment2);
    }

    public static bool operator ==(UserEquipment userEquipment1, UserEquipment userEquipment2)
    {
        // Both null and non-null operands are handed to the shared helper.
        return OperatorEqualEqualHelper<UserEquipment>(userEquipment1, userEquipment2);
    }

    #endregion

    #region fluids

    /// <summary>
    /// Exposes the impl's own fluid collection without conversion to facades.
    /// </summary>
    private  Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplFluid> Impl_Fluids
    {
        get
        {
            return Impl.Fluids;
        }
    }

    #endregion fluids

    #region Create args for le core

    /// <summary>
    /// Argument (holder) of UserEquipment constructor.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class UserEquipmentCreateArgs
        : ICreateArgs
    {
        /// <summary>
        /// Holds only a name for creating a UserEquipment.
        /// </summary>
        public string name { get { return m_Name; } set { m_Name = value; } }
        private string m_Name;
    }

    #endregion
}
}//ns
namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.IO;
    using System.Linq.Expressions;
    using System.Linq;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    
    using Microsoft.Win32;
    
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    
    using Velroren.Production.Engineering.Model.Infrastructure;
    
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    
    /// <summary>
    /// Facade over an IImplUserProfile that exposes a single numeric setting, using the same
    /// write-access check and attribute tables as UserEquipment.
    /// </summary>
    [Serializable]
    [ExcludeFromCodeCoverage]
    [global::System.ComponentModel.Description("")]
    public class UserProfile : ModelItem, IUserProfile {
        
        #region Override Settings
        
        /// <summary>
        /// The profile reports that it validates itself.
        /// </summary>
        public override bool CanValidateItself {
            get {
                return true;
            }
        }
        
        /// <summary>
        /// Every profile is a validation context item, with no active or owner check.
        /// </summary>
        public override bool IsValidationContextItem() {
            return true;
        }
        
        internal override string GetValidationPath() {
            // The path is the user-extensions settings prefix followed by a colon, with no item
            // name after it.
            return CoreResourceStrings.Validation_SimulationSettings_UserExtensions + CoreResourceStrings.Validation_Colon;
        }
        
        #endregion
        
        internal UserProfile(Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor accessor, Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : 
                base(accessor, domainObjectImpl) {
        }
        
        /// <summary>
        /// This constructor passes a null facade accessor to the base.
        /// </summary>
        internal UserProfile(Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl domainObjectImpl) : 
                base(null, domainObjectImpl) {
        }
        
        private IImplUserProfile Impl {
            get {
                // The cast throws if the implementation is not an IImplUserProfile.
                return ((IImplUserProfile)(this.Implementation));
            }
        }
        
        /// <summary>
        /// Hides the base static property so this type reports the profile impl interface.
        /// </summary>
        public static new Type InterfaceType {
            get {
                return typeof(IImplUserProfile);
            }
        }
        
        #region Use for dummy object
        
        public virtual new global::Velroren.Production.Engineering.Model.StandardDomain.UserProfile NullObject {
            get {
                // The facade built from a null impl serves as the dummy profile.
                return this.FacadeAccessor.Host.Admin.ToFacade<UserProfile>(null);
            }
        }
        
        #endregion Use for dummy object
        
        #region Attributes
        
        /// <summary>
        /// Gets and sets SettingsValue.
        /// </summary>
        [global::System.ComponentModel.Description("")]
        public global::System.Double SettingsValue {
            get {
                return this.Impl.SettingsValue;
            }
            set {
                // The value is written only after the write-access check passes.
                Util.WriteAccess(this);
                this.Impl.SettingsValue = value;
            }
        }
        
        #endregion
        
        #region Access with identifier
        
        /// <summary>
        /// Gets the value of the attribute or element.
        /// </summary>
        /// <param name="dict">The dictionary.</param>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
            // The profile's SettingsValue getter is registered under its attribute name.
            dict.Add(_AttributeTexts.SettingsValue, me => (me as UserProfile).SettingsValue);
            // DurableId is added only if no earlier entry exists, as in UserEquipment.
            if (!dict.ContainsKey(_AttributeTexts.DurableId)) {
                dict.Add(_AttributeTexts.DurableId, me => (me as OdtDomainObjectBase).DurableId);
            }
            // The base entries are registered after SettingsValue.
            base.GetAttributeValue(dict);
        }
        
        /// <summary>
        /// The profile holds no cached fields of its own, so it only clears base state.
        /// </summary>
        protected override void OnUncache() {
            base.OnUncache();
        }
        
        /// <summary>
        /// Sets the value of the attribute or element.
        /// </summary>
        /// <param name="dict">The dictionary.</param>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
            // Unboxing to Double needs a boxed double; a boxed int, for example, throws
            // InvalidCastException.
            dict[_AttributeTexts.SettingsValue] = (me, value) => (me as UserProfile).SettingsValue = (System.Double)value;
            base.SetAttributeValue(dict);
        }
        
        #endregion
        
        #region Equals operator
        
        /// <summary>
        /// Same rule as UserEquipment: another type is unequal, and null goes through the ==
        /// operator.
        /// </summary>
        public override bool Equals(object o) {
            UserProfile obj = o as UserProfile;
            if (((o != null) 
                        && (obj == null))) {
                return false;
            }
            return (this == obj);
        }
        
        public override int GetHashCode() {
            // The hash comes from DurableId alone.
            return this.DurableId.GetHashCode();
        }
        
        public static bool operator !=(UserProfile userProfile1, UserProfile userProfile2) {
            // The negation of ==, so the two operators never disagree.
            return !(userProfile1 == userProfile2);
        }
        
        public static bool operator ==(UserProfile userProfile1, UserProfile userProfile2) {
            // Both operands, null or not, are passed to the shared equality helper.
            return OperatorEqualEqualHelper<UserProfile>(userProfile1, userProfile2);
        }
        
        #endregion
        
        #region Create args for le core
        
        /// <summary>
        /// Argument (holder) of UserProfile constructor.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class UserProfileCreateArgs : ICreateArgs {
            
            /// <summary>
            /// Name carried in the create arguments for a UserProfile.
            /// </summary>
            public string name {
                get {
                    return m_Name;
                }
                set {
                    m_Name = value;
                }
            }
            private string m_Name;
        }
        #endregion
    }
}
