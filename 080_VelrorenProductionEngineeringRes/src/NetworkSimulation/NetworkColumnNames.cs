/*
 * Column definitions for network simulation result grids: each column pairs a localized caption,
 * read from CoreStrings when the class is first used, with a fixed key.
 */
using System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Results.NetworkSimulation
{
    public abstract class NetworkColumnNames
  {
        public static readonly String NameCaption = CoreStrings.Name;
        public static readonly String CaseCaption = CoreStrings.Case;
        public static readonly String TypeCaption = CoreStrings.Type;
        public static readonly String BranchCaption = CoreStrings.Branch;

        /// <summary>
        /// These keys are constants, so they stay the same in every UI language, unlike the
        /// captions above.
        /// </summary>
        public const String Name = "Name";
        public const String Case = "Case";
        public const String Type = "Type";
        public const String Branch = "Branch";
  }
}
