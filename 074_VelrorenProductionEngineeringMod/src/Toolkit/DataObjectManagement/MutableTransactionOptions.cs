using System;
using System.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
	/// <summary>
	/// Defines mutable transaction options.
	/// <para>Controls concurrency violation detection and behaviors as well as role-based authorization settings.</para>
	/// </summary>
	public sealed class MutableTransactionOptions : TransactionOptions
	{
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public MutableTransactionOptions(TransactionOptions readonlyOptions)
			: base(readonlyOptions.ConcurrencyOptions, readonlyOptions.CommitValidationOptions, readonlyOptions.IsolationLevel, readonlyOptions.LockTimeout)
		{ }

		/// <summary>
		/// Get or set the current role-based authorization and concurrency violation options of this <see cref="TransactionOptions"/> instance.
		/// </summary>
		public new CommitValidationOptions CommitValidationOptions
		{
			get { return base.CommitValidationOptions; }
			set { base.CommitValidationOptions = value; }
		}

		/// <summary>
		/// Get or set the current concurrency behavior of this <see cref="TransactionOptions"/> instance.
		/// </summary>
		public new ConcurrencyOptions ConcurrencyOptions
		{
			get { return base.ConcurrencyOptions; }
			set { base.ConcurrencyOptions = value; }
		}

		/// <summary>
		/// Get or set the current isolation level of this instance.
		/// </summary>
		public new IsolationLevel IsolationLevel
		{
			get { return base.IsolationLevel; }
			set { base.IsolationLevel = value; }
		}

		/// <summary>
		/// Get or sets the current lock timeout.
		/// </summary>
		public new TimeSpan? LockTimeout
		{
			get { return base.LockTimeout; }
			set { base.LockTimeout = value; }
		}

		/// <summary>
		/// Actual, non-virtual read-only state.
		/// </summary>
		public override sealed bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Provides an 'actually readonly' version of this object to the backing structures.
		/// </summary>
		/// <returns>A clone of <c>this</c>, but represented by a <see cref="TransactionOptions"/>.</returns>
		public override TransactionOptions AsReadOnly()
		{
			// A new base-typed copy is returned so later setter calls on this mutable instance do
			// not affect the snapshot handed out.
			return new TransactionOptions(this);
		}
	}
}
