/*
 * Yields two command strings lazily and in order: first the string dh17u8.mf5ztghr returns, then
 * the literal END.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
	internal class AddExtrapolationOptionTablesMigration : stw5vwm_g06r5
	{
		protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
		{
			yield return dh17u8.mf5ztghr("", 24453);
			// This fixed text is always the second and final element.
			yield return "END";
		}
	}
}
