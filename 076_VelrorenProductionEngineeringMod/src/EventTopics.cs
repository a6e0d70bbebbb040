using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Defines the predefined well authoring event TOPICS.
    /// At runtime they are TOPIC namespace andnested in topic type separated
    /// by the character "/"
    /// </summary>
    public static class EventTopics
    {
        /// <summary>
        /// A new Workspace has been requested (e.g. by the Load command) 
        /// The event has no arguments, the Workspace_topic_reader contains
        /// the path of the specified file.
        /// </summary>
        public const string WorkspaceOpening = "topic://WorkspaceOpening";

        /// <summary>
        /// A new well file has been opened by the Application Engine.
        /// No arguments.
        /// </summary>
        public const string WorkspaceOpened = "topic://WorkspaceOpened";

        /// <summary>
        /// A new file was saved by the Application Engine
        /// No arguments.
        /// </summary>
        public const string WorkspacePublished = "topic://WorkspacePublished";

        // Lifecycle related constated
        /// <summary>
        /// The ApplicationEngines current Workspace is closing
        /// No arguments.
        /// </summary>
        public const string WorkspaceClosing = "topic://WorkspaceClosing";

        /// <summary>
        /// The ApplicationEngines current Workspace is now closed
        /// No arguments.
        /// </summary>
        public const string WorkspaceClosed = "topic://WorkspaceClosed";

        /// <summary>
        /// The session Domain object is ready for use. We need this because it is had to predict when all
        /// the data is loaded sadly.
        /// No arguments.
        /// </summary>
        public const string WorkspaceRootReady = "topic://WorkspaceRootReady";


        /// <summary>
        /// The AssemblyType is in the process of changing. The assembly type is always going to be the current type. 
        /// User has to manually remap types to proceed with the change. 
        /// </summary>
        public const string WorkspaceTypeChanging = "topic://WorkspaceTypeChanging";

        /// <summary>
        /// The AssemblyType has been changed. The assembly type is either the previous or new type depending
        /// on weather we have changed the type or undone the change.
        /// </summary>
        public const string WorkspaceTypeChanged = "topic://WorkspaceTypeChanged";

        // Model specific events
        public const string FluidModeTypeChanged = "topic://FluidModeTypeChanged";

        public const string InputContextChanged = "topic://InputContext";

        /// <summary>
        /// The string says "WellBoreEditorStateChanged" while the constant is WellboreStateChanged;
        /// only the string value is sent.
        /// </summary>
        public const string WellboreStateChanged = "topic://WellBoreEditorStateChanged";

        // Annotation results uses the RowTag as payload
        public const string ResultsAnnotations = "topic://ResultsAnnotations";

        // Flow Direction results setup
        public const string ResultsFlowDirections = "topic://ResultsFlowDirections";

        /// <summary>
        /// Each topic is a plain const string, so its value is compiled into every assembly that
        /// uses it; changing a value needs those assemblies rebuilt too.
        /// </summary>
        public const string JunctionConvertedTo = "topic://JunctionConvertedTo";

        /// <summary>
        /// Topics are matched as strings, so two constants must never share a value or their
        /// subscribers would receive each other's events.
        /// </summary>
        public const string StartExportingWell = "topic://StartExportingWell";

        /// <summary>
        /// Raised when the status of a well changes.
        /// </summary>
        public const string WellStatusChanged = "topic://WellStatusChanged";

        /// <summary>
        /// Raised when the ports of a well change.
        /// </summary>
        public const string WellPortsChanged = "topic://WellPortsChanged";

        /// <summary>
        /// Raised when items of a well have been duplicated.
        /// </summary>
        public const string WellItemsDuplicated = "topic://WellItemsDuplicated";

        /// <summary>
        /// Raised when downhole equipment moves to a different location.
        /// </summary>
        public const string DownholeEquipmentLocationChanged = "topic://DownholeEquipmentLocationChanged";

        /// <summary>
        /// Raised when equipment in a well is modified.
        /// </summary>
        public const string WellEquipmentModified = "topic://WellEquipmentModified";
    }

}
