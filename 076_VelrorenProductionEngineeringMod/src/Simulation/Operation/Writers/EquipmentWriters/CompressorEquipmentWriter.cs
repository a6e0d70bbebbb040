/*
 * Builds a compressor's output. When curves are used, a catalog curve block from the base helpers
 * comes first, followed by one MODIFY-PIPE COMPRESSOR line. That line carries the pressure,
 * pressure ratio and power values, each formatted with its own sub-code keyword from the writer.
 * It then adds the uid and the thermodynamic route, and finally either the catalog reference with
 * percent speed and the stonewall option, or a fixed efficiency.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.EquipmentWriters
{
    /// <summary>
    /// Generates the profile data for the named item
    /// </summary>
    public class CompressorEquipmentWriter : BaseEquipmentWriter<Compressor>
    {
        readonly Compressor compressor;

        public CompressorEquipmentWriter(Compressor namedItem, IBaseEquipmentWriter baseWriter)
            : base(namedItem, baseWriter)
        {
            compressor = namedItem;
            // The uid is placed in the middle of the line, ahead of the route and curve settings,
            // so GenerateLine must not add it at the end.
            this.NeedToAddUidLine = false;
        }
        protected override string UidKeyword
        {
            get { return "COMPRESSOR-UID"; }
        }

        protected override string UidLabel
        {
            get { return Item.Name; }
        }

        #region overrides
        /// <summary>
        /// Build the compressor equipment profile line
        /// </summary>
        /// <returns></returns>
        protected override string ProfileLine()
        {
            var profileLine = new StringBuilder();
            if (compressor.UseCurves)
            {
                // IsReciprocating chooses the overload. The as cast yields null when the catalog
                // object is of the other type, and the helper then receives that null.
                profileLine.Append(compressor.IsReciprocating ? GenerateCompressorCurveLines(compressor.CatalogData as ReciprocatingCompressorCatalogData) : GenerateCompressorCurveLines(compressor.CatalogData as CompressorCatalogData));
            }
            
            // Each value goes through EngineHelper.Format with a sub-code keyword built from the
            // compressor id and the COMPRESSOR-UID keyword, and each segment ends with " !".
            string main_keyword = "MODIFY-PIPE COMPRESSOR=(ON, " + "PR=" + compressor.Name + ")"
                            + " DELP=" + EngineHelper.Format("G", UnitHelper.SmallPressureDifferential, compressor.Pressure, GetSubCodeKeyword(compressor.Id, UidKeyword, "DELP")) + " !"
                            + EngineHelper.Format("F2", "F2", compressor.PressureDifferential, GetSubCodeKeyword(compressor.Id, UidKeyword, "PR")) + " !"
                            + EngineHelper.Format("F2", compressor.PressureRatio, GetSubCodeKeyword(compressor.Id, UidKeyword, "PRATIO")) + " !"
                            + EngineHelper.Format("G", UnitHelper.Power, compressor.Power, GetSubCodeKeyword(compressor.Id, UidKeyword, "POWER")) + " !";

            string newLine = Writer.GetKeywordUidLine(Item, UidKeyword, UidLabel);

            main_keyword = main_keyword + newLine;

            // A route outside the three listed cases adds no SPECIFIED-ROUTE segment.
            switch (compressor.Route)
            {
                case PumpRoute.routeAdiabatic:
                    main_keyword = main_keyword + " ! SPECIFIED-ROUTE=ADIABATIC";
                    break;
                case PumpRoute.routeMollier:
                    main_keyword = main_keyword + " ! SPECIFIED-ROUTE=MOLLIER";
                    break;
                case PumpRoute.routePolytropic:
                    main_keyword = main_keyword + " ! SPECIFIED-ROUTE=POLYTROP";
                    break;
            }
            if (compressor.UseCurves)
            {
                // Output the catalog data part of the line if we also have catalog data...
                if (!DataHelper.IsNullObject(compressor.CatalogData))
                {
                    // The catalog reference and percent speed are written only when catalog data
                    // exists, even when UseCurves is set.
                    main_keyword = main_keyword
                     + " ! CATALOG-DATA=" + compressor.CatalogData.GetCrvName() + " PERCENT-SPEED=" + EngineHelper.Format("F2", "F0", compressor.CatalogData.OperatingSpeed, GetSubCodeKeyword(compressor.Id, UidKeyword, "PERCENT-SPEED"), true) + "%  !";
                }

                // Output stonewall related stuff here

                if (!compressor.IsReciprocating)
                {
                    // The stonewall option is written only for compressors that are not
                    // reciprocating.
                    main_keyword += string.Format(CultureInfo.InvariantCulture, " ! HONOUR-STONEWALL-LIMIT {0}",
                            compressor.HonourStonewallLimit ? "YES" : "NO");
                }



            }
            else
            {
                // Without curves, a single efficiency percentage takes the place of the catalog
                // data.
                main_keyword = main_keyword + EngineHelper.Format(" EFFICIENCY=" + "{0}% !", UnitHelper.Fraction100, compressor.Efficiency, GetSubCodeKeyword(compressor.Id, UidKeyword, "EFFICIENCY"));
            }


            // AppendLine places the keyword line after any curve block and ends it with a newline.
            profileLine.AppendLine(main_keyword);

            return profileLine.ToString();
        }
        #endregion



    }

}
