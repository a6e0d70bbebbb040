/*
 * Declares a key/value store exposed as a Hashtable that callers can also enumerate and step
 * through directly.
 */
using System.Collections;

namespace Velroren.Production.Gis.Data
{
	public interface IAttributes : IEnumerable, IEnumerator
	{
		Hashtable Attributes { set; get; }
		void Add(object attributeKey, object attributeValue);
		object GetValue(object attributeKey);
	}
}
