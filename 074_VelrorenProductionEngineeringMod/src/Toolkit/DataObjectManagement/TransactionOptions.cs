using System;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	/// Defines transaction options. Controls concurrency violation detection and behaviors as well as role-based authorization settings.
	/// </summary>
    public class TransactionOptions : IEquatable<TransactionOptions>
    {
		/// <summary>
		/// Default are the concurrency violation detection option and role-based authorization 'validate' in combination.
		/// </summary>
		const CommitValidationOptions DefaultCommitValidationOptions = CommitValidationOptions.Validate;

        /// <summary>
        /// Backing store for the <see cref="ConcurrencyBehavior"/> property
        /// </summary>
        private ConcurrencyOptions m_ConcurrencyBehavior;

		/// <summary>
		/// Backing store for the <see cref="CommitValidationOptions"/> property.
		/// </summary>
		private CommitValidationOptions m_CommitValidationOptions = DefaultCommitValidationOptions;

        /// <summary>
        /// Backing store for the <see cref="IsolationLevel"/> property
        /// </summary>
        private IsolationLevel m_IsolationLevel;

        /// <summary>
        /// Backing store for the <see cref="LockTimeout"/> property
        /// </summary>
        private TimeSpan? m_LockTimeout;

		/// <summary>
		/// Get the current role-based authorization and concurrency violation options of this <see cref="TransactionOptions"/> instance.
		/// </summary>
		public CommitValidationOptions CommitValidationOptions
		{
			// The setters are protected so that only the mutable subclass exposes writing; base
			// instances stay fixed after construction.
			get { return m_CommitValidationOptions; }
			protected set { m_CommitValidationOptions = value; }
		}

		/// <summary>
		/// Get the current concurrency behavior of this <see cref="TransactionOptions"/> instance.
		/// </summary>
		public ConcurrencyOptions ConcurrencyOptions
		{
			get { return m_ConcurrencyBehavior; }
			protected set { m_ConcurrencyBehavior = value; }
		}

        /// <summary>
        /// Get the current isolation level of this instance.
        /// </summary>
        public IsolationLevel IsolationLevel
        {
            get { return m_IsolationLevel; }
			protected set { m_IsolationLevel = value; }
        }

        /// <summary>
        /// Get the current lock timeout.
        /// </summary>
        public TimeSpan? LockTimeout
        {
            get { return m_LockTimeout; }
			protected set { m_LockTimeout = value; }
        }

		/// <summary>
		/// Actual, not virtual read-only state.
		/// </summary>
		public virtual bool IsReadOnly
		{
			// A plain TransactionOptions is read-only because no public setter is reachable;
			// MutableTransactionOptions overrides this to false.
			get { return true; } 
		}  

		/// <summary>
		/// Construct a <see cref="TransactionOptions"/>
		/// </summary>
		public TransactionOptions(ConcurrencyOptions concurrencyOptions, 
							      CommitValidationOptions commitValidationOptions, 
								  IsolationLevel isolationLevel, TimeSpan? lockTimeout)
		{
			// it would add little value to add argument constraint checks here
			m_ConcurrencyBehavior = concurrencyOptions;
			// Values are stored unchecked, so any enum combination or negative timeout is accepted
			// as given.
			m_CommitValidationOptions = commitValidationOptions;
			m_IsolationLevel = isolationLevel;
			m_LockTimeout = lockTimeout;
		}

		/// <summary>
		/// Construct a <see cref="TransactionOptions"/> with the default validation options.
		/// </summary>
		public TransactionOptions(ConcurrencyOptions concurrencyOptions, IsolationLevel isolationLevel, TimeSpan? lockTimeout)
			: this(concurrencyOptions, DefaultCommitValidationOptions, isolationLevel, lockTimeout)
		{
		}

		/// <summary>
		/// Copy construct a <see cref="TransactionOptions"/> with a different isolation level.
		/// </summary>
		public TransactionOptions(TransactionOptions other, IsolationLevel newLevel)
            : this(other.ConcurrencyOptions, other.CommitValidationOptions, newLevel, other.LockTimeout)
        {
        }

		/// <summary>
		/// Copy construct a <see cref="TransactionOptions"/>
		/// </summary>
		public TransactionOptions(TransactionOptions other)
            : this(other.ConcurrencyOptions, other.CommitValidationOptions, other.IsolationLevel, other.LockTimeout)
        {
        }

		#region IEquatable<TransactionOptions> Members

		/// <summary>
		/// Defines equality for a <see cref="TransactionOptions"/>.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (obj is TransactionOptions)
			{
				TransactionOptions otherOptions = (TransactionOptions)obj;

				return this.Equals(otherOptions);
			}

			return false;
		}

		/// <summary>
		/// <see cref="IEquatable{T}"/> overload..
		/// </summary>
		public bool Equals(TransactionOptions other)
		{
			if (other == null)
			{
				return false;
			}

			// Nullable comparison makes a null LockTimeout equal only to another null, so
			// Optimistic and Pessimistic differ on timeout as well as on the other fields.
			return (this.ConcurrencyOptions == other.ConcurrencyOptions &&
					this.CommitValidationOptions == other.CommitValidationOptions &&
					this.LockTimeout == other.LockTimeout &&
					this.IsolationLevel == other.IsolationLevel);
		}

		/// <summary>
		/// Get the hash code for the given <see cref="TransactionOptions"/>.
		/// </summary>
		public override int GetHashCode()
		{
			// Built from the fields Equals compares, so instances that Equals reports equal hash
			// the same.
			return ConcurrencyOptions.GetHashCode() ^ CommitValidationOptions.GetHashCode() ^
				LockTimeout.GetHashCode() ^ IsolationLevel.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Provides a read-only version of this object.
		/// </summary>
		/// <returns>This instance.</returns>
		public virtual TransactionOptions AsReadOnly()
		{
			// Returning this is sufficient because the base type exposes no public setters.
			return this;
		}

        /// <summary>
        /// Represents a recommended option set for optimistic transactions.
        /// </summary>
        public static readonly TransactionOptions Optimistic = new TransactionOptions(ConcurrencyOptions.DetectConcurrencyViolations, IsolationLevel.ReadCommitted, null);

        /// <summary>
        /// Represents a recommended option set for pessimistic transactions.
        /// </summary>
        public static readonly TransactionOptions Pessimistic = new TransactionOptions(ConcurrencyOptions.LockInPersistentStore | ConcurrencyOptions.DetectConcurrencyViolations, IsolationLevel.Serializable, TimeSpan.Zero);

        /// <summary>
        /// Represents the default options set.
        /// </summary>
        public static readonly TransactionOptions Default = new TransactionOptions(ConcurrencyOptions.None, IsolationLevel.ReadCommitted, null);
    }
}
