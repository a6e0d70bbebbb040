/*
 * Yields the SQL that fills in the tubingSectionsType column of wellstrings. Null values first
 * default to Casing. Well strings are then paired within each borehole by ascending id, marking
 * the first Casing and the second Tubing. The first tubing section found for a well string can
 * flip its pair. One UPDATE per paired well string is then emitted.
 */
using Velroren.Production.Engineering.Model.Infrastructure.System;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    internal class TubingSectionsTypeUpgrade: stw5vwm_g06r5
    {
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
			// Because this is an iterator, the reads below run only when enumeration resumes after
			// this command.
			yield return string.Format("UPDATE wellstrings SET tubingSectionsType = '{0}' WHERE tubingSectionsType is null", TubingSectionsType.Casing);
			var wellStringsInfo = GetWellStringsInfo(sqlEngine).ToList();
			
			UpdateTubingSectionsType(sqlEngine, wellStringsInfo);

			// Only well strings that ended up in a valid pair get a per-id UPDATE; all others keep
			// the Casing default.
			foreach (var wellStringInfo in wellStringsInfo)
			{
				var command = $"UPDATE wellstrings SET tubingSectionsType = '{wellStringInfo.TubingSectionsType}' WHERE id = {wellStringInfo.Id}";
				yield return command;
			}
		}

		private class TubingSectionInfo
		{
			public SectionType SectionType { get; set; }
			public int WellStringId { get; set; }
		}

		private class WellStringInfo
		{
			public int Id { get; set; }
			public int BoreholeId { get; set; }
			public TubingSectionsType TubingSectionsType { get; set; }
		}

		/// <summary>
		/// Sorting by borehole then id lets consecutive rows form pairs. For example, borehole 5
		/// with ids 3 and 8 gives 3 Casing and 8 Tubing. With fewer than two rows the list comes
		/// back empty.
		/// </summary>
		private IEnumerable<WellStringInfo> GetWellStringsInfo(ISqlEngine sqlEngine)
		{
			var wellStringsInfo = new List<WellStringInfo>();
			var resultsList = GetWellStringsData(sqlEngine);
			if (resultsList.Count() < 2)
			{
				return wellStringsInfo;
			}

			var sortedList = resultsList
				.OrderBy(a => a.BoreholeId)
				.ThenBy(a => a.Id)
				.ToList();


			for (var i = 0; i < sortedList.Count - 1; i += 2)
			{
				var firstRow = sortedList[i];
				var secondRow = sortedList[i + 1];
				// An odd number of rows in a borehole shifts the pairing, so a pair that spans two
				// boreholes is logged and both rows are dropped.
				if (firstRow.BoreholeId != secondRow.BoreholeId)
				{
					NuLogger.Error("Inconsistent data of boreHole id");
					continue;
				}

				firstRow.TubingSectionsType = TubingSectionsType.Casing;
				secondRow.TubingSectionsType = TubingSectionsType.Tubing;
				wellStringsInfo.Add(firstRow);
				wellStringsInfo.Add(secondRow);
			}

			return wellStringsInfo;
		}

		private IEnumerable<WellStringInfo> GetWellStringsData(ISqlEngine sqlEngine)
		{
			var query = "SELECT id, boreholeId FROM wellstrings";
			foreach (var row in sqlEngine.ExecuteQuery(query))
			{
				var id = Convert.ToInt32(row[0]);
				// Well strings with no borehole cannot be paired, so they are skipped.
				if (row[1] == DBNull.Value)
				{
					continue;
				}

				var boreholeId = Convert.ToInt32(row[1]);
				yield return new WellStringInfo
				{
					Id = id, BoreholeId = boreholeId
				};
			}
		}


		private IEnumerable<TubingSectionInfo> GetTubingSectionsInfo(ISqlEngine sqlEngine)
		{
			var query = "SELECT sectionType, wellStringId FROM tubingsections";

			foreach (var row in sqlEngine.ExecuteQuery(query))
			{
				if (row[0] == DBNull.Value || row[1] == DBNull.Value) continue;
				var sectionType = ConvertToSectionType(row[0].ToString());
				var wellStringId = Convert.ToInt32(row[1]);
				yield return new TubingSectionInfo
				{
					WellStringId = wellStringId, SectionType = sectionType
				};
			}
		}

		private static SectionType ConvertToSectionType(string sectionType)
		{
			try
			{
				// Unparsable or empty text falls back to Casing, the same value the catch path
				// returns.
				return Enum.TryParse(sectionType, out SectionType type) ? type : SectionType.Casing;
			}
			catch (ArgumentException)
			{
			}

			return SectionType.Casing;
		}

		/// <summary>
		/// Mutates the paired entries in place so the caller's UPDATEs pick up the corrected types.
		/// </summary>
		private void UpdateTubingSectionsType(ISqlEngine sqlEngine, List<WellStringInfo> wellStringsInfo)
		{
			var tubingSectionsInfo = GetTubingSectionsInfo(sqlEngine);
			var processedWellStrings = new HashSet<int>();
			foreach (var tubingSectionInfo in tubingSectionsInfo)
			{
				// Only the first section seen per well string decides its type, and later ones are
				// ignored.
				if (processedWellStrings.Contains(tubingSectionInfo.WellStringId))
				{
					continue;
				}

				processedWellStrings.Add(tubingSectionInfo.WellStringId);
				var expectedTubingSectionsType = tubingSectionInfo.SectionType == SectionType.Tubing ? TubingSectionsType.Tubing : TubingSectionsType.Casing;
				var firstWellStringInfo = wellStringsInfo.FirstOrDefault(i => i.Id == tubingSectionInfo.WellStringId);
				if (firstWellStringInfo is null)
				{
					NuLogger.Error($"Impossible to find Wellstring with id {tubingSectionInfo.WellStringId} in the table for tubingsection item");
					continue;
				}

				// The pairing already agrees with this section, so nothing is swapped.
				if (firstWellStringInfo.TubingSectionsType == expectedTubingSectionsType)
				{
					continue;
				}

				var secondWellStringInfo = wellStringsInfo
					.FirstOrDefault(i => i.BoreholeId == firstWellStringInfo.BoreholeId && i.Id != firstWellStringInfo.Id);
				
				// The entry is in a pair, so the missing-partner case means the borehole data does
				// not fit the pairing, and the upgrade aborts.
				if (secondWellStringInfo is null)
				{
					throw new ArgumentException("Incorrect format for tubing sections with the same borehole object");
				}

				firstWellStringInfo.TubingSectionsType = expectedTubingSectionsType;
				secondWellStringInfo.TubingSectionsType = expectedTubingSectionsType == TubingSectionsType.Casing ? TubingSectionsType.Tubing : TubingSectionsType.Casing;
				// Marking the partner stops its own sections from swapping the pair back.
				processedWellStrings.Add(secondWellStringInfo.Id);
			}
		}
    }
}
