/*
 * Defines the report generator family: a generator holds a database connection and, when
 * GetReportTable runs, fills Results with a DataTable. The entity-based generators open a fresh
 * context from Connection and pass it, with their object or collection ID, to a delegate or a
 * fixed query. Each disposes the context before returning. Progress goes to subscribers through
 * ReportProgressChanged, and base disposal drops the Connection reference once, from Dispose or
 * from the finalizer.
 */
using System;
using System.Data;
using System.Linq;

using NORVOTOR.Data;
using NORVOTOR.Data.PSEntities;

namespace NORVOTOR.Data.Reporting
{
    /// <summary>
    /// Carries a progress message and a percentage, both fixed at construction.
    /// </summary>
    public class ReportProgressChangedEventArgs : EventArgs
    {
        public ReportProgressChangedEventArgs(string currentAction, double percentComplete)
        {
            CurrentAction = currentAction;
            PercentComplete = percentComplete;
        }

        public string CurrentAction
        {
            get;
            private set;
        }

        public double PercentComplete
        {
            get;
            private set;
        }
    }


    /// <summary>
    /// Carries any error from a finished report; HandledException is the only settable member, so
    /// handlers can mark the error as handled.
    /// </summary>
    public class ReportCompleteEventArgs : EventArgs
    {
        public ReportCompleteEventArgs(Exception error)
        {
            Error = error;
        }

        public Exception Error
        {
            get;
            private set;
        }

        public bool HandledException
        {
            get;
            set;
        }
    }


    public abstract class ReportGenerator : IDisposable
    {
        public event ReportProgressChangedHandler ReportProgressChanged;

        public PSDbConnection Connection
        {
            get;
            set;
        }

        public bool SupportsCancellation
        {
            get;
            set;
        }

        public DataTable Results
        {
            get;
            protected set;
        }

        public bool VerboseDiagnostics
        {
            get;
            set;
        }

        public string Diagnostics
        {
            get;
            set;
        }

        public virtual void Cancel()
        {
            if (SupportsCancellation)
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached; handlers receive this generator and args.
        /// </summary>
        protected void OnReportProgressChanged(object sender, ReportProgressChangedEventArgs args)
        {
            if (ReportProgressChanged != null)
            {
                ReportProgressChanged(this, args);
            }
        }

        protected void OnReportProgressChanged(string currentAction, double percentComplete)
        {
            if (ReportProgressChanged != null)
            {
                ReportProgressChanged(this, new ReportProgressChangedEventArgs(currentAction, percentComplete));
            }
        }

        #region IDisposable

        /// <summary>
        /// Set by Dispose, so that DisposeInternal runs at most once through Dispose.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Runs DisposeInternal only when Dispose was not called; Dispose suppresses finalization,
        /// so the two paths do not both run.
        /// </summary>
        ~ReportGenerator()
        {
            if (!_disposed)
            {
                DisposeInternal();
            }
        }

        public virtual void Dispose()
        {
            if (!_disposed)
            {
                GC.SuppressFinalize(this);
                DisposeInternal();
                _disposed = true;
            }
        }

        /// <summary>
        /// Only clears the reference; the connection object itself is not disposed here.
        /// </summary>
        protected virtual void DisposeInternal()
        {
            Connection = null;
        }

        #endregion

        /// <summary>
        /// The implementations in this file store the produced table in Results.
        /// </summary>
        public abstract void GetReportTable();
    }

    public class EntityObjectReportGenerator : ObjectReportGenerator
    {
        /// <summary>
        /// The delegate builds the report table from an open context and the object's ID.
        /// </summary>
        public delegate DataTable EntityObjectReport(PSEntities.PSEntities ctx, long objectID);
        public EntityObjectReport Report;

        public EntityObjectReportGenerator(EntityObjectReport report, PSDbConnection dbCxn, long objectID)
        {
            Report = report;

            Connection = dbCxn;
            ObjectID = objectID;
        }

        public override void GetReportTable()
        {
            // A new context is created for each call and disposed as soon as the delegate returns,
            // so Connection must be non-null before this is called.
            using (PSEntities.PSEntities ctx = Connection.NewContext())
            {
                Results = Report(ctx, ObjectID);
            }
        }
    }

    public class EntityCollectionReportGenerator : CollectionReportGenerator
    {
        /// <summary>
        /// The delegate builds the report table from an open context and the collection's ID.
        /// </summary>
        public delegate DataTable CollectionObjectReport(PSEntities.PSEntities ctx, long collectionID);
        public CollectionObjectReport Report;

        public EntityCollectionReportGenerator(CollectionObjectReport report, PSDbConnection dbCxn, long collectionID)
        {
            Report = report;

            Connection = dbCxn;
            CollectionID = collectionID;
        }

        public override void GetReportTable()
        {
            using (PSEntities.PSEntities ctx = Connection.NewContext())
            {
                Results = Report(ctx, CollectionID);
            }
        }
    }

    public class DefaultCollectionReportGenerator : CollectionReportGenerator
    {
        public DefaultCollectionReportGenerator(PSDbConnection dbCxn, long collectionID)
        {
            Connection = dbCxn;
            CollectionID = collectionID;
        }

        public override void GetReportTable()
        {
            using (PSEntities.PSEntities ctx = Connection.NewContext())
            {
                // ToDataTable turns the rows for this collection ID into Results while the context
                // is still open.
                Results = ctx.PetroSIM_CollectionData.Where(cd => cd.CollectionID == CollectionID).ToDataTable();
            }
        }
    }
}
