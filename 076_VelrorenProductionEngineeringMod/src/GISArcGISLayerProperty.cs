/*
 * Wraps a domain object's underlying implementation in a typed facade that exposes URL, Username
 * and Password as string properties. Each getter reads from the implementation, and each setter
 * calls Util.WriteAccess before writing through. Getter and setter tables keyed by name let
 * generic code read and write the same properties by attribute name, so named writes take the same
 * path as direct assignment. Equality goes through the overloaded operators, and hashing uses
 * DurableId.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    [Description("")]
    [Serializable()]
    public class GISArcGISLayerProperty : ModelItem, IGISArcGISLayerProperty
    {
        internal GISArcGISLayerProperty(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }

        /// <summary>
        /// Passes a null accessor to the base, unlike the two-argument constructor.
        /// </summary>
        internal GISArcGISLayerProperty(IDomainObjectImpl domainObjectImpl) : base(null, domainObjectImpl)
        {
        }

        /// <summary>
        /// The cast throws InvalidCastException if the base implementation does not implement
        /// IImplGISArcGISLayerProperty, and every property below reads or writes through it.
        /// </summary>
        private IImplGISArcGISLayerProperty TypedImplementation
        {
            get
            {
                return (IImplGISArcGISLayerProperty) base.Implementation;
            }
        }

        /// <summary>
        /// Reports the same interface that TypedImplementation casts to.
        /// </summary>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplGISArcGISLayerProperty);
            }
        }

        public virtual GISArcGISLayerProperty NullObject
        {
            get
            {
                return base.FacadeAccessor.Host.Admin.ToFacade<GISArcGISLayerProperty>(null);
            }
        }

        [Description("Password")]
        public string Password
        {
            get
            {
                return this.TypedImplementation.Password;
            }
            set
            {
                // Called before the assignment so it runs on every write, including writes made
                // through the setter table below.
                Util.WriteAccess(this);
                this.TypedImplementation.Password = value;
            }
        }

        [Description("URL")]
        public string URL
        {
            get
            {
                return this.TypedImplementation.URL;
            }
            set
            {
                Util.WriteAccess(this);
                this.TypedImplementation.URL = value;
            }
        }

        [Description("Username")]
        public string Username
        {
            get
            {
                return this.TypedImplementation.Username;
            }
            set
            {
                Util.WriteAccess(this);
                this.TypedImplementation.Username = value;
            }
        }

        /// <summary>
        /// Uses Add, which on a standard dictionary throws if "URL", "Username" or "Password" is
        /// already present. Only "UniqueId" is guarded, so a UniqueId getter added earlier is kept.
        /// This type's entries go in before the base call adds its own.
        /// </summary>
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("URL", me=> (me as GISArcGISLayerProperty).URL);
            dict.Add("Username", me=> (me as GISArcGISLayerProperty).Username);
            dict.Add("Password", me=> (me as GISArcGISLayerProperty).Password);
            if (!dict.ContainsKey("UniqueId"))
            {
                // Maps UniqueId to DurableId, the same value GetHashCode uses.
                dict.Add("UniqueId", me=> (me as GISArcGISLayerProperty).DurableId);
            }
            base.GetAttributeValue(dict);
        }

        protected override void OnUncache()
        {
            base.OnUncache();
        }

        /// <summary>
        /// Uses the indexer, so these entries replace any existing ones instead of throwing.
        /// </summary>
        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            // The value is cast to string: null passes through, and any other non-string type
            // throws InvalidCastException. The lambda assigns through the public property, so
            // Util.WriteAccess still runs.
            dict["URL"] = (me, value)=> 
            {
                (me as GISArcGISLayerProperty).URL = (string) value;
            };
            dict["Username"] = (me, value)=> 
            {
                (me as GISArcGISLayerProperty).Username = (string) value;
            };
            dict["Password"] = (me, value)=> 
            {
                (me as GISArcGISLayerProperty).Password = (string) value;
            };
            base.SetAttributeValue(dict);
        }

        public override bool Equals(object o)
        {
            GISArcGISLayerProperty y = o as GISArcGISLayerProperty;
            // A non-null argument of another type returns false at once. A null or matching
            // argument goes to the overloaded ==, so Equals(null) evaluates this == null through
            // OperatorEqualEqualHelper.
            if (((o != null) && (y == null)))
            {
                return false;
            }
            return (this == y);
        }

        public override int GetHashCode()
        {
            return this.DurableId.GetHashCode();
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(GISArcGISLayerProperty gISArcGISLayerProperty1, GISArcGISLayerProperty gISArcGISLayerProperty2)
        {
            return !(gISArcGISLayerProperty1 == gISArcGISLayerProperty2);
        }

        public static bool operator ==(GISArcGISLayerProperty gISArcGISLayerProperty1, GISArcGISLayerProperty gISArcGISLayerProperty2)
        {
            return OperatorEqualEqualHelper<GISArcGISLayerProperty>(gISArcGISLayerProperty1, gISArcGISLayerProperty2);
        }

        [ExcludeFromCodeCoverage]
        public class GISArcGISLayerPropertyCreateArgs : ICreateArgs
        {
            /// <summary>
            /// Backing field for name, which reads and writes it without any checks.
            /// </summary>
            private string m_Name;

            public string name
            {
                get
                {
                    return this.m_Name;
                }
                set
                {
                    this.m_Name = value;
                }
            }
        }
    }
}
