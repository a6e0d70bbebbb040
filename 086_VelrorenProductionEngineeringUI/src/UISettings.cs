/*
 * Base for serializable UI settings identified by a key, writing a version number and the key
 * before any values a subclass adds.
 */
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.UI
{
	public abstract class UISettings : ISerializable
	{
		protected UISettings(SerializationInfo si, StreamingContext context)
		{
			// Only the key is read back; the "version" value that GetObjectData writes is not read
			// here.
			Key = (string)si.GetValue("key", typeof (string));
		}

		protected UISettings(string key)
		{
			Key = key;
		}

		public string Key { get; private set; }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("version", _version);
			info.AddValue("key", Key);

			// Subclasses add their own values after the version and key.
			OnGetObjectData(info, context);
		}

		protected virtual void OnGetObjectData(SerializationInfo info, StreamingContext context) { }
		
		#region Implementation
		private const int _version = 2;
		#endregion
	}
}
