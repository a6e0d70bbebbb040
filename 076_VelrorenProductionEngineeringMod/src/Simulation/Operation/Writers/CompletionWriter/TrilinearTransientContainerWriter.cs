/*
 * Builds the keyword text for a perforation whose completion model is a trilinear transient model.
 * GenerateProfileLines starts from the main code and static pressure line produced by the base
 * writer, then appends the model's reservoir, well and hydraulic fracture values. Flags on the
 * model decide which extra entries follow. The method returns two lines, each ended by a newline.
 */
using System.Collections.Generic;
using System.Text;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers.CompletionWriter
{
    /// <summary>
    /// Writer for trilinear transient container
    /// </summary>
    internal class TrilinearTransientContainerWriter : PerforationContainerWriter
    {
        public TrilinearTransientContainerWriter(Velroren.Production.Engineering.Model.StandardDomain.Operation operation, IReadOnlyDictionary<string, string> mainCodeItems, EngineUIDGenerator engineUIDGenerator, Dictionary<int, KeywordInfo> keywordInfo, bool ignoreInactive)
          : base(operation, mainCodeItems, engineUIDGenerator, keywordInfo, ignoreInactive)
        {
        }

        /// <summary>
        /// Main code
        /// </summary>
        protected override string MainCode => "";

        protected override string GenerateProfileLines(IBoundaryPairExtension condition)
        {
            // The as cast gives null when CompModel is another model type, and the first model
            // access below then throws a NullReferenceException, so this writer must only be used
            // for trilinear transient perforations.
            TrilinearTransientModel model = this.Perforation.CompModel as TrilinearTransientModel;
            string str = this.GenerateMainCodeAndPwStatic(MainCode, condition);
            // Each call takes the line built so far and returns the line the next call builds on,
            // so the order of these sixteen calls fixes the order of the values in the output.
            str = this.AddSubCodeAndValue(str, "", "", model.DistanceToBoundary, "");
            str = this.AddSubCodeAndValue(str, "", "", model.ReservoirThickness, "");
            str = this.AddSubCodeAndValue(str, "", "", model.OuterResPerm, "");
            str = this.AddSubCodeAndValue(str, "", "", model.InnerResPerm, "");
            str = this.AddSubCodeAndValue(str, "", "", model.OuterResPorosity, "");
            str = this.AddSubCodeAndValue(str, "", "", model.InnerResPorosity, "");
            str = this.AddSubCodeAndValue(str, "", "", model.OuterResCompressibility, "");
            str = this.AddSubCodeAndValue(str, "", "", model.InnerResCompressibility, "");
            str = this.AddSubCodeAndValue(str, "", "", model.WellRw, "");
            str = this.AddSubCodeAndValue(str, "", "", model.Time, "");
            str = this.AddSubCodeAndValue(str, "", "", model.NumHydraulicFrac, "");
            str = this.AddSubCodeAndValue(str, "", "", model.HydraulicFracHalf, "");
            str = this.AddSubCodeAndValue(str, "", "", model.HydraulicFracWidth, "");
            str = this.AddSubCodeAndValue(str, "", "", model.HydraulicFracPerm, "");
            str = this.AddSubCodeAndValue(str, "", "", model.HydraulicFracPorosity, "");
            str = this.AddSubCodeAndValue(str, "", "", model.HydraulicFracCompressibility, "");
            str = this.AddSubCodeAndValue(str, "", model.Forecasting());
            str = this.AddSubCodeAndValue(str, "", model.CalcSkin ? "" : "");
            // The gas check comes first, so a gas model never gets the Vogel entries even when
            // UseVogelBelowBubblePoint is true; the water cut entry is added only for a non-gas
            // model that uses Vogel.
            if (model.IsGasModel)
            {
                str = this.AddSubCodeAndValue(str, "", "");
            }
            else if (model.UseVogelBelowBubblePoint)
            {
                str = this.AddSubCodeAndValue(str, "", "");
                if (model.UseVogelWaterCutCorrection)
                    str = this.AddValue(str, "");
            }
            // The label and UID end the first line before it is added to the builder.
            str = this.AddLabelAndUid(str);
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(str);
            // The second line starts again from AddMainCode instead of building on str, so none of
            // the first line's text is carried into it.
            str = this.AddMainCode("");
            str = this.AddLabel(str);
            str = this.AddValue(str, "");
            builder.AppendLine(str);
            return builder.ToString();
        }
    }
}
