/*
 * Sets the sectionType of each TubingSection row from the tubingSectionType of the well string it
 * belongs to, and returns UPDATE statements rather than running them. GetCommands reads the
 * sections, then UpdatequeryList reads their well strings from AVWellString and picks Tubing or
 * Casing for each section. It yields an UPDATE only where the chosen value differs from the stored
 * one.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;

	internal class UpgradeTubingSectionTypes : BaseUpgradeSdsCommand
	{
		protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
		{
			var tubingSectionInfoList = TubingSectionInfoList(sqlEngine);

			// ToList runs both lazy iterators, so every SELECT happens here and the caller gets a
			// finished list.
			var finalCommandlist = UpdatequeryList(sqlEngine, tubingSectionInfoList).ToList();
			return finalCommandlist;
		}
		private static IEnumerable<TubingSectionInfo> TubingSectionInfoList(ISqlEngine sqlEngine)
		{
			const string query = "SELECT Ts.id, Ts.`sectionType`,Ts.wellStringId" +
				" FROM `TubingSection` Ts" +
				" LEFT JOIN `WellString` Ws" +
				" ON Ts.`wellStringId` = Ws.`id`";

			ICollection<object[]> datas = sqlEngine.ExecuteQuery(query);

			foreach (var data in datas)
			{
				int id = Convert.ToInt32(data[0]);
				// Convert.ToString turns a null or DBNull column into an empty string, which the
				// IsNullOrEmpty test below treats as unset.
				string sectiontype = Convert.ToString(data[1]);
				int wellStringId = Convert.ToInt32(data[2]);
				var item = new TubingSectionInfo { Id = id, WellStringId = wellStringId, SectionType = sectiontype };
				yield return item;
			}
		}
		private static IEnumerable<string> UpdatequeryList(ISqlEngine sqlEngine, IEnumerable<TubingSectionInfo> tubingSectionInfoList)
		{
			var wellStringIds = tubingSectionInfoList.Select(t => t.WellStringId).Distinct();
			string query = "SELECT `id`, `tubingSectionType` FROM `AVWellString` WHERE `AVWellString`.`id` IN(" + string.Join(", ", wellStringIds) + ")";
			var datas = sqlEngine.ExecuteQuery(query);
			foreach (var data in datas)
			{
				int id = Convert.ToInt32(data[0]);
				var wellTubingSectionType = data[1].ToString();
				var isTubing = wellTubingSectionType == TubingSectionsType.Tubing.ToString();
				var tubingSectionInfoEnumerable = tubingSectionInfoList.Where(t => t.WellStringId == id);

				foreach (var tubingSectionInfo in tubingSectionInfoEnumerable)
				{
					// A section is rewritten when its well string is Tubing, or when its own type
					// is blank; a non-blank type under a non-Tubing well string is kept. Example:
					// under a "Casing" well string, sections "" and "Tubing" become Casing and
					// unchanged respectively.
					var defaultSectionType = isTubing || string.IsNullOrEmpty(tubingSectionInfo.SectionType);
					if (!defaultSectionType)
					{
						continue;
					}

					var sectionType = isTubing ? SectionType.Tubing.ToString() : SectionType.Casing.ToString();
					var sectionTypeEqual = sectionType.Equals(tubingSectionInfo.SectionType);
					if (sectionTypeEqual)
					{
						continue;
					}
					tubingSectionInfo.SectionType = sectionType;
					yield return tubingSectionInfo.UpdateQuery;
				}
			}
		}

		private class TubingSectionInfo
		{
			public int Id { get; set; }
			public int WellStringId { get; set; }

			public string SectionType { get; set; }
			public string UpdateQuery
			{
				get
				{
					// The type is wrapped in single quotes, so SectionType "Casing" with Id 7
					// gives UPDATE `TubingSection` SET (sectionType) = ('Casing') WHERE id = 7.
					return string.Format(
						@"UPDATE `TubingSection` SET (sectionType) = (" +
						"{0}) WHERE id = {1}"
						, "\'" + this.SectionType + "\'"
						, Id);
				}
			}
		}
	}
}
