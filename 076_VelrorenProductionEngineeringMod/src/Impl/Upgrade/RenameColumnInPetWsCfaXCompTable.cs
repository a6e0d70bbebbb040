/*
 * Yields nine command strings, each returned by dh17u8.mf5ztghr for its own number, in the order
 * listed.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
	internal class RenameColumnInPetWsCfaXCompTable : stw5vwm_g06r5
	{
		protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
		{
			// Each string is computed only as the caller advances, so a caller that stops early
			// never computes the remaining ones.
			yield return dh17u8.mf5ztghr("", 17230);
			yield return dh17u8.mf5ztghr("", 45167);
			yield return dh17u8.mf5ztghr("", 46176);
			yield return dh17u8.mf5ztghr("", 38181);
			yield return dh17u8.mf5ztghr("", 18730);
			yield return dh17u8.mf5ztghr("", 1825);
			yield return dh17u8.mf5ztghr("", 33812);
			yield return dh17u8.mf5ztghr("", 13657);
			yield return dh17u8.mf5ztghr("", 56816);
		}
	}
}
