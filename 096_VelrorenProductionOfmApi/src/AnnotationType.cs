/*
 * Holds one annotation type as a named workspace item with its own type id, type name and
 * RgbaColor; the WorkspaceItem attribute tags it with the AnnotationType item kind and
 * DataContract marks it for serialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    [WorkspaceItem(WorkspaceItemType.AnnotationType)]
    [DataContract]
    public sealed class AnnotationType : NamedWorkspaceItem
    {
        private int _typeId;
        private string _typeName;
        private RgbaColor _colorRGB;

        internal AnnotationType()
        {
        }

        /// <summary>
        /// Hands id and name to the base item and keeps typeId, typeName and color exactly as
        /// passed, with no range or null checks.
        /// </summary>
        internal AnnotationType(WorkspaceItemId id, string name, int typeId, string typeName, RgbaColor color)
            : base(id, name)
        {
            _typeId = typeId;
            _typeName = typeName;
            _colorRGB = color;
        }

        #region Properties

        /// <summary>
        /// Identification Key of Annotation Type , Associated with each instance Annotation Type
        /// </summary>
        [DataMember(Order = 0)]
        public int TypeId
        {
            get { return _typeId; }
            internal set { _typeId = value; }
        }

        /// <summary>
        /// Annotation Type Name
        /// </summary>
        [DataMember(Order = 1)]
        public string TypeName
        {
            get { return _typeName; }
            internal set { _typeName = value; }
        }

        /// <summary>
        /// Color Associated with each Annotation Type
        /// </summary>
        [DataMember(Order = 1)]
        public RgbaColor ColorRGB
        {
            get { return _colorRGB; }
            internal set { _colorRGB = value; }
        }

        #endregion

        /// <summary>
        /// Yields this type once, lazily, so a single type can be passed where a sequence is
        /// expected.
        /// </summary>
        internal IEnumerable<AnnotationType> AsEnumerable()
        {
            yield return this;
        }
    }
}
