namespace Velroren.Production.Engineering.Model.Infrastructure.Logger
{
    /// <summary>
    /// These strings are the category names that log entries are routed by; renaming one changes
    /// where its messages go.
    /// </summary>
    public class LogCategoryConstants
    {
        /// <summary>
        /// The category to be used for logs that should be displayed to Application User's 
        /// via the visualization layer.
        /// It should be used for logs whose messages are Tech independent, no technology 
        /// specific API names, values or exception to be displayed in raw exception string format.
        /// 
        /// Tech specific exceptions should be parsed to produce a more friendly message 
        /// well before it reaches visualization, most preably closer to the data that caused it.
        /// 
        /// For example: All MDBC level exception should be handled at data Base like AccessDataBase 
        /// before the exception raises up the layer chain. 
        /// Similar handling should happen for other technologies in other Data bases.
        /// 
        /// Format for the log message for User Must Be localized (i.e. exclude IFormatProvider argument 
        /// in string.Format(..)). Other means of passing parameters to be used by resource bundles 
        /// for localizing error message needs to be defined to support this. 
        /// 
        /// Note: User Categorized logs are automatically logged as Diagnostic category too, but other way 
        /// doesn't happen hence need to log both types if needed.
        /// </summary>
        public const string LogCategoryUserString = ("MessageCenter");

        /// <summary>
        /// The category to be used for diagnostics logs that may be used log detail exceptions into log file 
        /// with details(stack trace) for investigation.
        /// 
        /// Diagnostic categorized messages should be used to print only debug related string in the format 
        /// of the information that caused the failure. 
        /// i.e. exclude exceptions in strings, call site, class names etc. 
        /// 
        /// i.e. only internal-to-class level strings should be used for Diagnostic or Console Category
        /// 
        /// During Localization this message log need not be localize hence can exclude IFormatProvider arguments
        /// if any when doing so.
        /// 
        /// These are for tech savvy people for debugging and using the logging records to investigate issues 
        /// that might happen in given product. Information like
        /// - Line number
        /// - File name
        /// - Call Site
        /// - Exception stack information
        /// - 3rd party API native errors etc.
        /// 
        /// These details dump of information should not reach Visualization Layer. 
        /// To prevent it logging category each log records can be used to decide which ones 
        /// to put up for consumption in Visualization Layer. 
        /// i.e. Diagnostic category records will be logged to file but 
        /// not display up for visualization listener
        /// 
        /// Note: Diagnostic categorized logs are automatically logged as Diagnostic category too, but other way 
        /// doesn't happen hence need to log both types if needed.
        /// </summary>
        public const string LogCategoryDiagnosticString = ("General");

        /// <summary>
        /// Third category next to User and Diagnostic; the shown code gives no rule for how it is
        /// routed.
        /// </summary>
        public const string LogCategoryConsoleString = "Console";

    }
}
