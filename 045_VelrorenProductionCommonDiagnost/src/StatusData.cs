/*
 * Plain, mutable holder for the fields of a single status entry, exposed as IStatusEntry with
 * virtual properties that subclasses may override. It can start empty, or take a one-time snapshot
 * from an IStatusReader.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Velroren.Production.Common.Diagnostics
{
	public class StatusData : IStatusEntry
	{
		private StatusEntryKind kind;
		private DateTime timestamp;
		private Guid classification;
		private string message;
		private string description;
		private IEnumerable<KeyValuePair<string, string>> additionalProperties;

		public StatusData ()
		{
		}

		/// <summary>
		/// A null source throws NullReferenceException on the first access. Additional properties
		/// are copied into an array, so later changes to the source sequence are not seen, while
		/// null stays null.
		/// </summary>
		public StatusData (IStatusReader source)
		{
			kind = source.Kind;
			timestamp = source.Timestamp;
			classification = source.Classification;
			message = source.Message;
			description = source.Description;
			if (source.AdditionalProperties != null) {
				additionalProperties = source.AdditionalProperties.ToArray ();
			}
		}



		public virtual StatusEntryKind Kind {
			get { return kind; }
			set { kind = value; }
		}

		public virtual DateTime Timestamp {
			get { return timestamp; }
			set { timestamp = value; }
		}

		public virtual Guid Classification {
			get { return classification; }
			set { classification = value; }
		}

		public virtual string Message {
			get { return message; }
			set { message = value; }
		}

		public virtual string Description {
			get { return description; }
			set { description = value; }
		}

		public virtual IEnumerable<KeyValuePair<string, string>> AdditionalProperties {
			get { return additionalProperties; }
			set { additionalProperties = value; }
		}
	}
}
