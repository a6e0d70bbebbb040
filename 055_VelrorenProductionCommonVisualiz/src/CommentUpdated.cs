using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// An event indicating that an existing Comment was updated.
    /// </summary>
    public class CommentUpdated : ICommentUpdated
    {
        #region Constructors
        /// <summary>
        /// Constructs an instance of <see cref="CommentUpdated" />
        /// </summary>
        /// <param name="id">The id of the Comment</param>
        /// <param name="commentEntry"><see cref="CommentEntry"/> pertaining to the comment</param>
        /// <param name="isSelected">whether the Comment is selected</param>
        /// <param name="isCut">whether the comment is Cut</param>
		/// <param name="schematicLocation"><see cref="Coordinates2D&lt;TCoordinates&gt;"/> of current Schematic location.</param>
        /// <param name="physicalLocation"><see cref="Coordinates2D&lt;TCoordinates&gt;"/> of current Physical location.</param>
        public CommentUpdated(Id id, CommentEntry commentEntry, bool isSelected, bool isCut, Coordinates2D<ModelCT> schematicLocation, Coordinates2D<ModelCT> physicalLocation)
        {
            // Every value is fixed at construction; only IsSelected and IsCut are carried as
            // state, and IsInteracting and MovementOffset are not.
            Id = id;
            // The entry is held by reference, so any later in-place edit to it changes what this
            // event reports.
            CommentEntry = commentEntry;
            IsSelected = isSelected;
            IsCut = isCut;
            PhysicalLocation = physicalLocation;
            // Schematic comes before physical in the parameter list, matching AnnotationUpdated,
            // so positional callers must keep that order.
            SchematicLocation = schematicLocation;
        }
        #endregion

        #region Public Properties

        /// <summary>
        ///     Read-only property. Identifies uniquely an item in the store.
        /// </summary>
        public Id Id { get; private set; }

        /// <summary>
        /// <see cref="CommentEntry"/> of comment text.
        /// </summary>
        public CommentEntry CommentEntry { get; private set; }

        /// <summary>
        /// True if the comment text is highlighted/selected; otherwise false.
        /// </summary>
        public bool IsSelected { get; private set; }

        /// <summary>
        /// True if the comment has been cut for potential future Paste; otherwise false.
        /// </summary>
        public bool IsCut { get; private set; }

        /// <summary>
        /// Comment schematic location <see cref="Coordinates2D&lt;TCoordinates&gt;"/>
        /// </summary>
        public Coordinates2D<ModelCT> SchematicLocation { get; private set; }

        /// <summary>
        /// Comment physical location <see cref="Coordinates2D&lt;TCoordinates&gt;"/>
        /// </summary>
        public Coordinates2D<ModelCT> PhysicalLocation { get; private set; }
        #endregion
    }
}
