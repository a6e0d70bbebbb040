/*
 * Yields one command string, which dh17u8.mf5ztghr computes only when the caller first advances
 * the sequence.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
	internal class AddUnitConvsersionToWpsLoadDefHepers : stw5vwm_g06r5
	{
		protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
		{
			yield return dh17u8.mf5ztghr("", 21496);
		}
	}
}
