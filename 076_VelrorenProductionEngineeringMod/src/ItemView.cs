/*
 * ItemView is a facade over an implementation object that the base class holds as Implementation,
 * viewed here as IImplItemView. Each property reads from that implementation, and each setter
 * first calls Util.WriteAccess(this) and then writes through. Properties holding other domain
 * objects are translated through FacadeAccessor.Host.Admin: ToFacade wraps an implementation
 * reference on read, and ToImpl plus a cast unwraps a facade on write. The getter and setter
 * dictionaries map attribute names to lambdas that call the public properties, so access by name
 * gets the same translation and write check. Equality is delegated to OperatorEqualEqualHelper,
 * and the hash code comes from DurableId.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable()]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class ItemView : OdtDictionaryBase, IDomainObject, INuIdentifiable, IItemView
    {
        /// <summary>
        /// Creation arguments holding only a name; the property stores and returns m_Name
        /// unchanged, so null or empty names pass through without a check.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class ItemViewCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Argument to create InitializeName
            /// </summary>
            private string m_Name;
            /// <summary>
            /// You can initialize this property.
            /// 
            /// </summary>
            public string name
            {
                get
                {
                    return m_Name;
                }
                set
                {
                    m_Name = value;
                }
            }
        }

        /// <summary>
        /// Expose this object to the infrastructure. Internal API.
        /// </summary>
        internal ItemView(IDomainObjectImpl domainObjectImpl)
            : base(null, domainObjectImpl)
        { }

        /// <summary>
        /// Unlike the single-argument constructor, which hands the base a null accessor, this one
        /// supplies the accessor that the object-valued properties reach through
        /// FacadeAccessor.Host.Admin.
        /// </summary>
        internal ItemView(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl)
        { }

        /// <summary>
        /// The cast runs on every access, so if Implementation is ever set to an object that does
        /// not implement IImplItemView, the next property call throws InvalidCastException.
        /// </summary>
        private IImplItemView Impl
        {
            get
            {
                return (IImplItemView)Implementation;
            }
        }

        #region IDomainObject Members

        IFacadeAccessor IDomainObject.FacadeAccessor
        {
            get
            {
                return FacadeAccessor;
            }
        }

        /// <summary>
        /// The setter lets the infrastructure replace the backing object; every later property read
        /// or write goes to the new implementation, because Impl reads Implementation each time.
        /// </summary>
        IDomainObjectImpl IDomainObject.Implementation
        {
            get
            {
                return Implementation;
            }
            set
            {
                Implementation = value;
            }
        }

        /// <summary>
        /// Reports the implementation interface that backs this facade type, without needing an
        /// instance.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplItemView);
            }
        }

        #endregion

        #region Generated Properties

        [Description("")]
        public AnnotationLocation AnnotationLocation
        {
            // The read wraps the implementation reference via ToFacade; the write calls
            // WriteAccess before converting, so the check runs before anything is changed, then
            // ToImpl unwraps the facade and casts it to IImplAnnotationLocation.
            get { return FacadeAccessor.Host.Admin.ToFacade<AnnotationLocation>(Impl.AnnotationLocation); }
            set { Util.WriteAccess(this); Impl.AnnotationLocation = (IImplAnnotationLocation)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        [Description("")]
        public int AnnotationOptions
        {
            // Plain value properties such as this one skip facade conversion and pass the value
            // straight to or from the implementation.
            get { return Impl.AnnotationOptions; }
            set { Util.WriteAccess(this); Impl.AnnotationOptions = value; }
        }

        [Description("")]
        public ModelItem AssociatedNode
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<ModelItem>(Impl.AssociatedNode); }
            set { Util.WriteAccess(this); Impl.AssociatedNode = (IImplModelItem)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        [Description("")]
        public FolderView FolderView
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<FolderView>(Impl.FolderView); }
            set { Util.WriteAccess(this); Impl.FolderView = (IImplFolderView)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        [UnitMeasurement("No_Unit")]
        [Description("Unique identifier for this entity.")]
        public int Id
        {
            get { return Impl.Id; }
            set { Util.WriteAccess(this); Impl.Id = value; }
        }

        [UnitMeasurement("NA")]
        [Description("Date the entity was created in the repository")]
        public DateTime InsertDate
        {
            get { return Impl.InsertDate; }
            set { Util.WriteAccess(this); Impl.InsertDate = value; }
        }

        [UnitMeasurement("NA")]
        [Description("The name of the user responsible for the creation of this entity in the repository.")]
        public string InsertUser
        {
            get { return Impl.InsertUser; }
            set { Util.WriteAccess(this); Impl.InsertUser = value; }
        }

        [Description("")]
        public string Name
        {
            get { return Impl.Name; }
            set { Util.WriteAccess(this); Impl.Name = value; }
        }

        [Description("")]
        public NetworkView NetworkView
        {
            get { return FacadeAccessor.Host.Admin.ToFacade<NetworkView>(Impl.NetworkView); }
            set { Util.WriteAccess(this); Impl.NetworkView = (IImplNetworkView)FacadeAccessor.Host.Admin.ToImpl(value); }
        }

        public virtual ItemView NullObject
        {
            // Returns whatever facade the host maps a null implementation to, rather than a null
            // reference produced here.
            get { return FacadeAccessor.Host.Admin.ToFacade<ItemView>(null); }
        }

        [UnitMeasurement("NA")]
        [Description("Date of the most-recent modification to the entity.")]
        public DateTime UpdateDate
        {
            get { return Impl.UpdateDate; }
            set { Util.WriteAccess(this); Impl.UpdateDate = value; }
        }

        [UnitMeasurement("NA")]
        [Description("The name of the user responsible for the last modification to this entity.")]
        public string UpdateUser
        {
            get { return Impl.UpdateUser; }
            set { Util.WriteAccess(this); Impl.UpdateUser = value; }
        }

        [Description("")]
        public double X
        {
            get { return Impl.X; }
            set { Util.WriteAccess(this); Impl.X = value; }
        }

        [Description("")]
        public double X1
        {
            get { return Impl.X1; }
            set { Util.WriteAccess(this); Impl.X1 = value; }
        }

        [Description("")]
        public double Y
        {
            get { return Impl.Y; }
            set { Util.WriteAccess(this); Impl.Y = value; }
        }

        [Description("")]
        public double Y1
        {
            get { return Impl.Y1; }
            set { Util.WriteAccess(this); Impl.Y1 = value; }
        }

        #endregion
        #region Comparison operators

        /// <summary>
        /// Tests for inequality between two objects.
        /// </summary>
        public static bool operator !=(ItemView itemView1, ItemView itemView2)
        {
            // Defined as the negation of ==, so both operators share the helper's rules.
            return !(itemView1 == itemView2);
        }

        /// <summary>
        /// Tests for equality between two objects.
        /// </summary>
        public static bool operator ==(ItemView itemView1, ItemView itemView2)
        {
            return OperatorEqualEqualHelper<ItemView>(itemView1, itemView2);
        }

        #endregion

        #region Attribute get/set

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate key, so the fifteen entries here
        /// expect a dictionary without them; only DurableId is guarded with ContainsKey. Each
        /// lambda casts with as, so a target that is not an ItemView yields null and the property
        /// access throws NullReferenceException.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            dict.Add("Id", (me) => (me as ItemView).Id);
            dict.Add("InsertUser", (me) => (me as ItemView).InsertUser);
            dict.Add("InsertDate", (me) => (me as ItemView).InsertDate);
            dict.Add("UpdateUser", (me) => (me as ItemView).UpdateUser);
            dict.Add("UpdateDate", (me) => (me as ItemView).UpdateDate);
            dict.Add("Name", (me) => (me as ItemView).Name);
            dict.Add("X", (me) => (me as ItemView).X);
            dict.Add("Y", (me) => (me as ItemView).Y);
            dict.Add("X1", (me) => (me as ItemView).X1);
            dict.Add("Y1", (me) => (me as ItemView).Y1);
            dict.Add("AnnotationOptions", (me) => (me as ItemView).AnnotationOptions);
            dict.Add("FolderView", (me) => (me as ItemView).FolderView);
            dict.Add("NetworkView", (me) => (me as ItemView).NetworkView);
            dict.Add("AssociatedNode", (me) => (me as ItemView).AssociatedNode);
            dict.Add("AnnotationLocation", (me) => (me as ItemView).AnnotationLocation);

            if (!dict.ContainsKey("DurableId"))
                dict.Add("DurableId", (me) => (me as ItemView).DurableId);
        }

        protected override void OnUncache()
        {
            // Adds nothing to the base behaviour; this class holds no extra cached state to
            // release.
            base.OnUncache();
        }

        /// <summary>
        /// Indexer assignment overwrites any existing entry instead of throwing. DurableId has no
        /// setter here, so it can be read by name but not written. The unboxing casts are exact: a
        /// boxed long 5 passed for Id throws InvalidCastException rather than converting to int 5.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            dict["Id"] = (me, value) => (me as ItemView).Id = (int)value; 
            dict["InsertUser"] = (me, value) => (me as ItemView).InsertUser = (string)value; 
            dict["InsertDate"] = (me, value) => (me as ItemView).InsertDate = (DateTime)value; 
            dict["UpdateUser"] = (me, value) => (me as ItemView).UpdateUser = (string)value; 
            dict["UpdateDate"] = (me, value) => (me as ItemView).UpdateDate = (DateTime)value; 
            dict["Name"] = (me, value) => (me as ItemView).Name = (string)value; 
            dict["X"] = (me, value) => (me as ItemView).X = (double)value; 
            dict["Y"] = (me, value) => (me as ItemView).Y = (double)value; 
            dict["X1"] = (me, value) => (me as ItemView).X1 = (double)value; 
            dict["Y1"] = (me, value) => (me as ItemView).Y1 = (double)value; 
            dict["AnnotationOptions"] = (me, value) => (me as ItemView).AnnotationOptions = (int)value; 
            dict["FolderView"] = (me, value) => (me as ItemView).FolderView = (FolderView)value; 
            dict["NetworkView"] = (me, value) => (me as ItemView).NetworkView = (NetworkView)value; 
            dict["AssociatedNode"] = (me, value) => (me as ItemView).AssociatedNode = (ModelItem)value; 
            dict["AnnotationLocation"] = (me, value) => (me as ItemView).AnnotationLocation = (AnnotationLocation)value; 
        }

        /// <summary>
        /// A non-null argument of another type returns false at once; a null argument leaves other
        /// null and falls through to the overloaded ==, so the helper decides how this compares
        /// with null.
        /// </summary>
        public override bool Equals(object o)
        {
            ItemView other = o as ItemView;
            if (o != null && (object)other == null) return false;
            // Because both operands are typed ItemView, this calls the overloaded operator, not
            // reference equality.
            return this == other;
        }

        public override int GetHashCode()
        {
            // The hash depends only on DurableId, so changing Name, coordinates or other
            // properties leaves it unchanged while the object sits in a hash set or dictionary.
            return this.DurableId.GetHashCode();
        }

        #endregion
    }
}
