namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Data.Common;
    using global::System.Runtime.Serialization;
    using Connection;
    using Query;
    using NuSystem = Engineering.Model.Infrastructure.System;

    /// <summary>
    /// The exception that is thrown when a transaction defect occurs. This exception class 
    /// provides information about the error which occurred during the save operation.
    /// </summary>
    [Serializable]
    public class OdtTransactionItemException : OdtTransactionException
    {
        /// <summary>
        /// Which of these are set depends on the constructor, so any of them may be null.
        /// </summary>
        private OdtTransactionItem m_TransactionItem;
        private IStructuredQuery m_Query;
        private IList<IValueOperand> m_Parameters;
        private IDbCommand m_Command;
        private IList<OdtTransactionItem> m_BatchedTransactionItems;

        /// <summary>
        /// The OdtTransactionItem that caused the exception.
        /// </summary>
        public OdtTransactionItem TransactionItem
        {
            get { return m_TransactionItem; }
        }

        /// <summary>
        /// The Transaction Items that together caused the exception.
        /// </summary>
        public IList<OdtTransactionItem> BatchedTransactionItems
        {
            get { return m_BatchedTransactionItems; }
        }

        /// <summary>
        /// The IStructuredQuery used when the exception occurred.
        /// </summary>
        public IStructuredQuery Query
        {
            get { return m_Query; }
        }

        /// <summary>
        /// The query parameters for the IStructuredQuery used when the exception occurred.
        /// </summary>
        public IList<IValueOperand> QueryParameters
        {
            get { return m_Parameters; }
        }

        /// <summary>
        /// The command that was executed when the exception occurred.
        /// </summary>
        public IDbCommand Command
        {
            get { return m_Command; }
        }

        /// <summary>
        /// The inner DbException that triggered this transaction exception.
        /// </summary>
        public DbException InnerDbException
        {
            // Null when there is no inner exception or when it is not a DbException.
            get { return this.InnerException as DbException; }
        }

        /// <summary>
        /// The error types are taken as given, and the item, query, parameters and command stay
        /// null.
        /// </summary>
        internal OdtTransactionItemException(TransactionErrorTypes errorTypes, string message, Exception innerException) :
            base(errorTypes, message, innerException)
        {
        }

        /// <summary>
        /// No message or inner exception is passed, so the base defaults apply and ErrorTypes is
        /// not analysed.
        /// </summary>
        internal OdtTransactionItemException(OdtTransactionItem item,
                                             IStructuredQuery query,
                                             IList<IValueOperand> queryParameters,
                                             IDbCommand command)
        {
            m_TransactionItem = item;
            m_Query = query;
            m_Parameters = queryParameters;
            m_Command = command;
        }

        internal OdtTransactionItemException(OdtTransactionItem item,
                                             IStructuredQuery query,
                                             IList<IValueOperand> queryParameters,
                                             IDbCommand command,
                                             string message) :
                                                base(message)
        {
            m_TransactionItem = item;
            m_Query = query;
            m_Parameters = queryParameters;
            m_Command = command;
        }

        internal OdtTransactionItemException(IList<OdtTransactionItem> items,
                                             IStructuredQuery query,
                                             IList<IValueOperand> queryParameters,
                                             IDbCommand command,
                                             string message,
                                             Exception innerException) :
                                                base(message, innerException)
        {
            // A null list leaves both TransactionItem and BatchedTransactionItems null.
            if (items != null)
            {
                // Several items go only to BatchedTransactionItems and TransactionItem stays null.
                // A single item goes only to TransactionItem.
                if (items.Count > 1)
                {
                    m_BatchedTransactionItems = items;
                }
                else
                {
                    m_TransactionItem = items[0];
                }
            }
            m_Query = query;
            m_Parameters = queryParameters;
            m_Command = command;

            // Get transaction error type
            DbException dbException = innerException as DbException;
            if (dbException != null)
            {
                // This runs only for a DbException. In that case command must not be null, because
                // its Connection selects the service provider.
                AbstractDataSourceServiceProvider serviceProvider = (AbstractDataSourceServiceProvider)NuSystem.NuSystem.Services.GetService(command.Connection, typeof(AbstractDataSourceServiceProvider));
                // Without a provider for the connection, ErrorTypes keeps the value set by the
                // base constructor.
                if (serviceProvider != null)
                {
                    ErrorTypes = serviceProvider.AnalyzeDBException(dbException);
                }
            }
        }

        /// <summary>
        /// This is used by the formatter to deserialize the exception.
        /// </summary>
        /// <param name="serializationInfo">Serialisation info</param>
        /// <param name="context">Context to serialise to</param>
        protected OdtTransactionItemException(SerializationInfo serializationInfo, StreamingContext context) :
            base(serializationInfo, context)
        {
        }

        /// <summary>
        /// Sets the System.Runtime.Serialization.SerializationInfo with information about
        /// an exception.
        /// </summary>
        /// <param name="info">Serialization info to write to</param>
        /// <param name="context">Context to serialize to</param>
        [global::System.Security.Permissions.SecurityPermission(global::System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            NuSystem.ArgumentValidation.CheckForNullReference(info, "info");
            base.GetObjectData(info, context);
            // Only the item and the command text are written, and a missing command is stored as
            // null. The query, parameters and batched items are not serialised.
            info.AddValue("Item", m_TransactionItem);
            info.AddValue("Command", m_Command != null ? m_Command.CommandText : null);
        }
    }
}
