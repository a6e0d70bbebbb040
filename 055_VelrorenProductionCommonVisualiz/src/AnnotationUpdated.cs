using System.Collections.Immutable;
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Model {
    /// <summary>
    /// An event indicating that an existing annotation was updated.
    /// </summary>
    public class AnnotationUpdated : IAnnotationUpdated {
        #region Constructors

        /// <summary>
        ///     Constructs an instance of <see cref="AnnotationUpdated" />
        /// </summary>
        /// <param name="id">The id of the annotation</param>
        /// <param name="annotationEntries">The annotation entries for the annotation</param>
        /// <param name="nodeId">The id of the node the annotation is attached to, if it exists</param>
        /// <param name="collapse">Whether to collapse the annotation by default</param>
        /// <param name="isMoving">Whether the annotation is about to be moved</param>
        /// <param name="movementOffset">The offset for where the annotation will be moved to</param>
        /// <param name="name">The name of the annotation</param>
        /// <param name="schematicLocation">Optional <see cref="ModelCT"/> indicating current schematic location</param>
        /// <param name="physicalLocation">Optional <see cref="ModelCT"/> indicating current physical location</param>
        public AnnotationUpdated(Id id, IImmutableList<AnnotationEntry> annotationEntries,
                                 Id nodeId, bool collapse, bool isMoving, Coordinates2D<ModelCT> movementOffset, string name,
                                 Coordinates2D<ModelCT> schematicLocation, Coordinates2D<ModelCT> physicalLocation) {
            // Each value is copied in once, and the private setters keep the event fixed after it
            // is constructed.
            Id = id;
            // The list is held by reference, but because it is immutable, later changes to the
            // annotation cannot alter the entries this event carries.
            AnnotationEntries = annotationEntries;
            // Whether there is an attached node depends on the caller; this constructor does not
            // check it.
            NodeId = nodeId;
            // Assignments follow the storage order rather than the parameter order; the order has
            // no effect since each is an independent write.
            Name = name;
            Collapse = collapse;
            IsMoving = isMoving;
            MovementOffset = movementOffset;
            // The schematic location comes before the physical location in the parameter list, so
            // callers passing both positionally must keep that order.
            PhysicalLocation = physicalLocation;
            SchematicLocation = schematicLocation;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Read-only property. Identifies uniquely an item in the store.
        /// </summary>
        public Id Id { get; private set; }

        /// <summary>
        /// The annotation entries for the specified annotation
        /// </summary>
        public IImmutableList<AnnotationEntry> AnnotationEntries {get; private set;}

        /// <summary>
        /// The id of the node the annotation is attached to
        /// </summary>
        public Id NodeId { get; private set; }

        /// <summary>
        /// Gets the name of the annotation.
        /// </summary>
        /// <value>
        /// The name of the annotation.
        /// </value>
        public string Name { get; private set; }

        /// <summary>
        /// Carries the annotation's collapse flag at the time the event was raised.
        /// </summary>
        public bool Collapse { get; private set; }

        /// <summary>
        ///     Represents whether the annotation is already moving
        /// </summary>
        public bool IsMoving { get; private set; }

        /// <summary>
        ///     The offset for where the annotation will be moved to.
        /// </summary>
        public Coordinates2D<ModelCT> MovementOffset { get; private set; }

        /// <summary>
        /// Annotation schematic location
        /// </summary>
        public Coordinates2D<ModelCT> SchematicLocation { get; private set; }

        /// <summary>
        /// Annotation physical location
        /// </summary>
        public Coordinates2D<ModelCT> PhysicalLocation { get; private set; }
        #endregion
    }
}
