using System;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common
{
    /// <summary>
    /// Provides an abstract implementation for a sited object.
    /// </summary>
    [DesignerCategory("Code")]
    public class SitedComponent : IComponent
    {
        private ISite mySite;

        #region IComponent Members

        /// <summary>
        /// Event fired once the object has been disposed.
        /// </summary>
        public event EventHandler Disposed;

        /// <summary>
        /// Dispose this object
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // A finalizer added by a derived class will not run once Dispose has been called.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose this object.
        /// </summary>
        /// <param name="disposing">Indicated whether we are disposing or not</param>
        protected virtual void Dispose(bool disposing)
        {
            // Container removal and the Disposed event run only on an explicit Dispose call, never
            // when disposing is false.
            if (disposing)
            {
                // The component leaves its container before Disposed is raised, so handlers never
                // find it still listed there.
                RemoveFromParentContainer();

                OnDispose();
            }
        }

        /// <summary>
        /// The site where this object is set a component. Can be 
        /// <value>null</value>.
        /// </summary>
        public ISite Site
        {
            get { return mySite; }
            // OnSiteChanged runs on every assignment, including null or the same site again.
            set { mySite = value; OnSiteChanged(); }
        }

        #endregion IComponent Members

        #region Services

        /// <summary>
        /// Returns the service of a given type.
        /// </summary>
        /// <typeparam name="T">Type of the service requested</typeparam>
        /// <returns>The service, if found, <see langword="null"/> otherwise.</returns>
        public T GetService<T>()
        {
            // Missing services come back as null, so T should be a reference type; unboxing null
            // to a value type throws.
            return (T)GetService(typeof(T), false);
        }

        /// <summary>
        /// Returns the service of a given type, with an optional boolean parameter
        /// determining if an exception is thrown if the service is not found.
        /// </summary>
        /// <typeparam name="T">Type of the service requested</typeparam>
        /// <param name="ensureExists"><see langword="true"/> if an exception must be thrown if the
        /// service is not found, <see langword="false"/> otherwise.</param>
        /// <returns>The service, if found, <see langword="null"/> otherwise.</returns>
        public T GetService<T>(bool ensureExists)
        {
            return (T)GetService(typeof(T), ensureExists);
        }

        /// <summary>
        /// Returns the service of a given type, if the specified boolean parameter is <value>true</value>
        /// an exception is thrown if the service is not found.
        /// </summary>
        /// <param name="service">Type of the service</param>
        /// <param name="ensureExists"><see langword="true"/> if an exception must be thrown if the
        /// service is not found, <see langword="false"/> otherwise.</param>
        /// <returns>The service, if found, <see langword="null"/> otherwise.</returns>
        /// <exception cref="ServiceMissingException">If the specified service is not found
        /// and <paramref name="ensureExists"/> is <see langword="true"/>.</exception>
        public object GetService(Type service, bool ensureExists)
        {
            var theService = GetService(service);

            // Lookup goes through the virtual GetService(Type), so overriding that one method
            // changes every overload. With no site every lookup is null, so ensureExists true then
            // always throws.
            if (theService == null & ensureExists) throw new ServiceMissingException(service, this);

            return theService;
        }

        /// <summary>
        /// Returns the service of a given type, with a default behaviour of ignoring missing services.
        /// </summary>
        /// <param name="service">Type of the service requested</param>
        /// <returns>A requested service, or <see langword="null"/> if the given service could not be found.</returns>
        public virtual object GetService(Type service)
        {
            return (Site != null) ? Site.GetService(service) : null;
        }

        #endregion Services

        #region Overriddable methods

        /// <summary>
        /// Provides a virtual method that will always get called when 
        /// the this object is disposed.
        /// </summary>
        protected virtual void OnDispose()
        {
            // A derived class that overrides OnDispose without calling the base suppresses the
            // Disposed event.
            if (Disposed != null) Disposed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Provides a virtual method that will always get called when
        /// the value of the <see cref="Site"/> property has been changed.
        /// </summary>
        protected virtual void OnSiteChanged()
        {
        }

        private void RemoveFromParentContainer()
        {
            // A site may exist without a container, so both are checked before removal.
            if (this.Site != null && this.Site.Container != null)
                this.Site.Container.Remove(this);
        }

        #endregion Overriddable methods
    }
}
