/*
 * Carries the failures of one transaction as a database exception: a map from each affected object
 * to its OdtTransactionError, plus one flag set that sums up the error kinds. SetErrors installs
 * the map and folds each entry's ErrorType into that summary. The serialization constructor and
 * GetObjectData write and read the same two extra entries on top of the base exception data.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	/// An Exception that is raised by the Datasource (eg. Mandatory Check, RoundTrip etc.)
	/// </summary>
	[global::System.Serializable]
	public class OdtTransactionException: global::System.Data.Common.DbException
	{
		/// <summary>
		/// One OdtTransactionError per data or dictionary object, looked up by that object.
		/// </summary>
		private IDictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionError> m_Errors;
		private TransactionErrorTypes m_ErrorTypes;

		/// <summary>
		/// The summary of all the local errors
		/// </summary>
		public TransactionErrorTypes ErrorTypes { get { return m_ErrorTypes; } protected set{ m_ErrorTypes = value;} }

		/// <summary>
		/// All the errors in the transaction.
		/// They are grouped according to their DataObject/DictionaryObject
		/// </summary>
		public IDictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, OdtTransactionError> Errors { get { return m_Errors; } }

		/// <summary>
		/// Starts with an empty map, so callers can add to or enumerate Errors without building one
		/// first.
		/// </summary>
		public OdtTransactionException()
			: base()
		{
			this.m_Errors = new global::System.Collections.Generic.Dictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionError>();
		}

		public OdtTransactionException(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.TransactionErrorTypes errorTypes, string message, Exception exception)
			: base(message, exception)
		{
			this.m_ErrorTypes = errorTypes;
		}

		public OdtTransactionException(string message)
			: base(message)
		{
			this.m_Errors = new global::System.Collections.Generic.Dictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionError>();
		}

		public OdtTransactionException(string message, Exception innerException)
			: base(message, innerException)
		{
			this.m_Errors = new global::System.Collections.Generic.Dictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionError>();
		}

		/// <summary>
		/// The caller's dictionary is kept as given, not copied. ErrorTypes is not computed from it
		/// here; only SetErrors or the protected setter fills the summary.
		/// </summary>
		public OdtTransactionException(string message, global::System.Collections.Generic.IDictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionError> errors)
			: base(message)
		{
			this.m_Errors = errors;
		}
		
		/// <summary>
		/// Deserializes an Exception
		/// </summary>
		protected OdtTransactionException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// The key names must match the ones GetObjectData writes, or GetValue throws while
			// deserializing.
			m_Errors = (IDictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionError>)info.GetValue("Errors", typeof(IDictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionError>));
			m_ErrorTypes = (TransactionErrorTypes)info.GetValue("ErrorTypes",typeof(Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.TransactionErrorTypes));
		}

		/// <summary>
		/// Serializes the Exception
		/// </summary>
		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
		{
			// The base data goes first so the message and inner exception survive the round trip.
			base.GetObjectData(info, context);
			info.AddValue("Errors", this.m_Errors);
			info.AddValue("ErrorTypes",this.m_ErrorTypes);
		}
		
		internal void SetErrors(global::System.Collections.Generic.IDictionary<Velroren.Production.Engineering.Model.Infrastructure.Data.INuIdentifiable, Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtTransactionError> errors)
		{
			this.m_Errors = errors;
			// Starts from the current summary, so flags given to the constructor or setter are
			// kept and only added to.
			TransactionErrorTypes temp = this.m_ErrorTypes;
			foreach (OdtTransactionError odtTransactionErr in errors.Values)
			{
				// Bitwise OR merges the flags. If the summary holds ConcurrencyViolation and one
				// error holds MissingMandatoryAttribute, the result holds both, and duplicate
				// flags have no further effect.
				temp |= odtTransactionErr.ErrorType;
			}
			this.m_ErrorTypes = temp;
		}
	}
}
