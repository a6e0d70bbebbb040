/*
 * Composite key that treats two instances as equal when they hold the same number of objects and
 * each pair at the same position is equal. Its hash XORs the element hashes.
 */
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	#region Helper Class: Validate Key
	/// <summary>
	/// This class is used to check whether the objects is equal in validating.
	/// </summary>
	public class ValidationObjectsKey
	{
		readonly object[] objects;

		public ValidationObjectsKey(params object[] objects) { this.objects = objects; }

		public override bool Equals(object obj)
		{
			var another = obj as ValidationObjectsKey;
			if (another != null && another.objects.Length == this.objects.Length)
			{
				return this.objects.Select((x, i) => x.Equals(another.objects[i])).All(x => x);
			}
			return false;
		}

		public override int GetHashCode()
		{
			if (objects.Any())
			{
				// XOR ignores order, so the same objects in another order share a hash, yet Equals
				// still tells them apart.
				return objects.Skip(1).Aggregate(objects[0].GetHashCode(), (current, x) => current ^ x.GetHashCode());
			}
			else
			{
				return 0;
			}
		}
	}
	#endregion Helper Class: Validate Key
}
