/*
 * Builds the SQL that upgrades borehole identity and well string links: first an UPDATE copying
 * boreholeId into WellBorehole.id, then INSERT statements into AVWellString.
 * UpgradeWellStringLinks reads the borehole-referenced well strings and groups them by BoreholeId.
 * It then reads the matching WellBorehole rows and turns each usable physical well into one
 * DurableId shared by the well strings of the group it looks up. All statements come back as text,
 * Step 1 first.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Impl.Upgrade
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Data;
    using global::System.Linq;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;

    internal class UpgradeWellStringBoreholeLinks : BaseUpgradeSdsCommand
    {
        protected override IEnumerable<string> GetCommands(ISqlEngine sqlEngine)
        {
            // The SELECTs in UpgradeWellStringLinks run while this list is built, whereas the Step
            // 1 UPDATE is only added as text, so those reads do not depend on it having run.
            var commandLines = new List<string>();

            // Step 1: Universal Borehole ID

            commandLines.Add("UPDATE `WellBorehole` SET `id` = `boreholeId` WHERE `boreholeId` IS NOT NULL");

            // Step 2: Well String Links

            commandLines.AddRange(UpgradeWellStringLinks(sqlEngine));

            return commandLines;
        }

        private static IEnumerable<string> UpgradeWellStringLinks(ISqlEngine sqlEngine)
        {
            var wellStringLinkUpgradeCommands = new List<string>();

            var wellStringInfoList = new List<WellStringInfo>();

            // Maps a BoreholeId to every well string referencing it, so one borehole row can
            // produce inserts for several well strings.
            var boreholeWellStringDictionary = new Dictionary<int, List<WellStringInfo>>();

            // Get a list of all the WellStrings in AVWellString and index them by their BoreholeId, which we have
            // collected by now directly in the well string

            var commandLine = "SELECT `id`, `BoreholeId` FROM `AVWellString` WHERE `wellRefType` = 'Borehole'";
            ICollection<object[]> wellStringList = sqlEngine.ExecuteQuery(commandLine);
            foreach (var wellString in wellStringList)
            {
                var wellStringId = System.Convert.ToInt32(wellString[0]);
                var boreholeId = System.Convert.ToInt32(wellString[1]);
                
                var wellStringInfo = new WellStringInfo
                {
                    Id = wellStringId,
                    BoreholeId = boreholeId
                };

                List<WellStringInfo> boreholesWellString;
                if (!boreholeWellStringDictionary.TryGetValue(boreholeId, out boreholesWellString))
                {
                    boreholesWellString = new List<WellStringInfo>();
                    boreholeWellStringDictionary[boreholeId] = boreholesWellString;
                }
                boreholesWellString.Add(wellStringInfo);

                wellStringInfoList.Add(wellStringInfo);
            }

            // Go to the physical well linked to this boreholeId, so that we can create one ObjectId

            var ids = wellStringInfoList.Select(w => w.BoreholeId);
            // ids comes from the flat list, so a BoreholeId shared by several well strings repeats
            // in the IN list, which SQL matches only once.
            commandLine = "SELECT `ProjectId`, `PhysicalWellId` FROM `WellBorehole` WHERE `id` IN(" + string.Join(", ", ids) + ")";
            ICollection<object[]> boreholeWellList = sqlEngine.ExecuteQuery(commandLine);
            foreach (Object[] boreholeWell in boreholeWellList)
            {
                // Rows with a null ProjectId or PhysicalWellId are skipped, because both are
                // converted to int below.
                if (boreholeWell[0] == DBNull.Value || boreholeWell[1] == DBNull.Value)
                {
                    continue;
                }

                var projectId = System.Convert.ToInt32(boreholeWell[0]);
                var physicalWellId = System.Convert.ToInt32(boreholeWell[1]);

                List<WellStringInfo> boreholesWellStrings;
                // Rows whose key has no dictionary entry produce no inserts.
                if (boreholeWellStringDictionary.TryGetValue(projectId, out boreholesWellStrings))
                {
                    // For physicalWellId 42 the ObjectId is built from "ProjectWellbore" with
                    // "WellId" and "id=42", and its string form seeds one DurableId for the whole
                    // group.
                    var oid = new ObjectId("ProjectWellbore", new string[] { "WellId", $"id={physicalWellId}" });
                    var newGuid = new DurableId("WellborePhysicalWellLink", oid.ToString());
                    
                    // One INSERT per well string in the group, e.g. INSERT INTO `AVWellString`
                    // (`id`, `wellId`) VALUES ('<that DurableId>', 5) for well string 5.
                    wellStringLinkUpgradeCommands.AddRange(
                        boreholesWellStrings.Select(
                            wellStringInfo =>
                                string.Format(
                                "INSERT INTO `{0}` (`id`, `wellId`) VALUES ('{1}', {2})",
                                "AVWellString",
                                newGuid,
                                wellStringInfo.Id)));
                }
            }

            return wellStringLinkUpgradeCommands;
        }

        private class WellStringInfo
        {
            public int Id { get; set; }
            public int BoreholeId { get; set; }
        }
    }
}
