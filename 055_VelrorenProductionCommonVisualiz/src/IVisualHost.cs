using System.Threading.Tasks;

namespace Velroren.Production.Common.Visualization.Model
{
    /// <summary>
    /// Represents a visual host to be client-facing counterpart of a headless visualization engine.
    /// </summary>
    public interface IVisualHost
    {
        /// <summary>
        /// Creates a transaction.
        /// </summary>
        ITransactionContext CreateTransaction();

        /// <summary>
        /// Creates a transaction asynchronously.
        /// </summary>
        Task<ITransactionContext> CreateTransactionAsync();

        /// <summary>
        /// Creates an interaction.
        /// </summary>
        ITransactionContext CreateInteraction();

        /// <summary>
        /// Creates an interaction asynchronously.
        /// </summary>
        Task<ITransactionContext> CreateInteractionAsync();
    }

    /// <summary>
    /// How a legend turns values into colours.
    /// </summary>
    public enum LegendStyle
    {
        GradientColor,
        SingleColor,
        DiscreteColor,

        // The names the GIS network view (069) gives.
        Rainbow = GradientColor,
        Static = SingleColor,
        Discrete = DiscreteColor
    }

    /// <summary>
    /// Which of rotate or flip a node allows.
    /// </summary>
    public enum NodeRotationFlipStatus
    {
        None,
        CanRotate,
        CanFlip,

        // The names the GIS network view (069) gives; the feeds neither rotate nor flip RLL and LRL nodes.
        RLL,
        LRL,
        Default = None
    }

    /// <summary>
    /// Whether a polygon is drawn as points, lines or a filled shape.
    /// </summary>
    public enum PolygonStyle
    {
        Points,
        Lines,
        Shape,

        // The names the GIS network view (069) gives.
        FromPoints = Points,
        FromLines = Lines,
        FromPolygons = Shape
    }

    /// <summary>
    /// Backed by short; Undefined is the default of zero.
    /// </summary>
    public enum PortPosition : short
    {
        Undefined,
        TopLeft,
        TopRight,
        MiddleLeft,
        Middle,
        MiddleRight,
        BottomLeft,
        BottomRight,
        Any,

        // The names the GIS network view (069) gives.
        Top,
        Bottom,
        NotDefined = Undefined,
        Center = Middle,
        Left = MiddleLeft,
        Right = MiddleRight
    }
}
