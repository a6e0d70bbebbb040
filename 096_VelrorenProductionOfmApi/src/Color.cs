/*
 * Represents a named workspace color with integer red, green and blue parts and no alpha; unlike
 * the annotation items, it also passes an internal index to the base item.
 */
using System.Diagnostics.Contracts;
using System.Runtime.Serialization;
using Velroren.Production.Ofm.Api.Internals;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Colors can be referenced in various places. 
    /// </summary>
    [WorkspaceItem(WorkspaceItemType.Color)]
    [DataContract]
    public sealed class Color : NamedWorkspaceItem
    {
        internal Color() { }

        /// <summary>
        /// R, G and B are stored as given, with no clamping to the 0 to 255 range.
        /// </summary>
        internal Color(WorkspaceItemId id, string name, uint internalIndex, int r, int g, int b)
            : base(id, name, internalIndex)
        {
            this.R = r;
            this.G = g;
            this.B = b;
        }

        /// <summary>
        /// R
        /// </summary>
        [DataMember(Order = 0)]
        public int R { get; internal set; }
        /// <summary>
        /// G
        /// </summary>
        [DataMember(Order = 1)]
        public int G { get; internal set; }
        /// <summary>
        /// B
        /// </summary>
        [DataMember(Order = 2)]
        public int B { get; internal set; }

    }
}
