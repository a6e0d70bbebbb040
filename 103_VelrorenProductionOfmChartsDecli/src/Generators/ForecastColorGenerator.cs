using System.Collections.Generic;
using System.Windows.Media;
using Infragistics;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Utility;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Generators
{
    /// <summary>
    /// Works out one primary colour per curve container from the colour option and derives every
    /// series colour from it by lightening or darkening.
    /// </summary>
    public class ForecastColorGenerator
    {
        /// <summary>
        /// Static maps that live for the whole process and are shared by every generator, so a
        /// given case, template or input name always keeps the colour it got first, in every chart.
        /// </summary>
        private static readonly Dictionary<string, Color> CaseDictionary = new Dictionary<string, Color>();
        private static readonly Dictionary<string, Color> InputDictionary = new Dictionary<string, Color>();
        private static readonly Dictionary<string, Color> TemplateDictionary = new Dictionary<string, Color>();


        public DcaColorOptions ColorOption { get; set; }
        public DcaCurveContainer Container { get; set; }

        private Color PrimaryColor { get; }

        public ForecastColorGenerator(DcaCurveContainer container, DcaColorOptions colorOption)
        {
            Container = container;
            ColorOption = colorOption;

            // Resolved once at construction, so later changes to ColorOption or Container do not
            // alter the colours already handed out.
            PrimaryColor = GetPrimaryColor(colorOption);
        }

        private Color GetPrimaryColor(DcaColorOptions colorOption)
        {
            switch (colorOption)
            {
                case DcaColorOptions.ByEntity:

                    return Velroren.Production.Ofm.Common.OfmServices.WorkspaceFacade.EntityColor(Container.Entity).ToColor();

                case DcaColorOptions.ByVariable:

                    return Container.RateVariable.SeriesLineColor;

                case DcaColorOptions.ByForecastType:
                    return Container.Template.SelectedPlan.ForecastTypeOption.ToForecastTypeColor();

                case DcaColorOptions.ByForecastCase:
                    // The case name is the key, so two cases with the same name share a colour. A
                    // new name gets the next palette slot in the order of first use.
                    if (!CaseDictionary.TryGetValue(Container.ForecastCase.Name, out Color dictionaryCaseValue))
                    {
                        var colors = Velroren.Production.Ofm.Common.OfmServices.WorkspaceFacade.OfmColors;
                        // Skips the first two palette entries: with N colours the index cycles
                        // through 2..N-1, so the fourth new case in a 7-colour palette gets index
                        // (3 % 5) + 2 = 5. The palette needs at least three colours, since a count
                        // of 2 makes the modulus zero.
                        var index = (CaseDictionary.Count % (colors.Count - 2)) + 2;
                        dictionaryCaseValue = colors[index];
                        CaseDictionary.Add(Container.ForecastCase.Name, dictionaryCaseValue);
                    }

                    return dictionaryCaseValue;

                case DcaColorOptions.ByForecastTemplate:
                    if (!TemplateDictionary.TryGetValue(Container.Template.TemplateName, out Color dictionaryTemplateValue))
                    {
                        var colors = Velroren.Production.Ofm.Common.OfmServices.WorkspaceFacade.OfmColors;
                        var index = (TemplateDictionary.Count % (colors.Count - 2)) + 2;
                        dictionaryTemplateValue = colors[index];
                        TemplateDictionary.Add(Container.Template.TemplateName, dictionaryTemplateValue);
                    }

                    return dictionaryTemplateValue;

                case DcaColorOptions.ByForecastInput:
                    // Keyed on the request key rather than a display name, so every distinct
                    // forecast input gets its own colour.
                    if (!InputDictionary.TryGetValue(Container.Request.Key, out Color dictionaryTypeValue))
                    {
                        var colors = Velroren.Production.Ofm.Common.OfmServices.WorkspaceFacade.OfmColors;
                        var index = (InputDictionary.Count % (colors.Count - 2)) + 2;
                        dictionaryTypeValue = colors[index];
                        InputDictionary.Add(Container.Request.Key, dictionaryTypeValue);
                    }

                    return dictionaryTypeValue;

                default:
                    return Container.RateVariable.SeriesLineColor;
            }
        }

        public Color HistoricalColor => PrimaryColor;

        public Color HistoricalCumulativeColor => PrimaryColor;

        public Color LimitColor => PrimaryColor;

        public Color WorkingForecastColor => PrimaryColor;

        /// <summary>
        /// A negative factor darkens, so the cumulative working forecast stays in the same hue but
        /// can be told apart from the rate line.
        /// </summary>
        public Color WorkingForecastCumulativeColor => PrimaryColor.GetLightened(-0.25f);

        public Color DatabaseForecastColor => PrimaryColor.GetLightened(0.75);

        public Color DatabaseForecastCumulativeColor => PrimaryColor.GetLightened(0.75);

        /// <summary>
        /// Darker than the primary colour, so the fit line stands out over the working forecast.
        /// </summary>
        public Color FitColor => PrimaryColor.GetLightened(-0.5);

        public Color FilterColor => PrimaryColor.GetLightened(0.5);
    }
}
