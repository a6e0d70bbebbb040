namespace Velroren.Production.Engineering.Shell.Services
{
    using System.Collections.Generic;
    using Common.Services;

    /// <summary>
    /// This class implements <see cref="IResultViewProviderService"/>.
    /// </summary>
    internal class ResultViewProviderService : IResultViewProviderService
    {
        /// <summary>
        /// Gets the view providers.
        /// </summary>
        private IDictionary<string, IResultViewProvider> m_ViewProviderByResultType = new Dictionary<string, IResultViewProvider>();

        /// <summary>
        /// Registers a new view provider for the given result type.
        /// </summary>
        /// <param name="type">The result type for which the view is registered.</param>
        /// <param name="provider">The view provider to be registered.</param>
        public void Register(string type, IResultViewProvider provider)
        {
            this.m_ViewProviderByResultType.Add(new KeyValuePair<string, IResultViewProvider>(type, provider));
        }

        /// <summary>
        /// Gets the result view providers based on result type.
        /// </summary>
        /// <param name="type">The result type.</param>
        /// <returns>The result view providers.</returns>
        public IResultViewProvider GetProvider(string type)
        {
            if (type == null)
            {
                return null;
            }

            IResultViewProvider provider = null;
            if (!string.IsNullOrEmpty(type) && this.m_ViewProviderByResultType.TryGetValue(type, out provider))
            {
                return provider;
            }

            return null;
        }
    }
}
