namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// <para>This struct represents a notification.</para>
    /// </summary>
    public struct Notification : INotification
    {
        #region Properties
        /// <summary>
        /// Gets the notification path.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Gets the notification action.
        /// </summary>
        public ChangeAction Action { get; private set; }
        #endregion

        #region Private constructors
        internal Notification(string path, ChangeAction action) :
            this() // calls the default constructor for this struct
        {
            Path = path;
            Action = action;
        }
        #endregion
    }
}
