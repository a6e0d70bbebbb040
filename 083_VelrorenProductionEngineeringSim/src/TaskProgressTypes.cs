namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>
    /// Types of tasks for the progress bar
    /// </summary>
    public enum TaskProgressTypes
    {
        /// <summary>
        /// Default progress bar that gets and uses the taks name as is 
        /// </summary>
        Default,

        /// <summary>
        /// Progress bar that appends "(run)" to the taks name
        /// </summary>
        Running,

        /// <summary>
        /// Progress bar that appends "(load)" to the taks name
        /// </summary>
        Loading,

        /// <summary>
        /// Progress bar that appends "(store)" to the taks name
        /// </summary>
        ResultStore,
        None = 4,
        Determinate = 5,
        Indeterminate = 6,
    }
}
