/*
 * Represents one bindingRedirect element that maps a range of old assembly versions to one new
 * version. The attribute strings are parsed into a VersionRange and a Version on first use and
 * cached; Validate parses them eagerly and turns parse errors into ArgumentException. The static
 * IsOldVersionInConflict checks two lists of redirects for old ranges in conflict that lead to
 * different new versions. DependentAssemblyInformation and BindingRedirectTable use it to detect
 * inconsistent configuration.
 */
namespace Velroren.Ocean.Core
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BindingRedirectInformation
    {
        [XmlAttribute("oldVersion")]
        public string OldVersion;

        [XmlAttribute("newVersion")]
        public string NewVersion;

        /// <summary>
        /// Cached parse results, filled by GetOldVersion, GetNewVersion or Validate.
        /// </summary>
        private VersionRange _assemblyOldVersion;

        private Version _assemblyNewVersion;

        public override string ToString()
        {
            return OldVersion + " ==> " + NewVersion;
        }

        internal VersionRange GetOldVersion()
        {
            if (_assemblyOldVersion == null)
            {
                try
                {
                    _assemblyOldVersion = VersionRange.Create(OldVersion);
                }
                catch (Exception)
                {
                    // A parse failure returns null without caching anything, so later calls parse
                    // the string again.
                    return null;
                }
            }
            return _assemblyOldVersion;
        }

        internal Version GetNewVersion()
        {
            if (_assemblyNewVersion == null)
            {
                try
                {
                    _assemblyNewVersion = new Version(NewVersion);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return _assemblyNewVersion;
        }

        internal void Validate()
        {
            try
            {
                _assemblyOldVersion = VersionRange.Create(OldVersion);
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("OldVersion '{0}' has error: {1}", OldVersion, e.Message));
            }
            // Parsing succeeded; the range then checks its own contents and may throw.
            _assemblyOldVersion.Validate();

            try
            {
                _assemblyNewVersion = new Version(NewVersion);
            }
            catch (Exception e)
            {
                throw new ArgumentException(string.Format("NewVersion '{0}' has error: {1}", NewVersion, e.Message));
            }
        }

        internal bool Compare(BindingRedirectInformation other)
        {
            if (other == null)
            {
                return false;
            }
            return OldVersion == other.OldVersion &&
                   NewVersion == other.NewVersion;
        }

        internal bool IsOldVersionEnclosing(Version other)
        {
            // False when OldVersion cannot be parsed; otherwise the range decides whether the
            // version falls inside it.
            return GetOldVersion() != null &&
                   GetOldVersion().IsEnclosing(other);
        }

        internal bool IsOldVersionInConflict(VersionRange other)
        {
            return GetOldVersion() != null &&
                   GetOldVersion().IsInConflict(other);
        }

        internal bool CompareOldVersion(string other)
        {
            if (other == null || OldVersion == null)
            {
                return false;
            }
            return OldVersion.Equals(other);
        }

        internal bool CompareNewVersion(string other)
        {
            if (other == null || NewVersion == null)
            {
                return false;
            }
            return NewVersion.Equals(other);
        }

        internal static BindingRedirectInformation Create(string oldVersion, string newVersion)
        {
            // Empty or null text is rejected here, with a message naming both inputs, before any
            // parsing.
            if (string.IsNullOrEmpty(oldVersion) ||
                string.IsNullOrEmpty(newVersion))
            {
                throw new ArgumentException(string.Format("Illegal input: oldVersion: {0}, newVersion: {1}",
                    oldVersion, newVersion));
            }
            var info = new BindingRedirectInformation
                           {
                               OldVersion = oldVersion,
                               NewVersion = newVersion
                           };
            info.Validate();
            return info;
        }


        internal static bool IsOldVersionInConflict(BindingRedirectInformation[] list1,
                                                    BindingRedirectInformation[] list2)
        {
            foreach (var redirect1 in list1)
            {
                foreach (var redirect2 in list2)
                {
                    // Reference equality skips an entry compared with itself, which matters when
                    // both arguments are the same array.
                    if (redirect1 == redirect2)
                    {
                        continue;
                    }
                    if (redirect1.IsOldVersionInConflict(redirect2.GetOldVersion()))
                    {
                        if (!redirect1.GetNewVersion().Equals(redirect2.GetNewVersion()))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }
}
