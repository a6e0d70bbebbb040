// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;
using System.Linq;
using Velroren.Production.Ofm.Api.PlugIn;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// Names a type well result by name, version, phase and P-type (P10, P50...). Two identifiers
    /// are equal when all four match. It is saved with the analyses that list type wells (109's
    /// type well manager keeps its selection in an OfmList of them).
    /// </summary>
    public class TypeWellIdentifier : AnalysisProperty<TypeWellIdentifier>, IEquatable<TypeWellIdentifier>
    {
        public string Name
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string Version
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string Phase
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        public string PType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }

        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            typeBuilder.AddProperty(this, x => x.Name).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Version).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Phase).SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.PType).SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }

        /// <summary>
        /// The four names joined, a key for caches.
        /// </summary>
        public string Key => string.Join("|", Name, Version, Phase, PType);

        /// <summary>
        /// The name with the phase and P type that tell apart type wells of one name, for
        /// example "Sample_0 (Oil, P50)".
        /// </summary>
        public string DisplayName
        {
            get
            {
                var details = new[] { Phase, PType }.Where(x => !string.IsNullOrEmpty(x)).ToArray();
                return details.Length == 0 ? Name : Name + " (" + string.Join(", ", details) + ")";
            }
        }

        public bool Equals(TypeWellIdentifier other)
        {
            return other != null && Key == other.Key;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as TypeWellIdentifier);
        }

        public override int GetHashCode()
        {
            return Key.GetHashCode();
        }
    }
}
