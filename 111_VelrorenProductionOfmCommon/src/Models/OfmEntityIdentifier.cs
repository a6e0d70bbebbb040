// Written for this build: the first commit uses this model of the Ofm common assembly but no part
// holds it. Only the members that its callers use.
using System;

namespace Velroren.Production.Ofm.Common.Models
{
    /// <summary>
    /// Names an entity of the workspace by entity name and category, so that it can be kept and
    /// compared without holding the entity. Two identifiers are equal when entity name, category
    /// type and category value match; the display name does not count.
    /// </summary>
    public class OfmEntityIdentifier : IEquatable<OfmEntityIdentifier>
    {
        /// <summary>
        /// The value the entity selector and annotations use for the current entity.
        /// </summary>
        private const string Current = "Current";

        /// <summary>
        /// An identifier of no entity: IsValid is false.
        /// </summary>
        public OfmEntityIdentifier()
        {
        }

        public OfmEntityIdentifier(string entityName, string displayName, string categoryTypeName, string categoryValueName, bool isValid)
        {
            EntityName = entityName;
            DisplayName = displayName;
            CategoryTypeName = categoryTypeName;
            CategoryValueName = categoryValueName;
            IsValid = isValid;
        }

        public string EntityName { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// The name of the entity's CategoryType (Completion, Wellbore, Pattern, PT...).
        /// </summary>
        public string CategoryTypeName { get; set; }

        /// <summary>
        /// The category the entity is listed under, e.g. the PT category's name.
        /// </summary>
        public string CategoryValueName { get; set; }

        public bool IsValid { get; }

        /// <summary>
        /// True for the identifier of the current entity, whose category value is "Current".
        /// </summary>
        public bool IsCurrentEntity => CategoryValueName == Current;

        public bool Equals(OfmEntityIdentifier other)
        {
            return other != null && EntityName == other.EntityName && CategoryTypeName == other.CategoryTypeName
                   && CategoryValueName == other.CategoryValueName;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as OfmEntityIdentifier);
        }

        public override int GetHashCode()
        {
            return (EntityName ?? string.Empty).GetHashCode() ^ (CategoryValueName ?? string.Empty).GetHashCode();
        }
    }
}
