/*
 * Pairs a target version with the actions that bring a database to it. Execute runs those actions
 * in their given order, handing each the engine and the version, inside a StopWatchDebugLogger
 * scope that is disposed when the loop ends or throws.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl
{
	internal class UpgradeAction : hv9v202n_l0rygzv89o
	{
		/// <summary>
		/// Wraps the raw command array in one kbxvxj_b0ftpmd9upy5 action, so Actions holds exactly
		/// one element when built this way.
		/// </summary>
		public UpgradeAction(Version version, string[] staticCommands)
			: this(version)
		{
			Actions = new[] { new kbxvxj_b0ftpmd9upy5(staticCommands) };
		}
		public UpgradeAction(Version version, params f9i68z7qdn89uu[] actions)
			: this(version)
		{
			Actions = actions;
		}

		public UpgradeAction(Version version, IEnumerable<f9i68z7qdn89uu> actions)
			: this(version)
		{
			Actions = actions;
		}

		protected UpgradeAction(Version version)
		{
			Version = version;
		}

		#region f9i68z7qdn89uu Members

		private IEnumerable<f9i68z7qdn89uu> actions; 
		public IEnumerable<f9i68z7qdn89uu> Actions
		{
			get { return actions; }
			private set { actions = value; }
		}

		private Version version; 
		public Version Version
		{
			get { return version; }
			private set { version = value; }
		}

		#endregion
		
		#region hv9v202n_l0rygzv89o Members

		public void Execute(ISqlEngine sqlEngine)
		{
			using (new StopWatchDebugLogger(String.Format(NuString._tLzTAeMCZhIZl8hqnUXLMIbJaE, Version), DebugLogger.LogInfoType.LogInfoDatabaseUpgrade))
			{
				foreach (var action in Actions)
				{
					// An exception from one action ends the loop, so the later actions do not run.
					action.Execute(sqlEngine, Version);
				}
			}
		}

		#endregion
	}
}
