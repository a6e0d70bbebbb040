namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Stores ItemTypes and PropertyNames to retrieve corresponding validation rules
    /// </summary>
    public class ValidationRuleKey
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemType">Type name of the item</param>
        /// <param name="propertyName">Name of the property</param>
        public ValidationRuleKey(string itemType, string propertyName)
        {
            ItemType = itemType;
            PropertyName = propertyName;
        }

        /// <summary>
        /// Type name of the Item.
        /// </summary>
        public string ItemType { get; }

        /// <summary>
        /// Name of the property.
        /// </summary>
        public string PropertyName { get; }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            var oth = obj as ValidationRuleKey;

            return obj != null && oth != null && Equals(ItemType, oth.ItemType) && Equals(PropertyName, oth.PropertyName);
        }

        /// <summary>
        /// Returns a hash code for this object instance.
        /// </summary>
        /// <returns>
        /// A hash code for this object instance, suitable for the use in hash tables and similar data structures.
        /// </returns>
        public override int GetHashCode()
        {
            return ItemType.GetHashCode() ^ PropertyName.GetHashCode();
        }
    }
}
