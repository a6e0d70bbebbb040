using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Velroren.Production.Gis.Symbol;
using Velroren.Production.Gis.Shape;

namespace Velroren.Production.Gis.Data
{
	/// <summary>
	/// Defines the interface for a set of edges and junctions that forms a network
	/// </summary>
    [ComVisible(false)]
    public interface INetworkSet : ISpatialSet, ISelectableSet
	{
        #region Properties

        /// <summary>
        /// Edges and Junctions are untyped lists, so anything taken from them has to be cast to the
        /// element type.
        /// </summary>
        ArrayList Edges { get; }

		int EdgeCount { get; }

	    ArrayList Junctions { get; }

		int JunctionCount { get; }

        IExtent Extent { get; }

		#endregion

        #region Set specific methods

        IJunction GetJunction(string junctionId);

        /// <summary>
        /// Looks a junction up by its Custom object rather than by id.
        /// </summary>
        IJunction GetJunctionFromCustom(object custom);

        IEdge GetEdge(string edgeId);

        /// <summary>
        /// Looks through edges and junctions alike, which assumes ids are not shared between the
        /// two.
        /// </summary>
        IIdentifier GetElement(string id);

        /// <summary>
        /// Gives the edges that meet at the junction with this id.
        /// </summary>
        ArrayList GetConnectedEdges(string junctionId);

        #endregion

        #region Editable

        bool Editable { get; set; }

        #endregion

        #region Renderer

        /// <summary>
        /// Point renderers apply to junctions and line renderers to edges.
        /// </summary>
        object PointSymbolRenderer
        {
            get;
            set;
        }

        object PointLabelRenderer
        {
            get;
            set;
        }

        bool PointLabelDisplayed
        {
            get;
            set;
        }

        object PointSelectionRenderer
        {
            get;
            set;
        }

        object LineSymbolRenderer
        {
            get;
            set;
        }

        object LineLabelRenderer
        {
            get;
            set;
        }

        bool LineLabelDisplayed
        {
            get;
            set;
        }

        object LineSelectionRenderer
        {
            get;
            set;
        }

        #endregion
        
        #region Anchorness

        /// <summary>
        /// IsAnchored is a check, not a setting; its result depends on the implementation.
        /// </summary>
        bool IsAnchored();

        #endregion

        #region Fields

        List<IField> JunctionFields { get; }

        List<IField> EdgeFields { get; }

        #endregion

        #region Geometry interval and meaningfulness calculation

        /// <summary>
        /// Whether to interval edges at each edge's creation.
        /// </summary>
        bool EdgeInterval { get; set; }

        /// <summary>
        /// The unit used for edge intervalling.
        /// </summary>
        Unit EdgeIntervalUnit { get; set; }

        /// <summary>
        /// The length per interval in the given interval unit type.
        /// </summary>
        double EdgeIntervalLength { get; set; }

        /// <summary>
        /// Maximum internal points per edge, regardless of its length.
        /// </summary>
        int MaxEdgeIntervalPoints { get; set; }

        /// <summary>
        /// ZGrounded is also declared on IShapeRecordSet, so a class implementing both can share
        /// one flag.
        /// </summary>
        bool ZGrounded { get; set; }

        #endregion
    }
}
