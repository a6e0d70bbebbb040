namespace Velroren.Production.Engineering.Results.ResultsViewer {
    /// <summary>
    /// Provides an interface for flagging as interlaced a row type and enabling evaluation of its row value either as
    /// interlaced or nonInterlaced.
    /// </summary>
    internal interface IInterlacedRow {
        /// <summary>
        /// Gets interlaced group.
        /// </summary>
        object InterlacedGroup {
            // Rows that share this object belong to one interlaced group.
            get;
        }

        /// <summary>
        /// Gets whether the row is interlaced.
        /// </summary>
        bool IsInterlacedRow {
            // Settable so a row's value can be evaluated either as interlaced or as plain.
            get;
            set;
        }
    }
}
