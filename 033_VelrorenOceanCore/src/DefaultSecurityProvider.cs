/*
 * Holds trusted publishers in an in-memory list behind the security provider interface. Read and
 * Write do nothing and CanWrite reports false, so entries are never loaded or saved.
 */
using System.Collections.Generic;
using Velroren.Ocean.Core.Configuration;

namespace Velroren.Ocean.Core
{
    class DefaultSecurityProvider : IPluginSecurityProvider
    {
        private readonly List<ModuleTrust> _trustedPublishers = new List<ModuleTrust>();

        #region IPluginSecurityProvider Members

        public void Read()
        {
        }

        public void Write()
        {
        }

        public bool CanWrite()
        {
            return false;
        }

        public PluginSecurityLevel SecurityLevel
        {
            get;
            set;
        }

        public IEnumerable<ModuleTrust> TrustedPublishers
        {
            get { return _trustedPublishers; }
        }

        public void AddTrustedPublisher(ModuleTrust trust)
        {
            _trustedPublishers.Add(trust);
        }

        public void RemoveTrustedPublisher(ModuleTrust trust)
        {
            // Removal is skipped when the entry is absent. Add does not check for duplicates, so
            // one Remove drops only the first equal entry.
            if (_trustedPublishers.Contains(trust))
            {
                _trustedPublishers.Remove(trust);
            }
        }

        #endregion
    }
}
