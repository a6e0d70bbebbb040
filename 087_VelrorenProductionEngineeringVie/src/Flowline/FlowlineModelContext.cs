/*
 * Adds an integer ContextIndex to the base model context, which is built from a flowline's
 * DurableId. The index is written with the same key that the protected deserialization constructor
 * reads it back with.
 */
using System;
using System.Runtime.Serialization;

using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;

namespace Velroren.Production.Engineering.Views.Flowline
{
	[Serializable()]
	public class FlowlineModelContext : ModelContext
	{
		/// <summary>
		/// This key is shared by writing and reading. Changing it would stop streams written
		/// earlier from being read back.
		/// </summary>
		const string CONTEXT_ISSUE = "FlowlineCONTEXT_ISSUE";

		public FlowlineModelContext(Model.StandardDomain.Flowline flowline, int contextIssue)
			: base(flowline.DurableId)
		{
		    ContextIndex = contextIssue;
		}

		protected FlowlineModelContext(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		    // If the key is missing, SerializationInfo.GetValue throws a SerializationException.
		    ContextIndex = (int) info.GetValue(CONTEXT_ISSUE, typeof (int));
		}

	    public int ContextIndex { get; private set; }

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

            info.AddValue(CONTEXT_ISSUE, ContextIndex);
        }
	}
}
