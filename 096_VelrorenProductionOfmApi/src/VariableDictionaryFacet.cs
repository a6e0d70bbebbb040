using System;
using System.Diagnostics.Contracts;

using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Describes a variable facet.  Which are defined in the 'VariableDictionay.txt'
    /// </summary>
    public class VariableDictionaryFacet
    {
        internal VariableDictionaryFacet()
        {
        }

        internal VariableDictionaryFacet(string groupDisplayName, string facetDisplayName)
        {
            this.GroupName = groupDisplayName;
            this.FacetName = facetDisplayName;
        }

        /// <summary>
        /// The group the facet is associated with.
        /// </summary>
        public string GroupName { get; internal set; }

        /// <summary>
        /// The facet the facet is associated with.
        /// </summary>
        public string FacetName { get; internal set; }

        /// <summary>
        /// Provides a unqiue key for the facet.
        /// </summary>
        /// <returns>a unique key for the facet</returns>
        public override int GetHashCode()
        {
            // Null names hash as an empty string and surrounding whitespace is ignored, so " A"
            // and "A" give the same hash. Swapping group and facet also gives the same sum, which
            // is allowed for a hash but not for equality.
            return (FacetName ?? String.Empty).Trim().GetHashCode() + (GroupName ?? String.Empty).Trim().GetHashCode();
        }

        /// <summary>
        /// Cecks if two facets are equal to each other.
        /// </summary>
        /// <param name="obj">other facet to compare to.</param>
        /// <returns>TRUE if the two facets are the same, FALSE otherwise.</returns>

        public override bool Equals(object obj)
        {
            VariableDictionaryFacet other = obj as VariableDictionaryFacet;
            if (other == null) return false;
            // Compares exactly, with no trimming and no null folding. Names that differ only by
            // whitespace hash alike but are not equal, and a null name does not equal an empty
            // one.
            return other.FacetName == FacetName && this.GroupName == other.GroupName;
        }
    }
}
