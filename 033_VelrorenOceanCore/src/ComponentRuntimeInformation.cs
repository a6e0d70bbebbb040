/*
 * Describes a plugin component's runtime metadata for XML serialization, plus the trust and
 * assembly-name matching it relies on. ModuleTrust pairs a name with a public key token kept as a
 * hex string; an empty or null token makes the trust weak, and a weak trust accepts any token.
 * AssemblyNameComparer offers two orderings over assembly names, one for inserting and one for
 * resolving, which differ in how missing key tokens and versions rank. ComponentRuntimeInformation
 * holds the serialized fields and finds its assemblies and binding entries by linear search. Two
 * instances compare equal exactly when their PluginId values do.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Linq;

namespace Velroren.Ocean.Core
{
    [Serializable]
    public class ModuleTrust : IEquatable<ModuleTrust>
    {
        private string name;
        /// <summary>
        /// Holds two lowercase hex digits per byte when built from bytes, or the text exactly as
        /// given when built from a string; comparisons against it are ordinal, so letter case must
        /// match.
        /// </summary>
        private string publicKeyTokenString;
        /// <summary>
        /// Shared instance returned by DefaultTrust and by ComponentRuntimeInformation.Trust when
        /// no trust is set; its token is empty, so it is weak.
        /// </summary>
        private static readonly ModuleTrust defaultTrust = new ModuleTrust("Default");

        public string Name => name;

        public override string ToString()
        {
            return Name;
        }

        public string PublicKeyToken => publicKeyTokenString;

        public bool IsValid(System.Reflection.AssemblyName assemblyName)
        {
            ArgumentValidation.CheckForNullReference(assemblyName, "assemblyName");
            return this.IsValid(assemblyName.GetPublicKeyToken());
        }

        public bool IsValid(string publicKeyToken)
        {
            ArgumentValidation.CheckForValidPublicKeyTokenString(publicKeyToken, "publicKeyToken");
            // A weak trust accepts every token that passes validation; otherwise the match is an
            // exact, case-sensitive string comparison.
            return IsWeak || publicKeyTokenString.Equals(publicKeyToken);
        }

        public bool IsValid(byte[] publicKeyToken)
        {
            System.Text.StringBuilder publicKeyTokenBuilder = new System.Text.StringBuilder();

            // A null or empty array leaves the builder empty, and that empty string goes to the
            // string overload; an 8-byte array becomes 16 hex characters, for example bytes 0x0a
            // and 0xff become "0a" and "ff".
            if (publicKeyToken != null && publicKeyToken.Length > 0)
            {
                // Any other non-zero length throws before anything is formatted.
                if (publicKeyToken.Length != 8)
                {
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.ExceptionPublicKeyToken0MustBe8Bytes, "publicKeyToken"));
                }

                foreach (byte keyByte in publicKeyToken)
                {
                    publicKeyTokenBuilder.AppendFormat("{0:x2}", keyByte);
                }
            }

            return this.IsValid(publicKeyTokenBuilder.ToString());
        }

        /// <summary>
        /// Leaves both fields null; IsWeak then reports true, and GetHashCode uses only the name's
        /// hash.
        /// </summary>
        private ModuleTrust()
        {
        }

        /// <summary>
        /// Delegates to the string overload with an empty token, so the resulting trust is weak.
        /// </summary>
        public ModuleTrust(string name)
            : this(name, "")
        {
        }

        public ModuleTrust(string name, byte[] publicKeyToken)
        {
            ArgumentValidation.CheckForEmptyString(name, "name");

            System.Text.StringBuilder publicKeyTokenBuilder = new System.Text.StringBuilder();
            // Unlike IsValid(byte[]), an empty array here fails the length check and throws; only
            // null gives an empty token.
            if (publicKeyToken != null)
            {
                if (publicKeyToken.Length != 8)
                {
                    throw new ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, Resources.ExceptionPublicKeyToken0MustBe8Bytes, "publicKeyToken"));
                }

                foreach (byte keyByte in publicKeyToken)
                {
                    publicKeyTokenBuilder.AppendFormat("{0:x2}", keyByte);
                }

                publicKeyTokenString = publicKeyTokenBuilder.ToString();
            }
            else
            {
                publicKeyTokenString = "";
            }

            this.name = name;
        }

        public ModuleTrust(string name, string publicKeyToken)
        {
            ArgumentValidation.CheckForEmptyString(name, "name");
            ArgumentValidation.CheckForValidPublicKeyTokenString(publicKeyToken, "publicKeyToken");

            this.name = name;
            publicKeyTokenString = publicKeyToken;
        }

        public bool IsWeak => string.IsNullOrEmpty(publicKeyTokenString);

        public static ModuleTrust DefaultTrust => defaultTrust;

        /// <summary>
        /// Two trusts are equal only when both name and token string match ordinally; two nulls are
        /// equal, and one null is not.
        /// </summary>
        public static bool operator ==(ModuleTrust lhs, ModuleTrust rhs)
        {
            if (ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
                return false;
            }

            return ((lhs.name == rhs.name) && (lhs.publicKeyTokenString == rhs.publicKeyTokenString));
        }

        public static bool operator !=(ModuleTrust lhs, ModuleTrust rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a ModuleTrust, including null, is unequal.
            return obj is ModuleTrust && (this == ((ModuleTrust)obj));
        }

        public bool Equals(ModuleTrust other)
        {
            return this == other;
        }

        public override int GetHashCode()
        {
            // Combines the name and token hashes with XOR; equal trusts share both strings, so
            // they hash alike.
            return publicKeyTokenString != null ? name.GetHashCode() ^ publicKeyTokenString.GetHashCode() : name.GetHashCode();
        }
    }

    internal class AssemblyNameComparer : IComparer<System.Reflection.AssemblyName>
    {
        /// <summary>
        /// Lets a single class carry either ordering, chosen when the instance is built.
        /// </summary>
        private delegate int Comparer(System.Reflection.AssemblyName x, System.Reflection.AssemblyName y);

        /// <summary>
        /// InsertComparer wraps InsertCompare and ResolveComparer wraps ResolveCompare; Compare
        /// forwards to whichever delegate the instance holds.
        /// </summary>
        public static AssemblyNameComparer InsertComparer = new AssemblyNameComparer(InsertCompare);
        public static AssemblyNameComparer ResolveComparer = new AssemblyNameComparer(ResolveCompare);
        private readonly Comparer _comparer;

        private AssemblyNameComparer(Comparer comparer)
        {
            _comparer = comparer;
        }

        /// <summary>
        /// Orders by name, then key token, then version. An unsigned x ranks below a signed y, but
        /// a signed x against an unsigned y skips the key step and goes to versions; for example,
        /// same name, x token present, y token empty, versions 1.0 and 2.0 gives -1.
        /// </summary>
        public static int ResolveCompare(System.Reflection.AssemblyName x, System.Reflection.AssemblyName y)
        {
            var compareName = x.Name.CompareTo(y.Name);
            if (compareName != 0)
            {
                return compareName;
            }

            byte[] xkey = x.GetPublicKeyToken();
            byte[] ykey = y.GetPublicKeyToken();
            if (IsNullOrEmpty(xkey))
            {
                if (IsNullOrEmpty(ykey))
                {
                    return 0;
                }

                return -1;
            }

            if (!IsNullOrEmpty(ykey))
            {
                compareName = CompareKeys(xkey, ykey);
                if (compareName != 0)
                {
                    return compareName;
                }
            }

            // A y without a version compares equal to any x version; only after that does an x
            // without a version rank lower.
            if (y.Version == null)
            {
                return 0;
            }

            if (x.Version == null)
            {
                return -1;
            }

            return x.Version.CompareTo(y.Version);
        }

        /// <summary>
        /// Treats same-named entries as equal once either token is missing, so an unsigned and a
        /// signed assembly of the same name compare as 0 without looking at versions.
        /// </summary>
        public static int InsertCompare(System.Reflection.AssemblyName x, System.Reflection.AssemblyName y)
        {
            var compareName = x.Name.CompareTo(y.Name);
            if (compareName != 0)
            {
                return compareName;
            }

            byte[] xkey = x.GetPublicKeyToken();
            byte[] ykey = y.GetPublicKeyToken();
            if (IsNullOrEmpty(xkey) || IsNullOrEmpty(ykey))
            {
                return 0;
            }

            compareName = CompareKeys(xkey, ykey);
            if (compareName != 0)
            {
                return compareName;
            }

            // Both versions null means equal, and x null alone ranks lower; if only y is null,
            // Version.CompareTo(null) returns a positive value.
            if (x.Version == null && y.Version == null)
            {
                return 0;
            }

            if (x.Version == null)
            {
                return -1;
            }

            return x.Version.CompareTo(y.Version);
        }

        private static bool IsNullOrEmpty(byte[] key)
        {
            return (key == null) || (key.Length == 0);
        }

        /// <summary>
        /// Compares byte by byte over the shorter length and returns the sign of the first
        /// difference, for example 0x10 against 0x0f gives 1; arrays that match over that common
        /// span return 0 whatever their lengths.
        /// </summary>
        private static int CompareKeys(byte[] x, byte[] y)
        {
            for (int i = 0; i < x.Length && i < y.Length; i++)
            {
                int diff = x[i] - y[i];
                if (diff != 0)
                {
                    return diff > 0 ? 1 : -1;
                }
            }
            return 0;
        }

        public int Compare(System.Reflection.AssemblyName x, System.Reflection.AssemblyName y)
        {
            return _comparer(x, y);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [XmlType("Component"), XmlInclude(typeof(PluginIdentifier))]
    public abstract class ComponentRuntimeInformation : IEquatable<ComponentRuntimeInformation>
    {
        public abstract IEnumerable<object> GetComponentAttributes(Type type);

        public string Name { get; set; }

        public string Description { get; set; }

        public string Contact { get; set; }

        public string ImageResourceName { get; set; }

        public string PluginTypeName { get; set; }

        public string PluginUri { get; set; }

        [XmlElement("PluginId", typeof(PluginIdentifier))]
        public PluginIdentifier PluginId { get; set; }

        [XmlElement("Trust")]
        public ModuleTrustInformation TrustInformation { get; set; }

        [XmlIgnore]
        public ModuleTrust Trust
        {
            // Without TrustInformation the weak shared default is returned; otherwise the stored
            // information is converted by an explicit cast, and the setter converts the other way.
            get => TrustInformation == null ? ModuleTrust.DefaultTrust : (ModuleTrust)TrustInformation;
            set => TrustInformation = (ModuleTrustInformation)value;
        }

        /// <summary>
        /// Written as an XML schema date, so only the date part of the value is serialized.
        /// </summary>
        [XmlElement(DataType = "date", ElementName = "ReleaseDate")]
        public DateTime ReleaseDate { get; set; }

        public string Author { get; set; }

        public string InstallerId { get; set; }

        public string AppVersion { get; set; }

        [XmlArray("Modules"), XmlArrayItem(typeof(ModuleReference), ElementName = "Module")]
        public ModuleReference[] Modules { get; set; }

        [XmlArray("Dependencies"), XmlArrayItem(typeof(PluginIdentifier), ElementName = "PluginIdentifier")]
        public PluginIdentifier[] Dependencies { get; set; }

        [XmlArray("Assemblies"), XmlArrayItem(typeof(AssemblyInformation), ElementName = "Assembly")]
        public AssemblyInformation[] Assemblies { get; set; }

        /// <summary>
        /// Returns the first assembly whose simple name equals the argument ordinally, or null when
        /// the name is null or empty, the array is null, or nothing matches.
        /// </summary>
        internal AssemblyInformation GetAssembly(string assemblyName)
        {
            if (string.IsNullOrEmpty(assemblyName) || Assemblies == null)
            {
                return null;
            }

            foreach (AssemblyInformation assembly in Assemblies)
            {
                if (((System.Reflection.AssemblyName)assembly).Name == assemblyName)
                {
                    return assembly;
                }
            }

            return null;
        }

        [XmlArray("assemblyBinding"), XmlArrayItem(typeof(DependentAssemblyInformation), ElementName = "dependentAssembly")]
        public DependentAssemblyInformation[] DependentAssemblies { get; set; }

        /// <summary>
        /// Returns the first binding entry whose AssemblyIdentity.Compare reports a match; a null
        /// argument or a null array gives null.
        /// </summary>
        internal DependentAssemblyInformation GetDependentAssembly(AssemblyIdentityInformation assemblyIdentity)
        {
            if (assemblyIdentity == null || DependentAssemblies == null)
            {
                return null;
            }

            foreach (DependentAssemblyInformation dependentAssembly in DependentAssemblies)
            {
                if (dependentAssembly.AssemblyIdentity.Compare(assemblyIdentity))
                {
                    return dependentAssembly;
                }
            }

            return null;
        }

        /// <summary>
        /// A null array is replaced with an empty one, so later code can enumerate
        /// DependentAssemblies without a null check; otherwise each entry validates itself.
        /// </summary>
        internal void Validate()
        {
            if (DependentAssemblies == null)
            {
                DependentAssemblies = new DependentAssemblyInformation[0];
                return;
            }

            foreach (DependentAssemblyInformation dependentAssembly in DependentAssemblies)
            {
                dependentAssembly.Validate();
            }
        }

        /// <summary>
        /// True when any listed assembly matches the identity through
        /// CompareAssemblyIdentityWithName; false for a null array or a null identity.
        /// </summary>
        internal bool IsOwner(AssemblyIdentityInformation dependentAssemblyIdentity)
        {
            return Assemblies != null && dependentAssemblyIdentity != null
                           && Assemblies.Any(assembly => dependentAssemblyIdentity.CompareAssemblyIdentityWithName((System.Reflection.AssemblyName)assembly));
        }

        public string CodeBase { get; set; }

        /// <summary>
        /// Set by the StartMode and StartupAction setters on every assignment, even when the value
        /// does not change; nothing here clears it.
        /// </summary>
        internal bool Changed { get; set; }

        private PluginStartMode startMode;
        public PluginStartMode StartMode
        {
            get => startMode;
            set
            {
                Changed = true;
                startMode = value;
            }
        }

        private PluginStartupAction startupAction;
        public PluginStartupAction StartupAction
        {
            get => startupAction;
            set
            {
                Changed = true;
                startupAction = value;
            }
        }

        /// <summary>
        /// Excluded from XML serialization, so it is never read back from a serialized component.
        /// </summary>
        [XmlIgnore]
        public Type PluginType { get; set; }

        public virtual bool IsLegacy => false;

        internal virtual string GetDeploymentFolder()
        {
            // Only null falls back to Name; an empty DeploymentFolder is returned as it is.
            return DeploymentFolder ?? Name;
        }

        public string DeploymentFolder { get; set; }

        public static bool operator ==(ComponentRuntimeInformation lhs, ComponentRuntimeInformation rhs)
        {
            if (ReferenceEquals(lhs, rhs))
            {
                return true;
            }

            if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            {
                return false;
            }

            // Identity rests only on PluginId, compared with PluginIdentifier's == operator; every
            // other field is ignored.
            return lhs.PluginId == rhs.PluginId;
        }

        public static bool operator !=(ComponentRuntimeInformation lhs, ComponentRuntimeInformation rhs)
        {
            return !(lhs == rhs);
        }

        public override bool Equals(object obj)
        {
            return obj is ComponentRuntimeInformation && this == ((ComponentRuntimeInformation)obj);
        }

        public bool Equals(ComponentRuntimeInformation other)
        {
            return this == other;
        }

        public override int GetHashCode()
        {
            // A null PluginId hashes to 0, matching the equality that treats two null identifiers
            // by that operator.
            return PluginId != null ? PluginId.GetHashCode() : 0;
        }
    }
}
