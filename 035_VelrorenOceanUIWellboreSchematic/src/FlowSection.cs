using System.Linq;

namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Represents a section of flow (i.e., from equipment A to B to C).
    /// </summary>
    public class FlowSection
    {
        private FlowPoint flowSource;
        private FlowPoint flowSink;
        private string name;
        private bool isFlowing;

        /// <summary>
        /// The point where the flow starts.
        /// </summary>
        public FlowPoint FlowSource
        {
            get { return flowSource; }
            set { flowSource = value; }
        }

        /// <summary>
        /// The point where the flow ends.
        /// </summary>
        public FlowPoint FlowSink
        {
            get { return flowSink; }
            set { flowSink = value; }
        }

        /// <summary>
        /// The model name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Whether the section is flowing.
        /// </summary>
        public bool IsFlowing
        {
            get { return isFlowing; }
            set { isFlowing = value; }
        }

        /// <summary>
        /// True when source and sink are at the same MD.
        /// </summary>
        public bool IsFlowHorizontal
        {
            // Reads both MDs, so this throws NullReferenceException when FlowSource or FlowSink is
            // unset, as after the name-only constructor. The comparison is exact, so MDs of 1200.0
            // and 1200.0001 count as vertical.
            get { return (FlowSource.MD == FlowSink.MD); }
        }

        /// <summary>
        /// True when source and sink are at different MDs.
        /// </summary>
        public bool IsFlowVertical
        {
            // This is always the opposite of IsFlowHorizontal. NaN MDs compare unequal, so they
            // read as vertical.
            get { return (FlowSource.MD != FlowSink.MD); }
        }

        /// <summary>
        /// Initializes a new FlowSection with the given name.
        /// </summary>
        /// <param name="name">Flow name.</param>
        public FlowSection(string name)
            : this()
        {
            // Source and sink stay null until they are assigned.
            this.name = name;
        }

        /// <summary>
        /// Initializes a new FlowSection with the given name.
        /// </summary>
        /// <param name="name">Flow name.</param>
        /// <param name="flowSource">Flow start.</param>
        /// <param name="flowSink">Flow end.</param>
        public FlowSection(string name, FlowPoint flowSource, FlowPoint flowSink)
            : this(name)
        {
            this.flowSource = flowSource;
            this.flowSink = flowSink;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public FlowSection()
        {
        }
    }
}
