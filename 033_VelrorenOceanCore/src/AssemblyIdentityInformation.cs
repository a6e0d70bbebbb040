/*
 * Holds an assembly identity read from the XML attributes name, culture and publicKeyToken, and
 * decides whether two identities, or an identity and a runtime AssemblyName, denote the same
 * assembly. Compare checks name, then culture, then token, and stops at the first mismatch.
 * CompareAssemblyIdentityWithName first turns an AssemblyName into an instance of this type, so
 * configured and runtime identities go through the same rules. Validate rejects only a null Name.
 */
namespace Velroren.Ocean.Core
{
    using System.Reflection;
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AssemblyIdentityInformation
    {
        [XmlAttribute("name")]
        public string Name;

        [XmlAttribute("publicKeyToken")]
        public string PublicKeyToken;

        [XmlAttribute("culture")]
        public string Culture;

        public override string ToString()
        {
            // Produces text such as "Foo, Culture=neutral, PublicKeyToken=abc"; null fields appear
            // as empty text.
            return Name + ", Culture=" + Culture + ", PublicKeyToken=" + PublicKeyToken;
        }
        
        internal void Validate()
        {
            if (Name == null)
            {
                throw new ArgumentException("Assembly name is null");
            }
        }

        internal bool CompareName(string other)
        {
            // A null argument never matches, even when Name is also null; otherwise the names must
            // be exactly equal, case included.
            if (other == null)
            {
                return false;
            }
            return Name == other;
        }

        internal bool CompareCulture(string other)
        {
            // Two cultures that both satisfy PluginUtil.IsNullOrEmptyOrValue with "neutral" match;
            // otherwise the strings must be equal.
            if (PluginUtil.IsNullOrEmptyOrValue(Culture, "neutral") &&
                PluginUtil.IsNullOrEmptyOrValue(other, "neutral"))
            {
                return true;
            }
            return Culture == other;
        }

        internal bool ComparePublicKeyToken(string other)
        {
            // A missing token on both sides, whether null or empty, counts as a match, so an
            // unsigned name matches an entry with no token.
            if (string.IsNullOrEmpty(PublicKeyToken) &&
               string.IsNullOrEmpty(other))
            {
                return true;
            }
            return PublicKeyToken == other;
        }

        internal bool Compare(AssemblyIdentityInformation other)
        {
            if (other == null)
            {
                return false;
            }
            if (!CompareName(other.Name))
            {
                return false;
            }
            if (!CompareCulture(other.Culture))
            {
                return false;
            }
            return ComparePublicKeyToken(other.PublicKeyToken);
        }

        internal bool CompareAssemblyIdentityWithName(AssemblyName assemblyName)
        {
            if (assemblyName == null)
            {
                return false;
            }
            // A null culture becomes empty text and the token bytes become a hex string, so the
            // result can go through the same Compare rules as a configured identity.
            AssemblyIdentityInformation T1 = new AssemblyIdentityInformation
            {
                Name = assemblyName.Name,
                Culture = assemblyName.CultureName ?? "",
                PublicKeyToken = PluginUtil.ByteArrayToHexString(assemblyName.GetPublicKeyToken())
            };
            return Compare(T1);
        }

        internal static AssemblyIdentityInformation Create(string name, string culture, string publicKeyToken)
        {
            var result = new AssemblyIdentityInformation
                             {
                                 Name = name,
                                 Culture = culture,
                                 PublicKeyToken = publicKeyToken
                             };
            // Create validates, so it throws ArgumentException when name is null.
            result.Validate();
            return result;
        }
    }
}
