/*
 * Forwards Entity Framework's command interception callbacks to DbQueryLogger. Each "Executing"
 * callback opens a diagnostics record for the command, and each "Executed" callback closes it
 * along with the context's exception. DbQueryLogger registers one shared instance only while
 * QueryLogged has subscribers.
 */
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;

namespace NORVOTOR.Data
{
	internal class DbInterceptor : IDbCommandInterceptor
	{
		#region IDbCommandInterceptor Members

		public void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
		{
			DbQueryLogger.CommandExecuting(command);
		}

		public void NonQueryExecuted(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
		{
			// A null Exception means success, so the logger's timing report runs. A non-null one
			// sends the command to CommandFailed instead.
			DbQueryLogger.CommandExecuted(command, interceptionContext.Exception);
		}

		public void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
		{
			DbQueryLogger.CommandExecuting(command);
		}

		public void ReaderExecuted(DbCommand command, DbCommandInterceptionContext<DbDataReader> interceptionContext)
		{
			DbQueryLogger.CommandExecuted(command, interceptionContext.Exception);
		}

		public void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
		{
			DbQueryLogger.CommandExecuting(command);
		}

		public void ScalarExecuted(DbCommand command, DbCommandInterceptionContext<object> interceptionContext)
		{
			DbQueryLogger.CommandExecuted(command, interceptionContext.Exception);
		}

		#endregion
	}
}
