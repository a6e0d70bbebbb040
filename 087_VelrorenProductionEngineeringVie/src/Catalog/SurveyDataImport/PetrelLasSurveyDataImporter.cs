/*
 * Reads a LAS well-log file into a SurveyDataInfo in three stages: a metadata load, checks, then a
 * bulk read. Import loads the metadata, then returns null at the first failing group of checks.
 * The groups are LAS version, presence and depth units of Start/Stop/Step in the well section,
 * required channels, and channel units. Each failed check appends a line to the shared error
 * builder that ErrorMessage reads. Bulk values reach the result through Reader_BufferFull, which
 * is subscribed before the metadata load and fills surveyDataInfo during LoadBulkData. Any
 * exception thrown inside Import's try block is logged and replaced by a generic not-a-valid-LAS
 * error line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;
using Velroren.Petrel.Log.IO.Las;
using Velroren.Production.Engineering.Model.Infrastructure.System;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;

namespace Velroren.Production.Engineering.Views.Catalog.SurveyDataImport
{
    internal class PetrelLasSurveyDataImporter : ISurveyDataImporter
    {
        private const string DATE_PARAMETER = "DATE";
        private const string Start = "Start";
        private const string Step = "Step";
        private const string Stop = "Stop";
        private const string FullStop = ".";
        private const string Comma = ",";

        /// <summary>
        /// Errors and parsed data live on the instance and nothing here clears them, so a second
        /// Import on the same object adds to the earlier error text and channel values.
        /// </summary>
        private readonly StringBuilder errorStringBuilder = new StringBuilder();
        /// <summary>
        /// The parsed version is compared exactly against these values: 1.2 and 2 pass, and
        /// anything else, such as 3.0, fails ValidateVersion.
        /// </summary>
        private readonly List<double> supportedVersions = new List<double> { 1.2, 2 };
        private readonly SurveyDataInfo surveyDataInfo = new SurveyDataInfo();

        /// <summary>
        /// Each error is added with AppendLine, so the trailing newline characters are trimmed to
        /// avoid an empty last line.
        /// </summary>
        public string ErrorMessage => errorStringBuilder.ToString().TrimEnd(Environment.NewLine.ToArray());

        public SurveyDataInfo Import(string fileName)
        {
            try
            {
                LasConfiguration lasConfiguration = new LasConfiguration(fileName) { ValidateFile = false };
                lasConfiguration.BufferSize = 20;
                LasFileInfo lasInfo = InitializeLasFileInfo(lasConfiguration);
                // The version text from the version section is parsed to a double before
                // ValidateVersion compares it.
                double version = PetrelLasReaderParameterParser.GetDouble(lasInfo.VersionSectionInfo.Version);

                // The || chain short-circuits. A bad version skips the well checks, and units are
                // checked only once Start, Stop and Step are known to be non-null, which
                // ValidateDepthUnit needs because it reads parameter.Unit.
                if (!ValidateVersion(version) || !ValidateWellSectionInfo(lasInfo) || !ValidateWellSectionUnit(lasInfo))
                    return null;

                // Start and Stop are stored here before the bulk read because
                // SetDepthsAndFramePosition uses them to find the frame range.
                SetWellSectionInfo(lasInfo);

                if (!ValidateChannels(lasInfo)) return null;

                // Units must be copied onto the channel infos before ValidateChannelUnits, which
                // checks the stored Unit values.
                SetChannelUnit(lasInfo);

                if (!ValidateChannelUnits()) return null;

                // The bulk read runs last, and its values arrive through Reader_BufferFull rather
                // than a return value.
                LoadBulkData(lasConfiguration, lasInfo);

                return surveyDataInfo;
            }
            catch (Exception exception)
            {
                // Only the exception message is logged; callers see just the generic
                // not-a-valid-LAS line added below.
                NuLogger.Error(exception.Message);
                errorStringBuilder.AppendLine(CoreStrings.NotAValidLasFile);
                return null;
            }
        }

        private void AddErrorMessageLine(string error)
        {
            errorStringBuilder.AppendLine(error);
        }

        private IEnumerable<double> ConvertArrayToDoubles(Array valueArray)
        {
            // Each element is cast to string and parsed, so a non-string element makes Cast throw.
            // The sequence is lazy and is enumerated when the channel info adds it.
            return valueArray.Cast<string>().Select(value => PetrelLasReaderParameterParser.ConvertToDouble(value));
        }

        private LasFileInfo InitializeLasFileInfo(LasConfiguration lasConfiguration)
        {
            var reader = new LasReader(lasConfiguration);
            // The handler must be attached before any data is loaded, since bulk values come only
            // through this event.
            reader.BufferFull += Reader_BufferFull;
            var lasInfo = reader.LoadMetadata();

            // On a failed load only the first entry of LoadErrors is reported, and null is
            // returned to Import.
            if (lasInfo.LoadStatus != LoadStatus.OK)
            {
                errorStringBuilder.AppendLine(string.Format(CoreStrings.SurveyDataLasImporter_Error_To_Load_File,
                    lasConfiguration.FileName, lasInfo.LoadErrors.ElementAt(0).Message));
                return null;
            }

            return lasInfo;
        }

        private bool IsValidDepthUnit(string unit)
        {
            // A blank unit counts as valid and is treated as unitless; otherwise the unit must be
            // convertible within the Distance measurement.
            return string.IsNullOrWhiteSpace(unit) || CustomUnitConverter.CanConvert("Distance", unit);
        }

        private void LoadBulkData(LasConfiguration lasConfiguration, LasFileInfo lasInfo)
        {
            // An index interval from 0 to Int32.MaxValue covers every frame, and the filter limits
            // reading to the six channel codes SurveyDataInfo knows.
            var intervalInfo = new IntervalInfo();
            intervalInfo.IntervalType = IntervalType.Index;
            intervalInfo.Start = 0;
            intervalInfo.Stop = Int32.MaxValue;
            lasConfiguration.IntervalInfo = intervalInfo;
            lasConfiguration.Filter = new LasFilter
            {
                ChannelFilters = surveyDataInfo.AllChannelCodes.ToArray()
            };
            // Each channel section loads its own buffer, and the data lands in surveyDataInfo
            // through the BufferFull handler.
            foreach (var channelSection in lasInfo.ChannelSections)
                channelSection.LoadBulkDataBuffer();
        }

        /// <summary>
        /// Handles one batch of loaded channels: the depth channel fixes the frame window, then
        /// each data channel's values in that window are appended.
        /// </summary>
        private void Reader_BufferFull(object sender, DataLoadedEventArgs e)
        {
            // Both stay 0 if the depth channel is missing, so the ranges read below are empty.
            long frameStartPosition = 0;
            long frameLength = 0;
            var channels = e.Channels;

            SetDepthsAndFramePosition(channels, ref frameStartPosition, ref frameLength);
            foreach (var channel in e.Channels)
            {
                // Only IDataChannel instances supply the values read here; the depth values were
                // already added by SetDepthsAndFramePosition.
                if (!(channel is IDataChannel dataChannel))
                    continue;

                var valueArray = dataChannel.GetRange(frameStartPosition, frameLength);
                // Null, empty or multi-dimensional ranges are ignored, so that channel keeps its
                // earlier values and its imported flag stays as it was.
                if (valueArray != null && valueArray.Rank == 1 && valueArray.Length > 0)
                    surveyDataInfo.SetChannelValues(dataChannel.Code, ConvertArrayToDoubles(valueArray));
            }
        }

        private void SetChannelUnit(LasFileInfo lasInfo)
        {
            var allCodes = surveyDataInfo.AllChannelCodes.ToList();

            lasInfo.ChannelSections
                .SelectMany(section => section.Channels)
                .Where(channel => allCodes.Contains(channel.Code) && !string.IsNullOrWhiteSpace(channel.Unit))
                .ToList()
                .ForEach(channel =>
                {
                    surveyDataInfo.SetChannelUnit(channel.Code, channel.Unit);
                });
        }

        private void SetDepthsAndFramePosition(
            IEnumerable<IChannel> channels, ref long frameStartPosition, ref long frameLength)
        {
            var depthChannelInfo = surveyDataInfo.DepthChannelInfo;
            // The depth channel is matched by exact, case-sensitive code against the code stored
            // in SurveyDataInfo.
            var depthChannel = channels.OfType<IIndexChannel>().FirstOrDefault(channel => channel.Code.Equals(depthChannelInfo.Code));
            if (depthChannel == null)
            {
                // The error line is recorded and the handler returns with the frame window left at
                // zero.
                AddErrorMessageLine(string.Format(CoreStrings.LasDepthChannelNotFound, depthChannelInfo.Code));
                return;
            }

            depthChannel.GetFramePositionByIndexValues(surveyDataInfo.Start, surveyDataInfo.Stop,
                out frameStartPosition, out var frameLengthEndingPosition);

            // The end position is inclusive: start 10 and end 29 give length 29 - 10 + 1 = 20. An
            // end of 0 is read as no frames and gives length 0.
            frameLength = frameLengthEndingPosition == 0 ? 0 : frameLengthEndingPosition - frameStartPosition + 1;

            var valueArray = depthChannel.GetRange(frameStartPosition, frameLength);
            if (valueArray != null)
                surveyDataInfo.SetChannelValues(depthChannel.Code, ConvertArrayToDoubles(valueArray));
        }

        private void SetWellSectionInfo(LasFileInfo lasInfo)
        {
            WellSectionInfo wellSectionInfo = lasInfo.WellSectionInfo;
            surveyDataInfo.WellName = PetrelLasReaderParameterParser.GetString(wellSectionInfo.Well);
            // DATE is optional; without it DateTime keeps its default value.
            if (wellSectionInfo.Properties.Contains(DATE_PARAMETER))
                surveyDataInfo.DateTime =
                    PetrelLasReaderParameterParser.GetDateTime(wellSectionInfo.Properties[DATE_PARAMETER]);
            surveyDataInfo.Start = PetrelLasReaderParameterParser.GetDouble(lasInfo.WellSectionInfo.Start);
            surveyDataInfo.Stop = PetrelLasReaderParameterParser.GetDouble(lasInfo.WellSectionInfo.Stop);
            surveyDataInfo.Step = PetrelLasReaderParameterParser.GetDouble(lasInfo.WellSectionInfo.Step);
        }

        private bool ValidateChannels(LasFileInfo lasInfo)
        {
            var valid = true;

            var channels = lasInfo.ChannelSections.SelectMany(section => section.Channels).ToList();
            // Both checks always run, so a file missing depth and all data channels reports both
            // errors.
            if (!channels.Any(channel => channel.Code.Equals(surveyDataInfo.DepthChannelInfo.Code)))
            {
                AddErrorMessageLine(string.Format(CoreStrings.LasDepthChannelMustBeDefined, surveyDataInfo.DepthChannelInfo.Code));
                valid = false;
            }

            var dataChannelCodes = surveyDataInfo.DataChannelInfos.Select(channelInfo => channelInfo.Code);
            // At least one of the five data channel codes must be present. The message then lists
            // every data channel as name and code, joined by commas and new lines.
            if (!channels.Any(channel => dataChannelCodes.Contains(channel.Code)))
            {
                AddErrorMessageLine(CoreStrings.LasFileCouldNotBeImported);
                IEnumerable<string> dataChannelNames = surveyDataInfo.DataChannelInfos.Select(x => x.NameAndCode);
                AddErrorMessageLine(CoreStrings.LasAtLeastOneDataChannelMustBeDefined + Environment.NewLine + string.Join("," + Environment.NewLine, dataChannelNames) + ".");
                valid = false;
            }

            return valid;
        }

        private bool ValidateChannelUnits()
        {
            var valid = true;
            // Every channel whose unit cannot be converted to SI is reported, not just the first,
            // followed by one units help line.
            surveyDataInfo.AllChannelInfos
                .Where(channelInfo => !channelInfo.CanConverterToSiValues)
                .ToList()
                .ForEach(channelInfo =>
                {
                    AddErrorMessageLine(string.Format(
                        CoreStrings.LasInvalidChannelUnit, channelInfo.Unit, channelInfo.NameAndCode));
                    valid = false;
                });

            if (!valid)
                AddErrorMessageLine(CoreStrings.LasRefHelpForUnits);
            return valid;
        }

        private bool ValidateDepthUnit(IParameter parameter, string displayName)
        {
            if (!IsValidDepthUnit(parameter.Unit))
            {
                // The message names the unit, the display name (Start, Stop or Step) and the
                // parameter's own name.
                AddErrorMessageLine(string.Format(
                    CoreStrings.LasInvalidParameterUnit, parameter.Unit, displayName, parameter.Name));
                return false;
            }
            return true;
        }

        private bool ValidateVersion(double versionValue)
        {
            if (supportedVersions.Contains(versionValue))
                return true;

            AddErrorMessageLine(CoreStrings.NotSupportedLasFileVersion);
            return false;
        }

        private bool ValidateWellSectionInfo(LasFileInfo lasInfo)
        {
            var valid = true;
            
            // All three checks run, so every missing header value is reported in one pass.
            if (lasInfo.WellSectionInfo.Start == null)
            {
                AddErrorMessageLine(CoreStrings.LasStartDepthMustBeDefined);
                valid = false;
            }

            if (lasInfo.WellSectionInfo.Stop == null)
            {
                AddErrorMessageLine(CoreStrings.LasStopDepthMustBeDefined);
                valid = false;
            }

            if (lasInfo.WellSectionInfo.Step == null)
            {
                AddErrorMessageLine(CoreStrings.LasStepMustBeDefined);
                valid = false;
            }
            return valid;
        }

        private bool ValidateWellSectionUnit(LasFileInfo lasInfo)
        {
            // The &= operator does not short-circuit, so all three units are checked and reported
            // before the single help line.
            var valid = ValidateDepthUnit(lasInfo.WellSectionInfo.Start, Start);
            valid &= ValidateDepthUnit(lasInfo.WellSectionInfo.Stop, Stop);
            valid &= ValidateDepthUnit(lasInfo.WellSectionInfo.Step, Step);
            if (!valid)
                AddErrorMessageLine(CoreStrings.LasRefHelpForUnits);
            return valid;
        }
    }
}
