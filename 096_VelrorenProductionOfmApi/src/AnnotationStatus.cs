/*
 * Holds one annotation status as a named workspace item carrying a numeric status id, a status
 * name and an RgbaColor, with public getters whose setters are internal so only this assembly
 * changes them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [WorkspaceItem(WorkspaceItemType.AnnotationStatus)]
    [DataContract]
    public sealed class AnnotationStatus : NamedWorkspaceItem
    {
        private int _statusId;
        private string _statusName;
        private RgbaColor _colorRGB;

        /// <summary>
        /// Fields stay at their defaults, zero id, null name and default RgbaColor, until set
        /// through the internal setters.
        /// </summary>
        internal AnnotationStatus()
        {
        }

        /// <summary>
        /// Hands id and name to the base item, then keeps the status values as passed, so a null
        /// name or any id is stored unchanged.
        /// </summary>
        internal AnnotationStatus(WorkspaceItemId id, string name, int statusId, string statusName, RgbaColor color)
            : base(id, name)
        {
            _statusId = statusId;
            _statusName = statusName;
            _colorRGB = color;
        }

        #region Properties

        /// <summary>
        /// Identification key for Annotation Status, Associated with each instance of Annotation status
        /// </summary>
        [DataMember(Order = 0)]
        public int StatusId
        {
            get { return _statusId; }
            internal set { _statusId = value; }
        }

        /// <summary>
        /// Name of Annotation Status
        /// </summary>
        [DataMember(Order = 1)]
        public string StatusName
        {
            get { return _statusName; }
            internal set { _statusName = value; }
        }

        /// <summary>
        /// Color associated with each Annotation Status
        /// </summary>
        [DataMember(Order = 1)]
        public RgbaColor ColorRGB
        {
            get { return _colorRGB; }
            internal set { _colorRGB = value; }
        }

        #endregion

        /// <summary>
        /// Returns a lazy single-element sequence with this status; nothing runs until enumeration,
        /// and each pass yields this instance once.
        /// </summary>
        internal IEnumerable<AnnotationStatus> AsEnumerable()
        {
            yield return this;
        }
    }
}
