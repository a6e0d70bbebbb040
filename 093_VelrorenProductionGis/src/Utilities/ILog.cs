namespace Velroren.Production.Gis.Utilities
{
    /// <summary>
    ///   Interface for the Logger.
    /// </summary>
    public interface ILog
    {
        #region Methods

        /// <summary>
        ///   Writes a Info message to the logger.
        /// </summary>
        /// <param name = "message">The message.</param>
        void Info(string message);

        /// <summary>
        ///   Writes a Debug message to the logger.
        /// </summary>
        /// <param name = "message">The message.</param>
        void Debug(string message);

        /// <summary>
        ///   Writes a Error message to the logger.
        /// </summary>
        /// <param name = "message">The message.</param>
        void Error(string message);

        /// <summary>
        /// Writes a Warn message to the logger.
        /// </summary>
        void Warn(string message);

        /// <summary>
        /// Writes a Warn message to the logger, together with an exception.
        /// </summary>
        void Warn(string message, System.Exception ex);
        
        /// <summary>
        ///   Writes a Info message to the logger.
        /// </summary>
        /// <param name = "message">The message.</param>
        /// <param name="ex">Exception</param>
        void Info(string message, System.Exception ex);

        /// <summary>
        ///   Writes a Debug message to the logger.
        /// </summary>
        /// <param name = "message">The message.</param>
        /// <param name="ex">Exception</param>
        void Debug(string message, System.Exception ex);

        /// <summary>
        ///   Writes a Error message to the logger.
        /// </summary>
        /// <param name = "message">The message.</param>
        /// <param name="ex">Exception</param>
        void Error(string message, System.Exception ex);

        /// <summary>
        ///   Formats into a string format, a Warn message to the logger.
        /// </summary>
        /// <param name = "format">The message.</param>
        /// <param name="objects">Objects to be used in the message.</param>
        void WarnFormat(string format, params object[] objects);

        /// <summary>
        ///   Formats into a string format, a Info message to the logger.
        /// </summary>
        /// <param name = "format">The message.</param>
        /// <param name="objects">Objects to be used in the message.</param>
        void InfoFormat(string format, params object[] objects);

        /// <summary>
        ///   Formats into a string format, a Debug message to the logger.
        /// </summary>
        /// <param name = "format">The message.</param>
        /// <param name="objects">Objects to be used in the message.</param>
        void DebugFormat(string format, params object[] objects);

        /// <summary>
        ///   Formats into a string format, a Error message to the logger.
        /// </summary>
        /// <param name = "format">The message.</param>
        /// <param name="objects">Objects to be used in the message.</param>
        void ErrorFormat(string format, params object[] objects);    

		#endregion
	}
}
