/*
 * Yields two command strings in order, each computed by dh17u8.mf5ztghr from its own number, 5166
 * first and then 51412.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
	internal class SetMJTableValueInSIConversionFactorsTable : stw5vwm_g06r5
	{
		protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
		{
			yield return dh17u8.mf5ztghr("", 5166);
			yield return dh17u8.mf5ztghr("", 51412);
		}
	}
}
