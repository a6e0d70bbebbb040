/*
 * Wraps another DbCommand, forwarding every property and method to it. When DbQueryLogger is
 * enabled, each execute method also brackets the inner call: CommandExecuting before,
 * CommandExecuted after success, and CommandFailed before rethrowing. The wrapper owns the inner
 * command and disposes it.
 */
using System.Data;
using System.Data.Common;

namespace NORVOTOR.Data
{
	internal class TimedDbCommand : DbCommand
	{
		#region Constructors

		public TimedDbCommand(DbCommand cmd)
		{
			this.Command = cmd;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Set to null by Dispose, so any later member call throws NullReferenceException.
		/// </summary>
		public DbCommand Command { get; private set; }
		#endregion

		#region DbCommand Members

		public override string CommandText
		{
			get { return Command.CommandText; }
			set { this.Command.CommandText = value; }
		}

		public override int CommandTimeout
		{
			get { return this.Command.CommandTimeout; }
			set { this.Command.CommandTimeout = value; }
		}

		public override CommandType CommandType
		{
			get { return this.Command.CommandType; }
			set { this.Command.CommandType = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return this.Command.Connection; }
			set { this.Command.Connection = value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return this.Command.Parameters; }
		}

		protected override DbTransaction DbTransaction
		{
			get { return this.Command.Transaction; }
			set { this.Command.Transaction = value; }
		}

		public override bool DesignTimeVisible
		{
			get { return this.Command.DesignTimeVisible; }
			set { this.Command.DesignTimeVisible = value; }
		}

		public override UpdateRowSource UpdatedRowSource
		{
			get { return this.Command.UpdatedRowSource; }
			set { this.Command.UpdatedRowSource = value; }
		}

		public override void Cancel()
		{
			this.Command.Cancel();
		}

		protected override DbParameter CreateDbParameter()
		{
			return this.Command.CreateParameter();
		}

		protected override void Dispose(bool disposing)
		{
			// Command is cleared whether or not disposing is true; it is disposed only on the
			// disposing path.
			if (disposing)
			{
				if (null != this.Command)
				{
					this.Command.Dispose();
				}
			}
			this.Command = null;
			base.Dispose(disposing);
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			// With no QueryLogged subscribers, the command runs directly and no diagnostics are
			// built.
			if (!DbQueryLogger.IsEnabled)
			{
				return this.Command.ExecuteReader(behavior);
			}
			// The inner command is the dictionary key, matching the key passed to CommandExecuted
			// and CommandFailed below.
			DbQueryLogger.CommandExecuting(Command);
			try
			{
				DbDataReader result = this.Command.ExecuteReader(behavior);
				// Timing ends when the reader is returned, so time spent reading rows is not
				// counted.
				DbQueryLogger.CommandExecuted(this.Command);
				return result;
			}
			catch (System.Exception ex)
			{
				DbQueryLogger.CommandFailed(this.Command, ex);
				// A bare throw rethrows the original exception with its stack after the failure is
				// logged.
				throw;
			}
		}

		public override int ExecuteNonQuery()
		{
			if (!DbQueryLogger.IsEnabled)
			{
				return this.Command.ExecuteNonQuery();
			}
			// The same logging bracket as the reader path applies here.
			DbQueryLogger.CommandExecuting(Command);
			try
			{
				int result = this.Command.ExecuteNonQuery();
				DbQueryLogger.CommandExecuted(this.Command);
				return result;
			}
			catch (System.Exception ex)
			{
				DbQueryLogger.CommandFailed(this.Command, ex);
				throw;
			}
		}

		public override object ExecuteScalar()
		{
			if (!DbQueryLogger.IsEnabled)
			{
				return this.Command.ExecuteScalar();
			}
			// The same logging bracket as the reader path applies here.
			DbQueryLogger.CommandExecuting(Command);
			try
			{
				object result = this.Command.ExecuteScalar();
				DbQueryLogger.CommandExecuted(this.Command);
				return result;
			}
			catch (System.Exception ex)
			{
				DbQueryLogger.CommandFailed(this.Command, ex);
				throw;
			}
		}

		public override void Prepare()
		{
			this.Command.Prepare();
		}

		#endregion
	}
}
