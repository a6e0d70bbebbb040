namespace Velroren.Production.Engineering.Model.Infrastructure.Logger
{
    /// <summary>
    /// Interface for a general purpose Logging facility
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Writes LogEntryItem to a file
        /// </summary>
        void Write(LogEntryItem logEntryItem);
    }

    /// <summary>
    /// Defines categories for messages being logged.
    /// Enumerated so that the selected category can be set and maintained from a GUI.
    /// </summary>
    public enum LogCategories
    {
        /// <summary>
        /// Messages standard to the operation of the application.
        /// </summary>
        User,
        
        /// <summary>
        /// Messages related to debugging the application and should never 
        /// be enabled in production.
        /// </summary>
        Diagnostic,
        
        /// <summary>
        /// Messages in this category are meant to be directed to
        /// any console attached to the running system.  These messages
        /// may exist to assist external software, such as a Unit Test 
        /// harness, in analyzing the operation of the system.
        /// </summary>
        Console,

        /// <summary>
        /// Messages of the simulation results (fluid generation, result reading).
        /// </summary>
        Res,

        /// <summary>
        /// Messages with no category of their own.
        /// </summary>
        None,

        Error,
        All,
        Application,
        General,
        Cloud,
        Common,
        UIMessageCenter,

        // The categories the GIS network view (069) logs under.
        Exception,
        Project,

        /// <summary>
        /// The message centre's messages, under the name the Ocean services' logger gives them.
        /// </summary>
        MessageCenter = UIMessageCenter,
        /// <summary>
        /// The category of messages that name none: the user's.
        /// </summary>
        Default = User,
        NoUpdates = 14,
        // Named by callers of another version; no value of this model sets them.
        Client = 15,
        Notification = 16,
        Warning = 17,
    }
}
