using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	/// A Transactionitem
	/// </summary>
	[global::System.Serializable]
	public class OdtTransactionItem: global::System.Runtime.Serialization.ISerializable
	{
		IDictionaryObjectEx m_Obj;
		IDictionary<string, object> m_AllValues;
		byte m_ItemType;

		/// <summary>
		/// Initializes a new instance of the OdtTransactionItem for updates
		/// </summary>
		public OdtTransactionItem(IDictionaryObjectEx obj, IDictionary<string, object> updateValues)
		{
			// The check rejects both null and any object that is not a DataObject.
			if (!(obj is DataObject))
			{
				throw new ArgumentException(ResourceHelper.SimpleException_NullDataObject);
			}
			if (updateValues == null)
			{
				throw new global::System.ArgumentNullException("updateValues");
			}
			this.m_ItemType = (byte)TransactionItem.ItemType.Update;
			this.m_Obj = obj;
			this.m_AllValues = updateValues;
		}

		/// <summary>
		/// Initializes a new instance of the OdtTransactionItem for new creation.
		/// Normally both arguments are null, only in exceptional cases a mapping between objects and attributes is necessary
		/// </summary>
		public OdtTransactionItem(IDictionaryObjectEx obj, IDictionary<string, object> createValues, IDictionary<string, object> updateValues)
		{
			if (!(obj is DataObject))
			{
				throw new ArgumentException(ResourceHelper.SimpleException_NullDataObject);
			}
			// At least one dictionary is required; an empty one is accepted.
			if (createValues == null && updateValues == null)
			{
				throw new ArgumentNullException("initialValues and updateValues");
			}
			this.m_ItemType = (byte)TransactionItem.ItemType.Create;
			this.m_Obj = obj;
			if (updateValues != null)
			{
				// The caller's update dictionary is used directly and the create values are merged
				// into it, so the caller sees those additions.
				this.m_AllValues = updateValues;

				// Update values win: a create value is added only if the same key is not already
				// present.
				if (createValues != null && createValues.Count > 0)
				{
					foreach (KeyValuePair<string, object> kvp in createValues)
					{
						if (!this.m_AllValues.ContainsKey(kvp.Key))
						{
							this.m_AllValues.Add(kvp.Key,kvp.Value);
						}
					}

				}
			}
			else
			{
				// With no update values the create dictionary is kept by reference as Fields.
				this.m_AllValues = createValues;
			}
		}

		/// <summary>
		/// Initializes a new instance of the OdtTransactionItem for deleting
		/// The other arguments are ignored
		/// </summary>
		public OdtTransactionItem(IDictionaryObjectEx obj)
		{
			if (!(obj is DataObject))
			{
				throw new ArgumentException(ResourceHelper.SimpleException_NullDataObject);
			}
			this.m_ItemType = (byte)TransactionItem.ItemType.Delete;
			this.m_Obj = obj;
			// Delete items carry an empty field set so Fields is never null for them.
			this.m_AllValues = new global::System.Collections.Generic.Dictionary<string, object>();
		}

		/// <summary>
		/// Deserializes a Transaction item
		/// </summary>
		protected OdtTransactionItem(global::System.Runtime.Serialization.SerializationInfo serializationInfo, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The object is looked up again from its durable id; the cast fails if the resolved
			// object is not an IDictionaryObjectEx.
			m_Obj = (IDictionaryObjectEx)Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.Resolve(new Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId(serializationInfo.GetString("DurableId")));
			m_ItemType = serializationInfo.GetByte("Type");
			try
			{
				// Values is written only when the dictionary is ISerializable, so its absence is
				// expected and leaves Fields null.
				m_AllValues = (global::System.Collections.Generic.IDictionary<string, object>)serializationInfo.GetValue("Values", typeof(global::System.Collections.Generic.IDictionary<string, object>));
			}
			catch(global::System.Runtime.Serialization.SerializationException) {}  // handle the case when the value is not serialized
		}
		
		#region Properties
		/// <summary>
		/// The type of this transaction Item
		/// </summary>
		public TransactionItem.ItemType Type { get { return (TransactionItem.ItemType)m_ItemType; } }

		/// <summary>
		/// The DataObject/DictionaryObject
		/// </summary>
		public IDictionaryObjectEx Obj { get { return m_Obj; } }

		/// <summary>
		/// All the attributes of this transaction item.
		/// The collection contains the original and the updated ones
		/// </summary>
		public IDictionary<string, object> Fields { get { return m_AllValues; } }
		#endregion
		
		/// <summary>
		/// Serializes the Transaction Item
		/// </summary>
		public virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("DurableId", this.m_Obj.DurableId);
			info.AddValue("Type", this.m_ItemType);
			// A dictionary that is not ISerializable is left out, and the item loses its field
			// values after a round trip.
			if (m_AllValues is global::System.Runtime.Serialization.ISerializable)
			{
				info.AddValue("Values", m_AllValues);
			}
		}
	}
}
