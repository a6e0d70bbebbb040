/*
 * Exposes a catalog version as a facade object whose properties all read from and write to a
 * backing implementation object, reached through a cast to IImplCatalogVersion. Each setter calls
 * Util.WriteAccess(this) before it forwards the value. The CatalogEntry property passes values
 * through the host's Admin service to turn implementations into facades and back. The base class
 * is given two tables that map attribute names to getter and setter lambdas, so callers can read
 * and write attributes by name. Equality goes through a shared helper, and hashing uses DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using System.ComponentModel;



    /// <summary>
    /// Domain Object: CatalogVersion
    /// </summary>
    [Serializable]
    [Description("")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class CatalogVersion : OdtDictionaryBase, IDomainObject, INuIdentifiable, ICatalogVersion
    {
        #region ICatalogVersion
        /// <summary>
        /// Nested Object for creating an instance of <c>CatalogVersion</c> from a web method call, and which passes a strongly typed argument instance which can then be filled out by the caller.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        public class CatalogVersionCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Backing field for the name argument; it stays null until a caller sets it.
            /// </summary>
            string m_Name;
            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }
            }
        }
        #endregion

        /// <summary>
        /// Passes a null facade accessor to the base, so members that use FacadeAccessor, such as
        /// CatalogEntry and NullObject, rely on the base supplying one some other way.
        /// </summary>
        internal CatalogVersion(IDomainObjectImpl domainObjectImpl) 
            : base(null, domainObjectImpl)
        {
        }

        internal CatalogVersion(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) 
            : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if the current implementation does not implement
        /// IImplCatalogVersion, so every property would fail for an implementation of another type.
        /// </summary>
        private IImplCatalogVersion TypedImplementation
        {
            get { return (IImplCatalogVersion)Implementation; }
        }

    
        #region Operators and Equals
        /// <summary>
        /// A non-null argument of another type returns false at once. A null argument or a
        /// CatalogVersion goes on to the overloaded == operator, so Equals and == always agree.
        /// </summary>
        public override bool Equals(object o)
        {
            var other = o as CatalogVersion;
            if (o != null && other == null)
                return false;

            return this == other;
        }

        /// <summary>
        /// Uses DurableId rather than any of the editable properties, so changing Id or
        /// VersionNumber does not move an object that is already stored in a hash set.
        /// </summary>
        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        public static bool operator !=(CatalogVersion catalogVersion1, CatalogVersion catalogVersion2)
        {
            return !(catalogVersion1 == catalogVersion2);
        }

        /// <summary>
        /// Both operands are handed to OperatorEqualEqualHelper, and != is defined as its negation,
        /// so any change to equality belongs in that helper.
        /// </summary>
        public static bool operator ==(CatalogVersion catalogVersion1, CatalogVersion catalogVersion2)
        {
            return OperatorEqualEqualHelper(catalogVersion1, catalogVersion2);
        }
        #endregion
    
    #region IDomainObject
    IFacadeAccessor IDomainObject.FacadeAccessor
    {
        get
        {
            return base.FacadeAccessor;
        }
    }

    /// <summary>
    /// The explicit interface setter lets the infrastructure replace the backing implementation,
    /// and every typed property then reads from the new object.
    /// </summary>
    IDomainObjectImpl IDomainObject.Implementation
    {
        get
        {
            return base.Implementation;
        }

        set
        {
            base.Implementation = value;
        }
    }
    #endregion
    #region Specialized Properties
    #endregion
    #region Single-Valued Properties

    /// <summary>
    /// Gets .
    /// BlobData is <c>IStream</c>
    /// </summary>
    [Description("")]
    public System.IO.Stream BlobData
    {
        // Read-only here: there is no setter, and SetAttributeValue registers no BlobData entry,
        // so the stream can only be read by name.
        get { return TypedImplementation.BlobData; }
        
    }


    /// <summary>
    /// Gets or sets .
    /// CatalogEntry is <c>GlobalCatalog</c>
    /// </summary>
    [Description("")]
    public GlobalCatalog CatalogEntry
    {
        // The getter wraps the stored implementation in a GlobalCatalog facade. The setter unwraps
        // the given facade with ToImpl and casts the result to IImplGlobalCatalog, which throws if
        // ToImpl returns another type.
        get { return FacadeAccessor.Host.Admin.ToFacade<GlobalCatalog>(TypedImplementation.CatalogEntry); }
        set
        {
            // The write-access call comes first, so if it throws, the implementation is left
            // unchanged.
            Util.WriteAccess(this); 
            TypedImplementation.CatalogEntry = (IImplGlobalCatalog)FacadeAccessor.Host.Admin.ToImpl(value);
        }
    }


    /// <summary>
    /// Gets or sets .
    /// Comments is <c>String</c>
    /// </summary>
    [Description("")]
    public string Comments
    {
        get { return TypedImplementation.Comments; }
        set 
        { 
            Util.WriteAccess(this); 
            TypedImplementation.Comments = value;
        }
    }


    /// <summary>
    /// Gets or sets Unique identifier for this entity.
    /// Id is <c>Int</c>
    /// </summary>
    [UnitMeasurement("No_Unit")]
    [Description("Unique identifier for this entity.")]
    public int Id
    {
        get { return TypedImplementation.Id; }
        set 
        { 
            Util.WriteAccess(this); 
            TypedImplementation.Id = value;
        }
    }

    /// <summary>
    /// Gets or sets Date the entity was created in the repository
    /// InsertDate is <c>DateTime</c>
    /// </summary>
    [UnitMeasurement("NA")]
    [Description("Date the entity was created in the repository")]
    public System.DateTime InsertDate
    {
        get { return TypedImplementation.InsertDate; }
        set 
        { 
            Util.WriteAccess(this); 
            TypedImplementation.InsertDate = value;
        }
    }

    /// <summary>
    /// Gets or sets The name of the user responsible for the creation of this entity in the repository.
    /// InsertUser is <c>String</c>
    /// </summary>
    [UnitMeasurement("NA")]
    [Description("The name of the user responsible for the creation of this entity in the repository.")]
    public string InsertUser
    {
        get { return TypedImplementation.InsertUser; }
        set 
        { 
            Util.WriteAccess(this); 
            TypedImplementation.InsertUser = value;
        }
    }

    /// <summary>
    /// Asks the Admin service to make a facade from a null implementation; it is virtual, so
    /// subclasses may supply their own null object.
    /// </summary>
    public virtual CatalogVersion NullObject
    {
        get { return FacadeAccessor.Host.Admin.ToFacade<CatalogVersion>(null); }
    }

    /// <summary>
    /// Gets or sets Date of the most-recent modification to the entity.
    /// UpdateDate is <c>DateTime</c>
    /// </summary>
    [UnitMeasurement("NA")]
    [Description("Date of the most-recent modification to the entity.")]
    public System.DateTime UpdateDate
    {
        get { return TypedImplementation.UpdateDate; }
        set 
        { 
            Util.WriteAccess(this); 
            TypedImplementation.UpdateDate = value;
        }
    }

    /// <summary>
    /// Gets or sets The name of the user responsible for the last modification to this entity.
    /// UpdateUser is <c>String</c>
    /// </summary>
    [UnitMeasurement("NA")]
    [Description("The name of the user responsible for the last modification to this entity.")]
    public string UpdateUser
    {
        get { return TypedImplementation.UpdateUser; }
        set 
        { 
            Util.WriteAccess(this); 
            TypedImplementation.UpdateUser = value;
        }
    }

    /// <summary>
    /// Gets or sets .
    /// VersionNumber is <c>Int</c>
    /// </summary>
    [Description("")]
    public int VersionNumber
    {
        get { return TypedImplementation.VersionNumber; }
        set 
        { 
            Util.WriteAccess(this); 
            TypedImplementation.VersionNumber = value;
        }
    }
    #endregion
    #region Multi-Valued Properties
    #endregion

    #region OdtDictionaryBase
        /// <summary>
        /// The dictionary is filled with Add, which throws on a key that is already present, so the
        /// same dictionary must not be passed in twice. Each getter casts its argument with as, so
        /// an object of another type gives a NullReferenceException.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("Id", me => (me as CatalogVersion).Id);
            dict.Add("InsertUser", me => (me as CatalogVersion).InsertUser);
            dict.Add("InsertDate", me => (me as CatalogVersion).InsertDate);
            dict.Add("UpdateUser", me => (me as CatalogVersion).UpdateUser);
            dict.Add("UpdateDate", me => (me as CatalogVersion).UpdateDate);
            dict.Add("VersionNumber", me => (me as CatalogVersion).VersionNumber);
            dict.Add("Comments", me => (me as CatalogVersion).Comments);
            dict.Add("BlobData", me => (me as CatalogVersion).BlobData);
            dict.Add("CatalogEntry", me => (me as CatalogVersion).CatalogEntry);
            // The DurableId getter is added only if its key, which comes from StringResolver, is
            // not already present, so a base registration under that key is kept.
            if (!dict.ContainsKey(StringResolver.mf5ztghr("", 63954))) dict.Add(StringResolver.mf5ztghr("", 63954), me => (me as CatalogVersion).DurableId);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Unlike the getter table, this one uses the indexer, so entries overwrite any existing
        /// setters for these names. A boxed value of the wrong type throws InvalidCastException,
        /// and a null passed for Id, VersionNumber, InsertDate or UpdateDate throws on unboxing.
        /// For example, passing 3L for VersionNumber fails because a boxed long cannot be unboxed
        /// as int.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            dict["Id"] = (me, value) => (me as CatalogVersion).Id = (int)value;
            dict["InsertUser"] = (me, value) => (me as CatalogVersion).InsertUser = (string)value;
            dict["InsertDate"] = (me, value) => (me as CatalogVersion).InsertDate = (DateTime)value;
            dict["UpdateUser"] = (me, value) => (me as CatalogVersion).UpdateUser = (string)value;
            dict["UpdateDate"] = (me, value) => (me as CatalogVersion).UpdateDate = (DateTime)value;
            dict["VersionNumber"] = (me, value) => (me as CatalogVersion).VersionNumber = (int)value;
            dict["Comments"] = (me, value) => (me as CatalogVersion).Comments = (string)value;
            dict["CatalogEntry"] = (me, value) => (me as CatalogVersion).CatalogEntry = (GlobalCatalog)value;
        }
    #endregion
    
    /// <summary>
    /// Hides the base static member with new, so the result depends on the static type the caller
    /// uses. Through CatalogVersion it reports IImplCatalogVersion.
    /// </summary>
    public static new Type InterfaceType { get { return typeof(IImplCatalogVersion); } }}
}
