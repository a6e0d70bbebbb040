/*
 * Represents one dependentAssembly element: an assembly identity plus the binding redirects that
 * apply to it, filled by XmlSerializer or by the Create factories. Validate requires an identity,
 * replaces a missing redirect list with an empty one and validates every redirect. It also rejects
 * a list in which redirects with conflicting old ranges point to different new versions. The
 * Compare methods test whether two entries are identical, or whether they target the same identity
 * and share an old version string.
 */
namespace Velroren.Ocean.Core
{
    using System;
    using System.Linq;
    using System.Text;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlRoot("dependentAssembly")]
    public class DependentAssemblyInformation
    {
        [XmlElement("assemblyIdentity")]
        public AssemblyIdentityInformation AssemblyIdentity { get; set; }

        [XmlElement("bindingRedirect")]
        public BindingRedirectInformation[] BindingRedirects { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(AssemblyIdentity);
            sb.Append(", ");
            foreach (var binding in BindingRedirects)
            {
                sb.Append(binding);
                sb.Append(",");
            }
            return sb.ToString();
        }

        internal void Validate()
        {
            if (AssemblyIdentity == null)
            {
                throw new ArgumentException("AssemblyIdentity is null");
            }
            AssemblyIdentity.Validate();
            if (BindingRedirects == null)
            {
                // An element with no bindingRedirect children becomes an empty array, so the loops
                // that follow need no null checks.
                BindingRedirects = new BindingRedirectInformation[0];
            }
            foreach (var bindingRedirect in BindingRedirects)
            {
                bindingRedirect.Validate();
            }
            // Passing the same array twice checks every pair within it; the reference check in
            // IsOldVersionInConflict stops an entry from conflicting with itself.
            if (BindingRedirectInformation.IsOldVersionInConflict(BindingRedirects, BindingRedirects))
            {
                throw new ArgumentException("Version redirect configuration are conflicting each other");
            }
        }

        internal bool Compare(DependentAssemblyInformation other)
        {
            if (other == null)
            {
                return false;
            }
            return CompareAssemblyIdentity(other.AssemblyIdentity) &&
                   CompareBindingRedirects(other.BindingRedirects);
        }

        internal bool CompareAssemblyIdentity(AssemblyIdentityInformation other)
        {
            if (AssemblyIdentity == null || other == null)
            {
                return false;
            }
            return AssemblyIdentity.Compare(other);
        }

        internal bool CompareBindingRedirects(BindingRedirectInformation[] others)
        {
            // A missing list on either side never matches, not even another missing list.
            if (BindingRedirects == null || others == null)
            {
                return false;
            }
            if (BindingRedirects.Count() != others.Count())
            {
                return false;
            }
            // Counts matching pairs across both lists; with equal lengths, [A, B] against [B, A]
            // gives two matches and so true, whatever the order.
            int count = 0;
            foreach (var me in BindingRedirects)
            {
                foreach (var other in others)
                {
                    if (me.Compare(other))
                    {
                        count++;
                    }
                }
            }
            return count == BindingRedirects.Count();
        }

        internal bool CompareIdAndOldVersion(DependentAssemblyInformation other)
        {
            if (other == null || other.AssemblyIdentity == null || other.BindingRedirects == null ||
                AssemblyIdentity == null || BindingRedirects == null)
            {
                return false;
            }
            if (!AssemblyIdentity.Compare(other.AssemblyIdentity))
            {
                return false;
            }
            // True as soon as any redirect on each side has the same OldVersion text; new versions
            // are not compared.
            foreach (var me in BindingRedirects)
            {
                foreach (var subOther in other.BindingRedirects)
                {
                    if (me.CompareOldVersion(subOther.OldVersion))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal static DependentAssemblyInformation Create(bool validate,
                                                            string name, string culture, string publicKeyToken,
                                                            string oldVersion, string newVersion)
        {
            // BindingRedirectInformation.Create validates this single redirect and throws on bad
            // versions even when validate is false.
            return Create(validate, name, culture, publicKeyToken,
                          new BindingRedirectInformation[] { BindingRedirectInformation.Create(oldVersion, newVersion) });
        }

        internal static DependentAssemblyInformation Create(bool validate,
                                                            string name, string culture, string publicKeyToken,
                                                            BindingRedirectInformation[] redirects)
        {
            var info = new DependentAssemblyInformation
                           {
                               AssemblyIdentity = new AssemblyIdentityInformation
                                                      {
                                                          Name = name,
                                                          Culture = culture,
                                                          PublicKeyToken = publicKeyToken
                                                      },
                               BindingRedirects = redirects
                           };
            // Without validate, the entry is returned as given, so a null redirects argument stays
            // null.
            if (validate)
            {
                info.Validate();
            }
            return info;
        }
    }
}
