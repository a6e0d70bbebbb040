/*
 * Holds one annotation priority as a named workspace item with a numeric priority id, a priority
 * name and an RgbaColor, marked for data-contract serialization with its own members in Order 0, 1
 * and 2.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [WorkspaceItem(WorkspaceItemType.AnnotationPriority)]
    [DataContract]
    public sealed class AnnotationPriority : NamedWorkspaceItem
    {
        private int _priorityId;
        private string _priorityName;
        private RgbaColor _colorRGB;

        /// <summary>
        /// Fields stay at their defaults (zero id, null name, default RgbaColor) until the internal
        /// setters fill them.
        /// </summary>
        internal AnnotationPriority()
        {
        }

        /// <summary>
        /// Passes id and name to the base item and stores the priority values as given, with no
        /// null or range checks.
        /// </summary>
        internal AnnotationPriority(WorkspaceItemId id, string name, int priorityId, string priorityName, RgbaColor color)
            : base(id, name)
        {
            _priorityId = priorityId;
            _priorityName = priorityName;
            _colorRGB = color;
        }

        #region Properties

        /// <summary>
        /// Identification key for each Annotation Priority, Associated with each instance of Annotation Priority
        /// </summary>
        [DataMember(Order = 0)]
        public int PriorityId
        {
            get { return _priorityId; }
            internal set { _priorityId = value; }
        }

        /// <summary>
        /// Name of Annotation Priority
        /// </summary>
        [DataMember(Order = 1)]
        public string PriorityName
        {
            get { return _priorityName; }
            internal set { _priorityName = value; }
        }

        /// <summary>
        /// Color associated with each Annotation Priority
        /// </summary>
        [DataMember(Order = 2)]
        public RgbaColor ColorRGB
        {
            get { return _colorRGB; }
            internal set { _colorRGB = value; }
        }

        #endregion

        /// <summary>
        /// Wraps this instance in a lazy one-item sequence, so a single priority can go where an
        /// IEnumerable is expected, and every enumeration yields this same object.
        /// </summary>
        internal IEnumerable<AnnotationPriority> AsEnumerable()
        {
            yield return this;
        }
    }
}
