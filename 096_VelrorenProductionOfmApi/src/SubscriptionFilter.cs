using System;

namespace Velroren.Production.Ofm.Api
{
	/// <summary>
	/// Subscription filter for a single collection
	/// </summary>
	internal struct SubscriptionFilter : IEquatable<SubscriptionFilter>
	{
		/// <summary>
		/// Path prefix filter to apply to events
		/// </summary>
		private readonly string _pathPrefix;

		/// <summary>
		/// Action filter to apply
		/// </summary>
		private readonly ChangeAction _actions;

		/// <summary>
		/// Path prefix filter to apply to events
		/// </summary>
		public string PathPrefix
		{
			get { return _pathPrefix; }
		}

		/// <summary>
		/// Action filter to apply
		/// </summary>
		public ChangeAction Actions
		{
			get { return _actions; }
		}

		/// <summary>
		/// Create a new subscription filter
		/// </summary>
		/// <param name="pathPrefix">Path prefix to allow</param>
		/// <param name="actions">Actions to allow</param>
		public SubscriptionFilter(string pathPrefix, ChangeAction actions = ChangeAction.Added | ChangeAction.Removed | ChangeAction.Changed | ChangeAction.Reset)
		{
			// Both null and empty prefixes are rejected, so every constructed filter has a prefix
			// to compare and hash.
			if (string.IsNullOrEmpty(pathPrefix))
			{
				throw new ArgumentException("Pathprefix cannot be empty or null");
			}

			_pathPrefix = pathPrefix;
			_actions = actions;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>
		/// A 32-bit signed integer that is the hash code for this instance.
		/// </returns>
		public override int GetHashCode()
		{
			// Relies on the non-null prefix the constructor guarantees; equal prefix and actions
			// always give equal hashes, matching the equality rule.
			return _pathPrefix.GetHashCode() ^ _actions.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param>
		public override bool Equals(object obj)
		{
			// A null or non-filter argument yields false instead of throwing.
			return obj is SubscriptionFilter && Equals((SubscriptionFilter)obj);
		}

		/// <summary>
		/// Compare equality
		/// </summary>
		public static bool operator ==(SubscriptionFilter a, SubscriptionFilter b)
		{
			// The prefix comparison is ordinal and case-sensitive, and actions must match exactly:
			// Added|Removed does not equal Added.
			return a.PathPrefix == b.PathPrefix && a.Actions == b.Actions;
		}

		/// <summary>
		/// Compare non-equality
		/// </summary>
		public static bool operator !=(SubscriptionFilter a, SubscriptionFilter b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Compare to an other subscription filter
		/// </summary>
		/// <param name="other">the other value to compare to</param>
		/// <returns><c>true</c> if the values are equal</returns>
		public bool Equals(SubscriptionFilter other)
		{
			// Routed through the operator so all equality paths agree.
			return this == other;
		}
	}
}
