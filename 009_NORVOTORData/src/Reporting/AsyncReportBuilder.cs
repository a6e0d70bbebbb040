/*
 * Runs a report query on a worker and returns the first result's DataTable through a Begin/End
 * pair built on AsyncResult. BeginInvoke creates an AsyncReportResult that subscribes to the
 * wrapped ReportBuilder's progress event, so its status text stays current, and then queues
 * GetReportTable as its work item. EndInvoke accepts only that result type and returns whatever
 * the work item produced. The constructor and every result created by this instance share the one
 * builder, including its progress event and its cancellation.
 */
using System;
using System.Data;
using System.Linq;

using AnyInfo = NORVOTOR.Utilities.IAppInfo;
using NORVOTOR.Utilities;

namespace NORVOTOR.Data.Reporting
{
    public sealed class AsyncReportBuilder
    {
        private ReportBuilder _builder;

        public AsyncReportBuilder(PSDbConnection dbCxn, IReportSection report, long[] collIds)
        {
            // The builder is set up once here; each later BeginInvoke reuses it rather than
            // building a new one.
            _builder = new ReportBuilder(dbCxn, report, collIds, ReportStyle.Default, true);
            _builder.SafeMode = true;
        }

        private DataTable GetReportTable()
        {
            // Only the first ReportData of the query is used; if the query yields none, the caller
            // receives null instead of an exception.
            ReportData data = _builder.QueryForData().FirstOrDefault();
            if (data != null)
            {
                return data.Table;
            }
            return null;
        }

        private class AsyncReportResult : AsyncResult<DataTable>
        {
            AsyncReportBuilder          _asyncBuilder;

            public AsyncReportResult(AsyncReportBuilder asyncBuilder,
                                    AsyncCallback callback,
                                    object state)
                : base(callback, state)
            {
                _asyncBuilder = asyncBuilder;

                // Set our progress handler to update our internal task status text
                _asyncBuilder._builder.ReportProgressChanged += (sender, args) =>
                {
                    _statusText = args.CurrentAction;
                };

                // kick off the one stop shopping work item
                QueueWorkItem(() => { return _asyncBuilder.GetReportTable(); } );
            }

            public override bool SupportsCancellation
            {
                get { return true; }
            }

            public override void Cancel()
            {
                _asyncBuilder._builder.Cancel();
            }

            private string _statusText;

            public override string StatusText
            {
                get
                {
                    return _statusText;
                }
            }
        }

        public AsyncResult BeginInvoke(AsyncCallback callback, object state)
        {
            return new AsyncReportResult(this, callback, state);
        }

        public DataTable EndInvoke(IAsyncResult result)
        {
            // Any IAsyncResult that this class did not create, including null, is rejected with
            // ArgumentException.
            AsyncReportResult asyncResult = result as AsyncReportResult;
            if (asyncResult == null)
            {
                throw new ArgumentException();
            }
            return asyncResult.EndInvoke();
        }
    }
}
