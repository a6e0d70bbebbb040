/*
 * Exposes a view record that links a ModelItem node to an AnnotationLocation and carries an
 * integer Id plus the users and dates of creation and last change, all held by an implementation
 * reached through Implementation. Reads go straight to that implementation, and each write first
 * calls Util.WriteAccess and then stores the value. Links to other domain objects are converted
 * between facade and implementation form by FacadeAccessor.Host.Admin. GetAttributeValue and
 * SetAttributeValue register name-keyed delegates so the attributes can be read and written by
 * name. Equality goes through the shared operator helper, and hashing uses DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using JetBrains.Annotations;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;

    /// <summary>
    /// Derives from OdtDictionaryBase and re-exposes FacadeAccessor and Implementation through
    /// explicit IDomainObject members, so code holding the interface reaches the same state that
    /// the base holds.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DescriptionAttribute("")]
    [ExcludeFromCodeCoverage]
        public class GISItemView : OdtDictionaryBase, IDomainObject, INuIdentifiable, IGISItemView
    {
            #region construction / destruction

        internal GISItemView(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl) { }

        /// <summary>
        /// Passes null as the facade accessor to the base; AnnotationLocation, AssociatedNode and
        /// NullObject dereference FacadeAccessor.Host, so they need a non-null FacadeAccessor when
        /// they are called.
        /// </summary>
        internal GISItemView(IDomainObjectImpl domainObjectImpl)
          : base(null, domainObjectImpl) { }

                #endregion
                #region private properties

        private IImplGISItemView ItemViewImpl
        {
            // Casts Implementation on every access, so a replaced implementation is picked up at
            // once; an object that is not an IImplGISItemView throws InvalidCastException here.
            get { return (IImplGISItemView)this.Implementation; }
        }

                #endregion

                #region public interfaces

                #region explicit interface implementations

                #endregion

                #region public static properties

        /// <summary>
         /// Gets the type of the 'Impl' interface of this object.
         /// </summary>
        public static Type InterfaceType
        {
            // Matches the cast in ItemViewImpl, so an implementation paired with this facade has
            // to implement this interface.
            get { return typeof(IImplGISItemView); }
        }

                #endregion

                #region public methods and properties

        /// <summary>
        /// The explicit implementation forwards to the inherited member, so it is reachable only
        /// through an IDomainObject reference and always returns the same accessor the base holds.
        /// </summary>
        Velroren.Production.Engineering.Model.Infrastructure.Hosting.IFacadeAccessor IDomainObject.FacadeAccessor
        {
            get { return this.FacadeAccessor; }
        }

        Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge.IDomainObjectImpl IDomainObject.Implementation
        {
            get { return this.Implementation; }
            set {;
                // Replacing the implementation through the interface changes what every property
                // below reads and writes, because ItemViewImpl casts Implementation afresh on each
                // access.
                this.Implementation = value; }
        }
        [System.ComponentModel.DescriptionAttribute("")]
            public Velroren.Production.Engineering.Model.StandardDomain.AnnotationLocation AnnotationLocation
        {
            get
            {
                // The implementation stores the location as an IImplAnnotationLocation, and the
                // host admin wraps it into a facade on each read; the facade is not cached here.
                return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.AnnotationLocation>(this.ItemViewImpl.AnnotationLocation);
            }
            set
            {
                Util.WriteAccess(this);
                // Converts the facade to its implementation; a ToImpl result that is not an
                // IImplAnnotationLocation throws InvalidCastException after WriteAccess has
                // already run.
                this.ItemViewImpl.AnnotationLocation = (IImplAnnotationLocation)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        [System.ComponentModel.DescriptionAttribute("")]
            public Velroren.Production.Engineering.Model.StandardDomain.ModelItem AssociatedNode
        {
            get
            {
                return this.FacadeAccessor.Host.Admin.ToFacade<Velroren.Production.Engineering.Model.StandardDomain.ModelItem>(this.ItemViewImpl.AssociatedNode);
            }
            set
            {
                Util.WriteAccess(this);
                // As with AnnotationLocation, the cast to IImplModelItem can throw only after
                // WriteAccess has run.
                this.ItemViewImpl.AssociatedNode = (IImplModelItem)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }

        /// <summary>
         /// Unique identifier for this entity.
         /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("No_Unit")]
		[System.ComponentModel.DescriptionAttribute("Unique identifier for this entity.")]
            public int Id
        {
            get
            {
                // Id is only stored on the implementation; this class neither checks nor assigns
                // it, so whatever value a caller sets is what is read back.
                return this.ItemViewImpl.Id;
            }
            set
            {
                Util.WriteAccess(this);
                this.ItemViewImpl.Id = value;
            }
        }


        /// <summary>
         /// Date the entity was created in the repository
         /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		[System.ComponentModel.DescriptionAttribute("Date the entity was created in the repository")]
            public System.DateTime InsertDate
        {
            get
            {
                return this.ItemViewImpl.InsertDate;
            }
            set
            {
                // WriteAccess runs first, as in every setter here, so if it throws, the stored
                // date is left unchanged.
                Util.WriteAccess(this);
                // The DateTime is stored as given; this class does not adjust its Kind or its
                // value.
                this.ItemViewImpl.InsertDate = value;
            }
        }

        /// <summary>
         /// The name of the user responsible for the creation of this entity in the repository.
         /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		[System.ComponentModel.DescriptionAttribute("The name of the user responsible for the creation of this entity in the repository.")]
            public string InsertUser
        {
            get
            {
                return this.ItemViewImpl.InsertUser;
            }
            set
            {
                Util.WriteAccess(this);
                this.ItemViewImpl.InsertUser = value;
            }
        }


        public virtual GISItemView NullObject
        {
            get
            {
                // Asks the host admin to wrap a null implementation, so the result is whatever
                // facade the host maps null to, cast to GISItemView.
                return (GISItemView)this.FacadeAccessor.Host.Admin.ToFacade<GISItemView>(null);
            }
        }

        /// <summary>
         /// Date of the most-recent modification to the entity.
         /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		[System.ComponentModel.DescriptionAttribute("Date of the most-recent modification to the entity.")]
            public System.DateTime UpdateDate
        {
            get
            {
                return this.ItemViewImpl.UpdateDate;
            }
            set
            {
                Util.WriteAccess(this);
                this.ItemViewImpl.UpdateDate = value;
            }
        }

        /// <summary>
         /// The name of the user responsible for the last modification to this entity.
         /// </summary>
        [Velroren.Production.Engineering.Model.Infrastructure.Hosting.UnitMeasurementAttribute("NA")]
		[System.ComponentModel.DescriptionAttribute("The name of the user responsible for the last modification to this entity.")]
            public string UpdateUser
        {
            get
            {
                return this.ItemViewImpl.UpdateUser;
            }
            set
            {
                Util.WriteAccess(this);
                this.ItemViewImpl.UpdateUser = value;
            }
        }


        /// <summary>
         /// Overloaded operator != for comparing objects of type GISItemView.
         /// </summary>
        public static bool operator !=(GISItemView gISItemView1, GISItemView gISItemView2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree and all
            // comparison logic stays in the shared helper.
            return (!(gISItemView1 == gISItemView2));
        }

        /// <summary>
         /// Overloaded operator == for comparing objects of type GISItemView.
         /// </summary>
        public static bool operator ==(GISItemView gISItemView1, GISItemView gISItemView2)
        {
            return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper<Velroren.Production.Engineering.Model.StandardDomain.GISItemView>(gISItemView1, gISItemView2);
        }



                #endregion

                #region protected properties and methods

        /// <summary>
        /// Adds one getter per attribute, keyed by its resolved name; Add throws ArgumentException
        /// on a duplicate key, so each key here must be distinct and not already present when this
        /// runs.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // Add the attribute value getter functions to the dictionary.
            dict.Add(StringResolver.Resolve("", 1541), delegate (object me) { return (object)(me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).Id; });

            dict.Add(StringResolver.Resolve("ϣτϙϏϘϞϿϙϏϘ", 938), delegate (object me) { return (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).InsertUser; });

            // DateTime values are boxed the same way and must be unboxed as System.DateTime.
            dict.Add(StringResolver.Resolve("", 25802), delegate (object me) { return (object)(me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).InsertDate; });

            dict.Add(StringResolver.Resolve("", 37841), delegate (object me) { return (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).UpdateUser; });

            dict.Add(StringResolver.Resolve("", 62186), delegate (object me) { return (object)(me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).UpdateDate; });

            // Link getters return the facades produced by the AssociatedNode and
            // AnnotationLocation properties, not the implementation objects.
            dict.Add(StringResolver.Resolve("", 42042), delegate (object me) { return (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).AssociatedNode; });

            dict.Add(StringResolver.Resolve("", 57188), delegate (object me) { return (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).AnnotationLocation; });

            // Add the attribute value getter functions to the dictionary.
            if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
                dict.Add(StringResolver.Resolve("", 63954), delegate (object me) { return (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).DurableId; });
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer, so each assignment replaces any existing entry for the same key
        /// instead of throwing as Add does in GetAttributeValue.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // Add the attribute value setter functions to the dictionary.
            dict[StringResolver.Resolve("", 1541)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).Id = (int)value;
                return;
            };

            dict[StringResolver.Resolve("ϣτϙϏϘϞϿϙϏϘ", 938)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).InsertUser = (string)value;
                return;
            };

            // The cast unboxes a System.DateTime; a date passed as a string or as null fails here,
            // before the property setter runs.
            dict[StringResolver.Resolve("", 25802)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).InsertDate = (System.DateTime)value;
                return;
            };

            dict[StringResolver.Resolve("", 37841)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).UpdateUser = (string)value;
                return;
            };

            dict[StringResolver.Resolve("", 62186)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).UpdateDate = (System.DateTime)value;
                return;
            };

            // The value must be a ModelItem facade or null; any other type throws
            // InvalidCastException in this cast, before the property converts it to an
            // implementation.
            dict[StringResolver.Resolve("", 42042)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).AssociatedNode = (Velroren.Production.Engineering.Model.StandardDomain.ModelItem)value;
                return;
            };

            // As with AssociatedNode, only an AnnotationLocation facade or null gets past this
            // cast.
            dict[StringResolver.Resolve("", 57188)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISItemView).AnnotationLocation = (Velroren.Production.Engineering.Model.StandardDomain.AnnotationLocation)value;
                return;
            };

        }

        #endregion

        #region IDomainObject members

                /// <summary>
                /// Returns true if the given object is equal to this.
                /// </summary>
        public override bool Equals(object o)
        {
            // as yields null both when o is null and when o is another type, so the next check
            // separates those two cases.
            Velroren.Production.Engineering.Model.StandardDomain.GISItemView gISItemView = o as Velroren.Production.Engineering.Model.StandardDomain.GISItemView;

            // A non-null object of another type is never equal; a null o falls through and reaches
            // the == helper as a null GISItemView.
            if (o != null && (object)gISItemView == null)
            {
                return false;
            }
            return this == gISItemView;

        }

        public override int GetHashCode()
        {
            // Hashes by DurableId, so objects that compare equal must share a DurableId for
            // hash-based collections to find them.
            return this.DurableId.GetHashCode();

        }

                #endregion

        #region public classes

        /// <summary>
        /// GISItemView create args.
        /// </summary>
        [ExcludeFromCodeCoverage]
            public class GISItemViewCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Holds only a name for creating an item view; nothing in this class reads it.
            /// </summary>
            private string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }

            }


        } // class GISItemViewCreateArgs



                #endregion

    } // class GISItemView



        #endregion
} // namespace Velroren.Production.Engineering.Model.StandardDomain
