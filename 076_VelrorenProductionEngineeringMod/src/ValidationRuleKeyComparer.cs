using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Validation Rule Key Comparer
	/// <summary>
	/// This class is used to return the hash code for key between item type and property name.
	/// </summary>
	public class ValidationRuleKeyComparer : IEqualityComparer<ValidationRuleKey>
	{
		#region IEqualityComparer<ValidationRuleKey> Members
		public bool Equals(ValidationRuleKey key1, ValidationRuleKey key2)
		{
			return key1 != null &&
				   key2 != null &&
				   Equals(key1.ItemType, key2.ItemType) &&
				   Equals(key1.PropertyName, key2.PropertyName);
		}

		public int GetHashCode(ValidationRuleKey key)
		{
			return key.ItemType.GetHashCode() ^ key.PropertyName.GetHashCode();
		}
		#endregion
	}
	#endregion Validation Rule Key Comparer
}
