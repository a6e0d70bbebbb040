/*
 * Builds the domain-object hosting services and hands them out behind an initialization gate. The
 * constructor creates the managers in dependency order, each later service receiving those built
 * before it, and then marks the host initialized. Every public accessor calls CheckInit first.
 * After Uninitialize, the admin, event service, type service and facade-accessor lookup all throw
 * HostingException until Initialize is called again.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Transactions;
using System.Xml.Serialization;

using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.Internal;
using Velroren.Production.Engineering.Model.Infrastructure.NullObject;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting.Internal
{
    /// <summary>
    /// Handles object operations on Domain Object.
    /// </summary>
    internal sealed class DomainObjectHost :
                            IDomainObjectHost
    {

        #region Data Members

        /// <summary>
        /// Gate flag read by CheckInit; set by Initialize and cleared by Uninitialize.
        /// </summary>
        bool m_Init = false;
        private readonly FacadeFactoryManager m_FacadeFactoryMgr;
        private readonly Factory m_Factory;
        private readonly ImplAccessorManager m_ImplAccessorMgr;
        private readonly TypeAdmin m_TypeAdmin;
        private readonly DomainObjectAdmin m_DomainObjectAdmin;
        private readonly EventService m_EventService;
        private readonly ITypeService m_TypeService;
        #endregion

        #region Initialization
        public void Initialize()
        {
            m_Init = true;
        }

        internal void Uninitialize()
        {
            m_Init = false;
        }

        /// <summary>
        /// Guard called at the top of every accessor, so no service is handed out while the host is
        /// uninitialized.
        /// </summary>
        private void CheckInit()
        {
            if (m_Init == false)
                throw new HostingException(ResourceStrings.DomainObjectHostingComponent);
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The order here is required. TypeAdmin needs the facade factory manager, and Factory
        /// needs TypeAdmin plus both managers. EventService and DomainObjectAdmin need Factory, and
        /// TypeService wraps the admin. Reordering would pass null into a constructor.
        /// </summary>
        internal DomainObjectHost()
        {
            m_ImplAccessorMgr = new ImplAccessorManager();
            m_FacadeFactoryMgr = new FacadeFactoryManager();
            m_TypeAdmin = new TypeAdmin(m_FacadeFactoryMgr);
            m_Factory = new Factory(m_TypeAdmin, m_ImplAccessorMgr, m_FacadeFactoryMgr);
            m_EventService = new EventService(m_FacadeFactoryMgr, m_TypeAdmin, m_Factory);
            m_DomainObjectAdmin = new DomainObjectAdmin(m_Factory, m_FacadeFactoryMgr, m_ImplAccessorMgr, m_TypeAdmin);
            m_TypeService = new TypeService(m_DomainObjectAdmin);
            // Initializing last makes a freshly built host usable at once, with every service
            // already in place.
            Initialize();

        }
        #endregion
        
        #region IDomainObjectHost Members
        public IFacadeAccessor GetFacadeAccessor(Type domainObjectType)
        {
            CheckInit();
            
            if (domainObjectType == null)
            {
                // Reached only for a null type, so the failure is reported through
                // ArgumentValidation before any lookup.
                ArgumentValidation.CheckForNullReference(domainObjectType, "domainObjectType");
            }
            // The as cast yields null rather than throwing when the factory found does not
            // implement IFacadeAccessor.
            return m_FacadeFactoryMgr.GetFactoryFordomainObjectType(domainObjectType) as IFacadeAccessor;
        }
        public Velroren.Production.Engineering.Model.Infrastructure.Hosting.Admin.IDomainObjectAdmin Admin
        {
            get {
                CheckInit();
                return m_DomainObjectAdmin;
            }
        }

        public IEventService EventService
        {
            get
            {
                CheckInit();
                return m_EventService;
            }
        }

        /// <summary>
        /// Same instance as EventService but typed as the concrete class, so assembly code can
        /// reach members outside IEventService.
        /// </summary>
        internal EventService EventServiceInternal
        {
            get
            {
                CheckInit();
                return m_EventService;
            }
        }
        public ITypeService TypeService
        {
            get
            {
                CheckInit();
                return m_TypeService;
            }
        }

        #endregion
    }
}
