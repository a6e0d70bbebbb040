/*
 * Exposes a bookmark as a coordinate reference system string, a rectangle given by Minx, Miny,
 * Maxx and Maxy doubles, and a link to a Model, all held by an implementation object reached
 * through Implementation. Each property read goes straight to that implementation, and each write
 * first calls Util.WriteAccess and then stores the value there. Links to other domain objects are
 * converted between facade and implementation form through FacadeAccessor.Host.Admin.
 * GetAttributeValue and SetAttributeValue fill name-keyed delegate dictionaries so the attributes
 * can be read and written by name. Equality goes through a shared operator helper, and hashing
 * uses DurableId.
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
    /// Holds no attribute data of its own: all state lives in the implementation passed to the
    /// constructor, and this class only forwards to it, converts links and registers accessors for
    /// it.
    /// </summary>
    [Serializable]
    [System.ComponentModel.DescriptionAttribute("")]
    [ExcludeFromCodeCoverage]
        public class GISBookmark : NamedItem, IGISBookmark
    {
            #region construction / destruction

        internal GISBookmark(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl)
            : base(accessor, domainObjectImpl) { }

        /// <summary>
        /// Passes null as the facade accessor to the base; Model and NullObject dereference
        /// FacadeAccessor.Host, so they need a non-null FacadeAccessor when they are called.
        /// </summary>
        internal GISBookmark(IDomainObjectImpl domainObjectImpl)
          : base(null, domainObjectImpl) { }

                #endregion
                #region private properties

        private IImplGISBookmark BookmarkImpl
        {
            // Casts on every access instead of caching, so it always reflects the current
            // Implementation; an implementation that is not an IImplGISBookmark throws
            // InvalidCastException here.
            get { return (IImplGISBookmark)this.Implementation; }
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
            // Matches the cast in BookmarkImpl, so an implementation paired with this facade has
            // to implement this interface.
            get { return typeof(IImplGISBookmark); }
        }

                #endregion

                #region public methods and properties

        /// <summary>
         /// Coordinate reference system
         /// </summary>
        [System.ComponentModel.DescriptionAttribute("Coordinate reference system")]
            public string Crs
        {
            get
            {
                return this.BookmarkImpl.Crs;
            }
            set
            {
                // WriteAccess runs before the store, so if it throws, the implementation keeps its
                // old value; every setter in this class uses the same order.
                Util.WriteAccess(this);
                this.BookmarkImpl.Crs = value;
            }
        }

        /// <summary>
         /// Max X
         /// </summary>
        [System.ComponentModel.DescriptionAttribute("Max X")]
            public double Maxx
        {
            get
            {
                return this.BookmarkImpl.Maxx;
            }
            set
            {
                Util.WriteAccess(this);
                this.BookmarkImpl.Maxx = value;
            }
        }

        /// <summary>
         /// Max Y
         /// </summary>
        [System.ComponentModel.DescriptionAttribute("Max Y")]
            public double Maxy
        {
            get
            {
                return this.BookmarkImpl.Maxy;
            }
            set
            {
                Util.WriteAccess(this);
                this.BookmarkImpl.Maxy = value;
            }
        }

        /// <summary>
         /// Min X
         /// </summary>
        [System.ComponentModel.DescriptionAttribute("Min X")]
            public double Minx
        {
            get
            {
                return this.BookmarkImpl.Minx;
            }
            set
            {
                Util.WriteAccess(this);
                this.BookmarkImpl.Minx = value;
            }
        }

        /// <summary>
         /// Min Y
         /// </summary>
        [System.ComponentModel.DescriptionAttribute("Min Y")]
            public double Miny
        {
            get
            {
                return this.BookmarkImpl.Miny;
            }
            set
            {
                Util.WriteAccess(this);
                this.BookmarkImpl.Miny = value;
            }
        }

        [System.ComponentModel.DescriptionAttribute("")]
            public Model Model
        {
            get
            {
                // The implementation holds the linked model as an IImplModel, and the host admin
                // wraps it into a Model facade on each read; this class caches nothing.
                return this.FacadeAccessor.Host.Admin.ToFacade<Model>(this.BookmarkImpl.Model);
            }
            set
            {
                Util.WriteAccess(this);
                // Converts the facade to its implementation before storing; if ToImpl returns
                // something that is not an IImplModel, the cast throws InvalidCastException after
                // WriteAccess has already run.
                this.BookmarkImpl.Model = (IImplModel)this.FacadeAccessor.Host.Admin.ToImpl(value);
            }
        }


        public virtual GISBookmark NullObject
        {
            get
            {
                // Asks the host admin to wrap a null implementation, so the result is whatever
                // facade the host maps null to, cast to GISBookmark.
                return (GISBookmark)this.FacadeAccessor.Host.Admin.ToFacade<GISBookmark>(null);
            }
        }


        /// <summary>
         /// Overloaded operator != for comparing objects of type GISBookmark.
         /// </summary>
        public static bool operator !=(GISBookmark gISBookmark1, GISBookmark gISBookmark2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree and all
            // comparison logic stays in the shared helper.
            return (!(gISBookmark1 == gISBookmark2));
        }

        /// <summary>
         /// Overloaded operator == for comparing objects of type GISBookmark.
         /// </summary>
        public static bool operator ==(GISBookmark gISBookmark1, GISBookmark gISBookmark2)
        {
            return Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.OdtDomainObjectBase.OperatorEqualEqualHelper<Velroren.Production.Engineering.Model.StandardDomain.GISBookmark>(gISBookmark1, gISBookmark2);
        }



                #endregion

                #region protected properties and methods

        /// <summary>
        /// Adds one getter per attribute, keyed by its resolved name; Add throws ArgumentException
        /// if the key is already present, so these keys must not collide with each other or with
        /// any added by the base call.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, Getter> dict)
        {
            // Add the attribute value getter functions to the dictionary.
            dict.Add(StringResolver.Resolve("", 42205), delegate (object me) { return (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Crs; });

            // Value-type attributes are boxed to object; for example, a Maxx of 12.5 comes back as
            // a boxed double, which callers must unbox as double and not as float or int.
            dict.Add(StringResolver.Resolve("", 19258), delegate (object me) { return (object)(me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Maxx; });

            dict.Add(StringResolver.Resolve("", 42488), delegate (object me) { return (object)(me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Maxy; });

            dict.Add(StringResolver.Resolve("", 47961), delegate (object me) { return (object)(me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Minx; });

            dict.Add(StringResolver.Resolve("", 32654), delegate (object me) { return (object)(me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Miny; });

            dict.Add(StringResolver.Resolve("", 20464), delegate (object me) { return (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Model; });

            // Add the attribute value getter functions to the dictionary.
            if (!dict.ContainsKey(StringResolver.Resolve("", 63954)))
                dict.Add(StringResolver.Resolve("", 63954), delegate (object me) { return (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).DurableId; });
            // The base adds its entries after this class's own, into the same dictionary.
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer, so each assignment replaces any existing entry for that key; because
        /// the base call comes last, a base setter for the same key would replace the one set here.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, Setter> dict)
        {
            // Add the attribute value setter functions to the dictionary.
            dict[StringResolver.Resolve("", 42205)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Crs = (string)value;
                return;
            };

            // (double)value unboxes exactly: a boxed 12.5 works, but a boxed int 12 throws
            // InvalidCastException and null throws NullReferenceException before the property
            // setter runs.
            dict[StringResolver.Resolve("", 19258)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Maxx = (double)value;
                return;
            };

            dict[StringResolver.Resolve("", 42488)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Maxy = (double)value;
                return;
            };

            dict[StringResolver.Resolve("", 47961)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Minx = (double)value;
                return;
            };

            dict[StringResolver.Resolve("", 32654)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Miny = (double)value;
                return;
            };

            // The value must be a Model facade or null; a facade of another type fails this cast,
            // and a Model is converted to its implementation by the property setter.
            dict[StringResolver.Resolve("", 20464)] = delegate (object me, object value)
            {
                (me as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark).Model = (Velroren.Production.Engineering.Model.StandardDomain.Model)value;
                return;
            };

            base.SetAttributeValue(dict);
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
            Velroren.Production.Engineering.Model.StandardDomain.GISBookmark gISBookmark = o as Velroren.Production.Engineering.Model.StandardDomain.GISBookmark;

            // A non-null object of another type is never equal; a null o falls through and reaches
            // the == helper as a null GISBookmark.
            if (o != null && (object)gISBookmark == null)
            {
                return false;
            }
            return this == gISBookmark;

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
        /// GISBookmark create args.
        /// </summary>
        [ExcludeFromCodeCoverage]
            public class GISBookmarkCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Holds only a name for creating a bookmark; nothing in this class reads it.
            /// </summary>
            private string m_Name;

            public string name
            {
                get { return m_Name; }
                set { m_Name = value; }

            }


        } // class GISBookmarkCreateArgs



                #endregion

    } // class GISBookmark



        #endregion
} // namespace Velroren.Production.Engineering.Model.StandardDomain
