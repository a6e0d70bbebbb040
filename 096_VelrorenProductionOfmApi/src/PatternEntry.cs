/*
 * Holds one dated row of a pattern, made of a factor and a loss tied to a completion. The
 * completion is kept as a name reference and resolved to a Completion object only when the
 * Completion property is read.
 */
using System;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [DataContract]
    public class PatternEntry
    {
        [DataMember(Order = 0)]
	    private WorkspaceItemNameReference<Completion> _completionReference;

        internal PatternEntry()
        { }

	    internal PatternEntry(Completion completion, DateTime date, double factor, double loss)
        {
            _completionReference.Reference = completion;
            Date = date;
            Factor = factor;
            Loss = loss;
        }

        /// <summary>
        /// Builds the reference from the workspace id, the item type and the completion name. Date,
        /// factor and loss are stored as given, without range checks.
        /// </summary>
        internal PatternEntry(ushort workspaceId, string completionName, DateTime date, double factor, double loss)
        {
            _completionReference = new WorkspaceItemNameReference<Completion>(workspaceId, WorkspaceItemType.Completion, completionName);
            Date = date;
            Factor = factor;
            Loss = loss;
        }

        public Completion Completion => _completionReference.Reference;

        [DataMember(Order = 1)]
        public DateTime Date { get; internal set; }

        [DataMember(Order = 2)]
        public double Factor { get; internal set; }

        [DataMember(Order = 3)]
        public double Loss { get; internal set; }
    }
}
