using System;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// A Comment!
    /// </summary>
    public sealed class Comment : Visual, IComment
    {
        #region Fields

        /// <summary>
        /// These are internal and named, unlike the other private unnamed properties, so other code
        /// in this assembly can refer to the comment's locations.
        /// </summary>
        internal static readonly Property<Coordinates2D<ModelCT>> PhysicalLocationProperty = new Property<Coordinates2D<ModelCT>>("PhysicalLocation", false);
        internal static readonly Property<Coordinates2D<ModelCT>> SchematicLocationProperty = new Property<Coordinates2D<ModelCT>>("SchematicLocation", false);

        /// <summary>
        /// The constructor for a new comment writes the marker, and the id-based constructor
        /// checks it.
        /// </summary>
        private static readonly Property<bool> IsCommentProperty = new Property<bool>(isPreserved: true);
        /// <summary>
        /// The stored entry is a mutable reference type, so changing its fields in place bypasses
        /// SetValue; assign a new entry instead.
        /// </summary>
        private static readonly Property<CommentEntry> CommentEntryProperty = new Property<CommentEntry>();
        private static readonly Property<bool> IsInteractingProperty = new Property<bool>();
        private static readonly Property<Coordinates2D<ModelCT>> MovementOffsetProperty = new Property<Coordinates2D<ModelCT>>();
        /// <summary>
        /// The resolver rebuilds comments through the id-based constructor, which rejects ids whose
        /// items are not marked as comments.
        /// </summary>
        private static readonly IResolver Resolver = new Resolver<Comment>(IsCommentProperty, (x, y) => new Comment(x, y));
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets <see cref="IComment"/> comment entry <see cref="CommentEntry"/>
        /// </summary>
        public CommentEntry CommentEntry
        {
            get { return GetValue(CommentEntryProperty); }
            set { SetValue(CommentEntryProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets whether the comment should be highlighted/selected.
        /// In app-neutral shared model, this represents the Selected state maintained between components (Annotation from TSV, and comment Visual from graphic editors).
        /// The default value is false.
        /// </summary>
        public bool IsSelected
        {
            // Selection uses a property shared across the whole model, not one private to Comment,
            // so the selected state is shared with other visuals.
            get { return GetValue(Model.Properties.IsSelected); }
            set { SetValue(Model.Properties.IsSelected, value); }
        }

        /// <summary>
        /// Gets or sets whether the comment should be focused for 'cut' in the visualization app
        /// In app-neutral shared model, this represents the Focused state maintained between components (Annotation from TSV, and comment Visual from graphic editors).
        /// The default value is false.
        /// </summary>
        public bool IsCut
        {
            // Like IsSelected, the cut flag is a shared model property rather than a comment-only
            // one.
            get { return GetValue(Model.Properties.IsCut); }
            set { SetValue(Model.Properties.IsCut, value); }
        }

        /// <summary>
        /// Gets or sets whether the comment should be interacted with 
        /// The default value is false.
        /// </summary>
        public bool IsInteracting
        {
            // Private to Comment; it is separate from IsSelected and IsCut and is not carried by
            // CommentUpdated.
            get { return GetValue(IsInteractingProperty); }
            set { SetValue(IsInteractingProperty, value); }
        }

        /// <summary>
        /// Gets or sets movement offset of the Comment
        /// </summary>
        public Coordinates2D<ModelCT> MovementOffset
        {
            get { return GetValue(MovementOffsetProperty); }
            set { SetValue(MovementOffsetProperty, value); }
        }

        /// <summary>
        /// Physical 2D location of comment <see cref="ModelCT" />
        /// </summary>
        public Coordinates2D<ModelCT> PhysicalLocation
        {
            get { return GetValue(PhysicalLocationProperty); }
            set { SetValue(PhysicalLocationProperty, value); }
        }

        /// <summary>
        /// Schematic 2D location of comment <see cref="ModelCT" />
        /// </summary>
        public Coordinates2D<ModelCT> SchematicLocation
        {
            get { return GetValue(SchematicLocationProperty); }
            set { SetValue(SchematicLocationProperty, value); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of <see cref="Comment" />
        /// </summary>
        /// <param name="transactionContext">An instance of <see cref="ITransactionContext" /> where the new <see cref="Comment" /> will be created</param>
        public Comment(ITransactionContext transactionContext)
            : base(transactionContext, Resolver)
        {
            SetValue(IsCommentProperty, true);
            // A new comment starts with a zero offset, so readers see (0, 0) instead of an unset
            // value before any move happens.
            SetValue(MovementOffsetProperty, new Coordinates2D<ModelCT>(0, 0));
        }

        /// <summary>
        /// Constructs an instance of <see cref="Comment" /> based on a preexisting <see cref="Id"/>
        /// </summary>
        /// <param name="transactionContext">An instance of <see cref="IVisualContext" /> where the existing<see cref="Comment" /> already exists</param>
        /// <param name="id">The <see cref="Id" /> of the already existing <see cref="Comment" /></param>
        /// <exception cref="InvalidOperationException">The provided id does not correspond to an existing Comment</exception>
        public Comment(IVisualContext transactionContext, Id id)
            : base(transactionContext, id)
        {
            // This guards against wrapping another visual's id as a Comment; an annotation id, for
            // example, has no comment marker and throws here.
            if (!GetValue(IsCommentProperty))
            {
                throw new InvalidOperationException($"Id \"{id}\" does not correspond to an existing Comment");
            }

        }

        #endregion Constructors
    }
}
