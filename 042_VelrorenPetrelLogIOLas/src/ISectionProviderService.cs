using System.Collections.Generic;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Defines methods that must be implemented by section provider
    /// services.
    /// </summary>
    public interface ISectionProviderService
    {
        ICollection<ISectionProvider> GetSectionProviders();
        /// <summary>
        /// Returns only the providers registered for the given version.
        /// </summary>
        ICollection<ISectionProvider> GetSectionProviders(string lasVersion);
        void Register(ISectionProvider sectionProvider);
        /// <summary>
        /// Registers the provider for one version only; the overload without a version has no
        /// version attached.
        /// </summary>
        void Register(ISectionProvider sectionProvider, string lasVersion);
        void Unregister(ISectionProvider sectionProvider);
        void Unregister(ISectionProvider sectionProvider, string lasVersion);
    }
}
