/*
 * Runs an ISurveyDataImporter on a file and turns its SurveyDataInfo into a SurveyData with one
 * profile row per depth value. Import reports failure as a null result plus an error text. That
 * text comes from the importer when it returns null, or from the exception otherwise. Convert
 * converts every channel to SI once, then walks depth indices in increasing-depth order to fill
 * each row. Values of channels that were never imported are left as null.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Catalogs;

namespace Velroren.Production.Engineering.Views.Catalog.SurveyDataImport
{
    internal class SurveyDataImportController
    {
        private readonly ISurveyDataImporter importer;

        /// <summary>
        /// The parameterless constructor uses the LAS importer; the other lets any importer be
        /// supplied.
        /// </summary>
        public SurveyDataImportController() : this(new PetrelLasSurveyDataImporter())
        { }

        public SurveyDataImportController(ISurveyDataImporter importer)
        {
            this.importer = importer;
        }

        public SurveyData Import(string fileName, out string errorMessage)
        {
            try
            {
                errorMessage = string.Empty;
                var surveyDataInfo = importer.Import(fileName);
                if (surveyDataInfo == null)
                {
                    errorMessage = importer.ErrorMessage;
                    return null;
                }
                return Convert(surveyDataInfo);
            }
            catch (Exception exception)
            {
                // The full exception text, with stack trace, becomes the error message.
                errorMessage = exception.ToString();
            }
            return null;
        }

        internal static SurveyData Convert(SurveyDataInfo surveyDataInfo)
        {
            var surveyData = new SurveyData();
            surveyData.Name = surveyDataInfo.WellName;
            surveyData.DateAndTime = surveyDataInfo.DateTime;
            surveyData.Type = SurveyObjectTypeOptions.Well.ToString();
            surveyData.FluidPhase = surveyDataInfo.FluidPhase;

            // Conversions happen once here, not per row. Channels that were not imported still
            // yield arrays, but GetValueOrDefault never indexes them.
            var depthValues = surveyDataInfo.DepthChannelInfo.ConverterToSiValues();
            var pressureValues = surveyDataInfo.PressureChannelInfo.ConverterToSiValues();
            var temperatureValues = surveyDataInfo.TemperatureChannelInfo.ConverterToSiValues();
            var oilHoldupValues = surveyDataInfo.OilHoldupChannelInfo.ConverterToSiValues();
            var gasHoldupValues = surveyDataInfo.GasHoldupChannelInfo.ConverterToSiValues();
            var waterHoldupValues = surveyDataInfo.WaterHoldupChannelInfo.ConverterToSiValues();

            // Every imported channel must hold at least as many values as the depth channel,
            // because all are read at the same index.
            foreach (int index in GenerateIndex(surveyDataInfo))
            {
                surveyData.SurveyProfileDatas.Add(new SurveyProfileData
                {
                    Distance = depthValues[index],
                    Pressure = GetValueOrDefault(surveyDataInfo.PressureChannelInfo.IsImproted, pressureValues, index),
                    Temperature = GetValueOrDefault(surveyDataInfo.TemperatureChannelInfo.IsImproted, temperatureValues, index),
                    OilHoldup = GetValueOrDefault(surveyDataInfo.OilHoldupChannelInfo.IsImproted, oilHoldupValues, index),
                    GasHoldup = GetValueOrDefault(surveyDataInfo.GasHoldupChannelInfo.IsImproted, gasHoldupValues, index),
                    WaterHoldup = GetValueOrDefault(surveyDataInfo.WaterHoldupChannelInfo.IsImproted, waterHoldupValues, index)
                });
            }

            return surveyData;
        }

        private static IEnumerable<int> GenerateIndex(SurveyDataInfo surveyDataInfo)
        {
            int count = surveyDataInfo.DepthChannelInfo.ValueCount;
            // A Step of 0 or above reads forward. A negative Step, for example with count 3 and
            // Step -0.5, yields 2, 1, 0, so rows are reversed from file order.
            if (surveyDataInfo.IsDepthIncreasing)
                for (int index = 0; index < count; index++)
                    yield return index;
            else
                for (int index = count - 1; index >= 0; index--)
                    yield return index;
        }

        private static double? GetValueOrDefault(bool imported, IReadOnlyList<double> values, int index)
        {
            // A channel that was never imported gives null instead of a number.
            if (!imported)
                return null;
            return values[index];
        }
    }
}
