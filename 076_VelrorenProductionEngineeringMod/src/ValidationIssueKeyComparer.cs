using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Just implements <see cref="IEqualityComparer{T}"/> over <see cref="ValidationIssueKey"/>.
    /// </summary>
    public class ValidationIssueKeyComparer : IEqualityComparer<ValidationIssueKey>
    {
        /// <summary>
        /// Determines whether the specified objects are equal.
        /// </summary>
        /// <param name="key1">The first object to compare.</param>
        /// <param name="key2">The second object to compare.</param>
        /// <returns>
        /// true if the specified objects are equal; otherwise, false.
        /// </returns>
        public bool Equals(ValidationIssueKey key1, ValidationIssueKey key2)
        {
            return key1 != null && key2 != null 
                && Equals(key1.RootItem, key2.RootItem)
                && Equals(key1.PropertyOwner, key2.PropertyOwner)
                && Equals(key1.Property, key2.Property);
        }

        /// <summary>
        /// Returns a hash code for the specified object.
        /// </summary>
        /// <param name="key">The <see cref="T:System.Object" /> for which a hash code is to be returned.</param>
        /// <returns>
        /// A hash code for the specified object.
        /// </returns>
        public int GetHashCode(ValidationIssueKey key)
        {
            return key.RootItem.GetHashCode() ^ key.PropertyOwner.GetHashCode() ^ key.Property.GetHashCode();
        }
    }
}
