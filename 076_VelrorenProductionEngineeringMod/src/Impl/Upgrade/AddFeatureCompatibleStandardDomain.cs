/*
 * Yields a single command, the value of FeatureCompatibleTable.CreateTableCommand, which is read
 * only when the caller enumerates the sequence.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
	internal class AddFeatureCompatibleStandardDomain : stw5vwm_g06r5
	{
		protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
		{
			yield return FeatureCompatibleTable.CreateTableCommand;
		}
	}
}
