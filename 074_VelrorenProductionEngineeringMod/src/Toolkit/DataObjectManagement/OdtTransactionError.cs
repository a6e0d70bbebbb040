using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	/// Represents an error during a transaction
	/// </summary>
	[global::System.Serializable]
	public class OdtTransactionError: global::System.Runtime.Serialization.ISerializable
	{
		private Exception m_InnerException;
		private Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.TransactionErrorTypes m_ErrorType;
		private Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable m_DataObject;
		private List<string> m_OtherErrors;

		/// <summary>
		/// The DataObject/DictionaryObject for which the concurrency problem occured
		/// </summary>
		public Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable DataObject { get { return m_DataObject; } }
		
		/// <summary>
		/// The kind of transaction error
		/// </summary>
		public Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.TransactionErrorTypes ErrorType { get { return m_ErrorType; }
			// Internal so the toolkit can widen the flags after construction; callers outside only
			// read them.
			internal set { m_ErrorType = value; } }

		/// <summary>
		/// An inner exception from the database
		/// </summary>
		public Exception InnerException { get { return m_InnerException; } }

		/// <summary>
		/// A List of mandatory Attributes, that were missing.
		/// This list only contains entries if the TransactionErrorType "MissingMandatoryAttribute" is present
		/// </summary>
		public IList<string> MissingAttributes { get { return m_MissingAttributes.AsReadOnly(); } }

		/// <summary>
		/// A list of other errors that are not connected to a specific attribute, but the whole dictionary object/dataobject.
		/// This list only contains entries if the TransactionError "MissingMandatoryAttribute is not present."
		/// </summary>
		public IList<string> OtherErrors { get { return (m_OtherErrors ?? new List<string>()).AsReadOnly(); } }

		/// <summary>
		/// Checks, if the error was a concurrency violation
		/// </summary>
		public bool IsConcurrencyViolation { get { return m_ErrorType.HasFlag(TransactionErrorTypes.ConcurrencyViolation); } }
		
		private List<string> m_MissingAttributes = new List<string>();
		
		/// <summary>
		/// The error type passed here is the starting set of flags; AddMissingAttribute and
		/// AddOtherError only add to it.
		/// </summary>
		internal OdtTransactionError(Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable dataObject, TransactionErrorTypes errorType)
		{
			m_ErrorType = errorType;
			m_DataObject = dataObject;
		}

		/// <summary>
		/// Same as the two-argument form but keeps the database exception that caused the error.
		/// </summary>
		internal OdtTransactionError(Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache.IDictionaryObject dataObject, TransactionErrorTypes errorType, Exception innerException)
			: this((Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable)dataObject, errorType)
		{
			m_InnerException = innerException;
		}

		
		/// <summary>
		/// Deserializes a Transaction Error
		/// </summary>
		protected OdtTransactionError(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base()
		{
			// The data object is re-resolved from its durable id rather than stored; if the source
			// or object cannot be found, DataObject stays null.
			Velroren.Production.Engineering.Model.Infrastructure.Data.INuDataSource ds = Velroren.Production.Engineering.Model.Infrastructure.Data.NuDataManager.GetSource(info.GetString("DataSourceId"));
			if (ds != null)
			{
				Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId id = new Velroren.Production.Engineering.Model.Infrastructure.Data.DurableId(info.GetString("DurableId"));
				
				Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable oid = (Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable)ds.Resolve(id);
				if (oid != null)
				{
					this.m_DataObject = oid;
				}
			}
			
			// Entries are read back by the same keys GetObjectData writes; renaming a key on one
			// side breaks round-tripping of stored errors.
			m_MissingAttributes = (List<string>)info.GetValue("MissingAttributes", typeof(List<string>));
			m_OtherErrors = (List<string>)info.GetValue("OtherErrors", typeof(List<string>));
			m_ErrorType = (TransactionErrorTypes)info.GetValue("ErrorType", typeof(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.TransactionErrorTypes));
		}

		/// <summary>
		/// Serializes a transaction error
		/// </summary>
		public virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("DataSourceId", m_DataObject.DurableId.Source);
			info.AddValue("DurableId", m_DataObject.DurableId.ToString());
			info.AddValue("MissingAttributes", this.m_MissingAttributes);
			info.AddValue("OtherErrors", this.m_OtherErrors);
			info.AddValue("ErrorType", this.m_ErrorType);
		}
		
		internal void AddMissingAttribute(string attr)
		{
			if (!this.m_MissingAttributes.Contains(attr))
			{
				this.m_MissingAttributes.Add(attr);
			}
			// Adding the same attribute twice keeps one list entry, but the flag is set on every
			// call so ErrorType always reflects a missing attribute.
			this.m_ErrorType |= TransactionErrorTypes.MissingMandatoryAttribute;
		}
		
		internal void AddOtherError(string error, TransactionErrorTypes errorTypes)
		{
			// The list is created lazily; OtherErrors hands out an empty read-only list while
			// nothing has been added.
			if (this.m_OtherErrors == null)
			{
				this.m_OtherErrors = new List<string>();
			}
			this.m_OtherErrors.Add(error);
			// Flags are OR-ed in, so one error can carry several kinds at once and none is ever
			// cleared here.
			this.m_ErrorType |= errorTypes;
		}
	}
}
