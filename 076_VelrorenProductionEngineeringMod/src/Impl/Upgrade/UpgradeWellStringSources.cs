/*
 * Gives each well string in AVWellString its own source. Well strings with a stream outlet are
 * first marked BlockReverse production and get a fluid-system row. Then each well string gets two
 * counter ids, an AVSource row inserted and filled, and its sourceId pointed there; the statements
 * are yielded lazily as the caller enumerates.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	internal class UpgradeWellStringSources : BaseUpgradeSdsCommand
	{
		protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
		{
			// Because GetCommands is an iterator, the counter helper stays open across yields and
			// is disposed only when enumeration ends or the enumerator is disposed.
			using (var tableIdCounter = new UpgradeSdsCounterHelper(sqlEngine))
			{
				string streamOutledId = "streamOutletId";
				string avSource = "AVSourceId";
				string avWellString = "AVWellString";

				yield return string.Format(@"UPDATE `{0}` SET `{1}` = '{2}', `{3}` = '{4}' WHERE `{5}` IS NOT NULL", avWellString, "CheckValve", CheckValveOptions.BlockReverse, "FlowDirection", FlowDirectionType.Production, streamOutledId);
				yield return $"INSERT INTO `SdsFluidSystem` SELECT null, {avWellString}.{streamOutledId}, null, null, null, null, 'Naked well string to aggregate', '1', '0', '{avSource}' FROM `AVWellString` WHERE `streamOutletId` is not null";

				var stateAwellstring = AvWellStrings(sqlEngine);

				foreach (var item in stateAwellstring)
				{
					// The first value becomes the inserted AVSource id and the preQId, the second
					// the source id; with 100 and 101 the UPDATE writes (101, 100, name, 1) and
					// the well string's sourceId becomes 101.
					var objectPreQId = tableIdCounter.NextCounter;
					var objectSourceId = tableIdCounter.NextCounter;
					yield return string.Format(@"INSERT INTO `{0}` (id) VALUES ({1})", "AVSource", objectPreQId);
					var sourceName = WellString.CreateSourceName(item.Id);
					var valuesPart = new[]
					{
						objectSourceId.ToString(),
						objectPreQId.ToString(),
						"'" + sourceName + "'",
						"1"
					};
					yield return "UPDATE `AVSource` SET (`id`, `preQId`, `Name`, `Enabled`) = (" + string.Join(", ", valuesPart) + ")";
					yield return item.UpdateQuery(objectSourceId);
				}
			}
		}
		private static IEnumerable<WellStringInfo> AvWellStrings(ISqlEngine sqlEngine)
		{
			const string query = "SELECT `id` , `tubingSectionType` FROM `AVWellString`";

			ICollection<object[]> datas = sqlEngine.ExecuteQuery(query);

			foreach (var data in datas)
			{
				int wellStringId = Convert.ToInt32(data[0]);
				var item = new WellStringInfo { Id = wellStringId, TubingSectionType = data[1] };
				yield return item;
			}
		}

		private class WellStringInfo
		{
			public int Id { get; set; }

			public object TubingSectionType { get; set; }

			public string UpdateQuery(object sourceId)
			{
				// FlowDirectionType.Production is formatted through its text form and quoted,
				// while sourceId and Id go in unquoted.
				return string.Format(
					@"UPDATE `{0}` SET `{1}` = {2}, `{3}` = '{4}' WHERE id = {5}"
					, "AVWellString", "sourceId", sourceId, "FlowDirection", FlowDirectionType.Production, Id);
			}
		}
	}
}
