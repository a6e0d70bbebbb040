using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    [Serializable]
    [Description("")]
    [ExcludeFromCodeCoverage]
    public class NetworkDiagramLayerProperty : ModelProperty, INetworkDiagramLayerProperty
    {
        /// <summary>
        /// This constructor is generated for all concrete classes in this assembly that implement an interface fromthis assembly.
        /// It is called when a concrete class is instantiated via its implementation type. It calls the base constructor of its owning concrete class, which is generated in the base namespace.
        /// </summary>
        /// <param name="accessor">
        ///  Facade implementing IFacadeAccessor
        /// </param>
        /// <param name="domainObjectImpl">
        /// The domain object Impl. It is not assumed ownership of.
        /// </param>
        internal NetworkDiagramLayerProperty(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl)
        {
        }


        /// <summary>
        /// This constructor is generated for all concrete classes in this assembly that implement an interface fromthis assembly.
        /// It is called when a concrete class is instantiated via its implementation type. It calls the base constructor of its owning concrete class, which is generated in the base namespace.
        /// </summary>
        /// <param name="domainObjectImpl">
        /// The domain object Impl. It is not assumed ownership of.
        /// </param>
        internal NetworkDiagramLayerProperty(IDomainObjectImpl domainObjectImpl) : base(default(IFacadeAccessor), domainObjectImpl)
        {
        }

        /// <summary>
        /// This property gets the Implementation object as an IImpl object
        /// </summary>
        private IImplNetworkDiagramLayerProperty Impl
        {
            get
            {
                return (IImplNetworkDiagramLayerProperty)Implementation;
            }
        }

        /// <summary>
        /// An ODT facade is associated with a specific interface through this property.
        /// This is used when creating or converting between interfaces.
        /// </summary>
        /// <returns>
        /// This property gets the type of the associated interface.
        /// </returns>
        public static Type InterfaceType
        {
            get
            {
                return typeof(IImplNetworkDiagramLayerProperty);
            }
        }

        // decorations are here because Properties are the starting point for the Object Property Panel
        // This is a best practice.

        [Description("Visible")]
        public bool IsVisible
        {
            get
            {
                return Impl.IsVisible;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.IsVisible = value;
            }
        }

        [Description("NetworkLayerType")]
        public NetworkLayerType LayerType
        {
            get
            {
                return Impl.LayerType;
            }
            set
            {
                Util.WriteAccess(this);
                Impl.LayerType = value;
            }
        }

        /// <summary>
        /// The convention for this property is null. This property returns an instance of the facade class that uses an Impl which is a dandyImpl.ICPNullObject.
        /// </summary>
        public virtual NetworkDiagramLayerProperty NullObject
        {
            get
            {
                return FacadeAccessor.Host.Admin.ToFacade<NetworkDiagramLayerProperty>(null);
            }
        }




        /*****************************************************************************
        * Implementation of internal members
        ******************************************************************************/
        protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict)
        {
            dict.Add("IsVisible", me => (me as NetworkDiagramLayerProperty).IsVisible);
            dict.Add("LayerType", me => (me as NetworkDiagramLayerProperty).LayerType);
            if (!dict.ContainsKey("DurableId"))
            {
                // Needed by save steps and various analysis tools.  Never define this in these maps.
                dict.Add("DurableId", me => (me as NetworkDiagramLayerProperty).DurableId);
            }
            base.GetAttributeValue(dict);
        }


        protected override void OnUncache()
        {
            //Trigger the cleanup logic.
            base.OnUncache();
        }


        protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict)
        {
            dict["IsVisible"] = (me, value) => (me as NetworkDiagramLayerProperty).IsVisible = (bool)value;
            dict["LayerType"] = (me, value) => (me as NetworkDiagramLayerProperty).LayerType = (NetworkLayerType)value;
            base.SetAttributeValue(dict);
        }

        public override bool Equals(Object o)
        {

            NetworkDiagramLayerProperty p = o as NetworkDiagramLayerProperty;

            if ((o != null) && ((object)p == null))
                return false;
            return (this == p);
        }

        public override int GetHashCode()
        {
            return DurableId.GetHashCode();
        }

        public static bool operator !=(NetworkDiagramLayerProperty networkDiagramLayerProperty1, NetworkDiagramLayerProperty networkDiagramLayerProperty2)
        {
            return !(networkDiagramLayerProperty1 == networkDiagramLayerProperty2);
        }

        public static bool operator ==(NetworkDiagramLayerProperty networkDiagramLayerProperty1, NetworkDiagramLayerProperty networkDiagramLayerProperty2)
        {
            return OperatorEqualEqualHelper<NetworkDiagramLayerProperty>(networkDiagramLayerProperty1, networkDiagramLayerProperty2);
        }

        /// <summary>
        /// The argument class that is used for creating a NetworkDiagramLayerProperty with the registry.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public class NetworkDiagramLayerPropertyCreateArgs : ICreateArgs
        {
            string m_Name;
            /// <summary>
            /// The name that the new NetworkDiagramLayerProperty is to have.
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
    }
}
