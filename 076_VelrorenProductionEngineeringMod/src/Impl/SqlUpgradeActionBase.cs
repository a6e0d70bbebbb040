/*
 * Runs one version step's SQL. A subclass supplies the command text through GetCommands, and
 * Execute stores the version and copies the commands into a list. ExecuteCommands then sends them
 * either through the database service's upgrade path or one at a time on the engine. Every failure
 * passes through ErrorAction, which logs and then rethrows.
 */
#pragma warning disable RedundantDelegateCreation
#pragma warning disable UnusedAnonymousMethodSignature
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
	internal abstract class SqlUpgradeActionBase : f9i68z7qdn89uu
	{
		/// <summary>
		/// Called once per Execute, and the result is copied to a list at once, so errors from lazy
		/// enumeration surface inside the try block.
		/// </summary>
		protected abstract IEnumerable<string> GetCommands(ISqlEngine sqlEngine);

		#region f9i68z7qdn89uu Members

		private Version version;
		protected Version Version
		{
			get { return version; }
			set { version = value; }
		}

		public virtual void Execute(ISqlEngine sqlEngine, Version version)
		{
			Version = version;

			var commands = (List<string>)null;
			try
			{
				commands = GetCommands(sqlEngine).ToList();
			}
			catch (Exception ex)
			{
				ErrorAction(String.Format(NuString._hvDUsZvf4IOYJPJsx2_lDHszgk8M_, Version == null ? null : Version), ex);
			}
			// ErrorAction always throws, so this line is reached only when GetCommands succeeded
			// and commands is not null.
			ExecuteCommands(sqlEngine, commands);
		}

		public virtual IEnumerable<Action> Actions
		{
			get { return Enumerable.Empty<Action>(); }
		}

		#endregion

		protected void ExecuteCommands(ISqlEngine sqlEngine, IEnumerable<string> commands)
		{
			var databaseService = ServiceDirectory.GetService<IDatabaseService>();
			try
			{
				var databaseUpgrade = databaseService.DatabaseUpgrade;
				if (databaseUpgrade.SupportsUpgrade)
					databaseUpgrade.Upgrade(sqlEngine.Connection, commands, ErrorAction);
				else
					foreach (var command in commands)
						sqlEngine.ExecuteCommand(command);
			}
			catch (Exception ex)
			{
				ErrorAction(NuString._nhi9WxvGXPZ2YaLbJIFQiff2l, ex);
			}
		}

		/// <summary>
		/// Logs the version first when one is set, then the message with the exception, and always
		/// rethrows. It is also handed to databaseUpgrade.Upgrade as its error callback.
		/// </summary>
		protected void ErrorAction(string msg, Exception ex)
		{
			if (Version != null)
				NuLogger.Error(String.Format(NuString._AXQFREI_XHILIUFkiv3_o6sT0Sw, Version));
			NuLogger.Error(msg, ex);
            
			throw ex;
		}
	}
}
