namespace NORVOTOR.Data
{
    using System;
    using System.Data.SQLite;

    /// <summary>
    /// Utility class for Exception.
    /// </summary>
    public static class DbExceptionExtensions
    {
        /// <summary>
        /// Determines whether this exeption indicates that the db is busy.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns>True if the db is busy.</returns>
        public static bool DbIsBusy(this Exception ex)
        {
            // Only the exception itself and its direct inner exception are examined. A null
            // exception returns false.
            SQLiteException sqlEx = ex as SQLiteException;
            if (sqlEx == null && ex != null)
            {
                sqlEx = ex.InnerException as SQLiteException;
            }

            if (sqlEx != null)
            {
                // Both Busy and Locked are reported as busy.
                if (sqlEx.ResultCode == SQLiteErrorCode.Busy || sqlEx.ResultCode == SQLiteErrorCode.Locked)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
