using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// The reader's services, section lookup and bulk read bookkeeping, shared by
    /// <see cref="LasReader"/>, <see cref="ChannelSectionInfo"/> and the info classes.
    /// </summary>
    internal static class LasReaderHelper
    {
        /// <summary>
        /// The service of type T, or its default when the provider has none.
        /// </summary>
        internal static T GetService<T>(IServiceProvider provider)
        {
            object service = provider == null ? null : provider.GetService(typeof(T));
            return service is T ? (T)service : default(T);
        }

        /// <summary>
        /// The services of one reader: its configuration, the reader itself, the absent values
        /// and the file parser. The file info is added once the metadata is loaded.
        /// </summary>
        internal static IServiceContainer AddServicesToContainer(LasConfiguration configuration, LasReader reader)
        {
            ServiceContainer container = new ServiceContainer();
            container.AddService(typeof(LasConfiguration), configuration);
            container.AddService(typeof(LasReader), reader);
            container.AddService(typeof(IAbsentValueProvider), new AbsentValueProvider());
            container.AddService(typeof(LasFileParser), new LasFileParser(container));
            return container;
        }

        /// <summary>
        /// Missing numbers read as NaN, missing text as an empty string.
        /// </summary>
        internal static void RegisterDefaultAbsentValues(IAbsentValueProvider absentValueProvider)
        {
            absentValueProvider.Register(typeof(double), new AbsentValue(typeof(double), double.NaN));
            absentValueProvider.Register(typeof(float), new AbsentValue(typeof(float), float.NaN));
            absentValueProvider.Register(typeof(string), new AbsentValue(typeof(string), string.Empty));
        }

        internal static void UpdateLasInfoLoadStatus(LasFileInfo lasFileInfo)
        {
            lasFileInfo.UpdateLoadStatus(lasFileInfo.LoadErrors.Count > 0 ? LoadStatus.Error : LoadStatus.Success);
        }

        /// <summary>
        /// The LAS version as the key of the section providers ("1.2", "2" or "3"): read from the
        /// VERS line of the given version section text, or, when the text is empty, from the
        /// version section already loaded. Text that is no number is returned as it is.
        /// </summary>
        internal static string GetVersion(string sectionData, IServiceProvider provider)
        {
            string version = string.Empty;
            if (!string.IsNullOrEmpty(sectionData))
            {
                foreach (string line in sectionData.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string trimmed = line.Trim();
                    int dot = trimmed.IndexOf(SR.Dot, StringComparison.Ordinal);
                    int colon = trimmed.LastIndexOf(SR.Colon, StringComparison.Ordinal);
                    if (dot > 0 && colon > dot && trimmed.Substring(0, dot).Trim().Equals(SR.VERS, StringComparison.OrdinalIgnoreCase))
                    {
                        // The unit follows the dot directly, so the value starts at the first
                        // space after it.
                        int space = trimmed.IndexOf(SR.SPACE, dot, StringComparison.Ordinal);
                        int start = space > 0 && space < colon ? space : dot + 1;
                        version = trimmed.Substring(start, colon - start).Trim();
                        break;
                    }
                }
            }
            else
            {
                LasFileInfo lasFileInfo = GetService<LasFileInfo>(provider);
                if (lasFileInfo != null && lasFileInfo.VersionSectionInfo != null && lasFileInfo.VersionSectionInfo.Version != null)
                {
                    version = Convert.ToString(SectionProviderHelper.GetParameterValue(lasFileInfo.VersionSectionInfo.Version), CultureInfo.InvariantCulture);
                }
            }

            float number;
            if (float.TryParse(version, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number.Equals(1.2f) ? "1.2" : number.ToString("0.#", CultureInfo.InvariantCulture);
            }

            return version;
        }

        /// <summary>
        /// The provider that reads a section. A provider registered under the section title wins;
        /// otherwise LAS 1.2 and 2.0 go by the title's first letter (V, W, P, C) and LAS 3.0 by its
        /// name (Version, Well, Parameter or *_Parameter, Curve or *_Definition). Null for
        /// sections no provider reads, such as ~Other.
        /// </summary>
        internal static ISectionProvider GetSectionProvider(string sectionTitle, string sectionData, IServiceProvider provider)
        {
            LasReader reader = GetService<LasReader>(provider);
            string title = sectionTitle.Trim().ToUpper(CultureInfo.InvariantCulture);
            int bracket = title.IndexOf(SR.OpenBracket, StringComparison.Ordinal);
            if (bracket > 0)
            {
                title = title.Substring(0, bracket);
            }

            if (reader == null || title.Length == 0)
            {
                return null;
            }

            bool isVersionSection = title.Equals(SR.V) || title.Equals(SR.VERSION);
            string version = GetVersion(isVersionSection ? sectionData : string.Empty, provider);
            Dictionary<string, ISectionProvider> providers;
            if (!reader.SectionProviders.TryGetValue(version, out providers))
            {
                return null;
            }

            ISectionProvider sectionProvider;
            if (providers.TryGetValue(title, out sectionProvider))
            {
                return sectionProvider;
            }

            string token = null;
            if (version.Equals("3"))
            {
                if (isVersionSection)
                {
                    token = SR.VERSION;
                }
                else if (title.Equals(SR.W) || title.Equals(SR.WELL))
                {
                    token = SR.WELL;
                }
                else if (title.Equals(SR.P) || title.Equals(SR.PARAMETER) || title.EndsWith(SR._PARAMETER, StringComparison.Ordinal))
                {
                    token = SR.PARAMETER;
                }
                else if (title.Equals(SR.C) || title.Equals(SR.CURVE) || title.EndsWith(SR._DEFINITION, StringComparison.Ordinal))
                {
                    token = SR.CURVE;
                }
            }
            else
            {
                token = new[] { SR.VERSION, SR.WELL, SR.PARAMETER, SR.CURVE }.FirstOrDefault(name => name[0] == title[0]);
            }

            return token != null && providers.TryGetValue(token, out sectionProvider) ? sectionProvider : null;
        }

        /// <summary>
        /// The well section parameter named by the configuration's DefaultReferenceParameter, or
        /// null.
        /// </summary>
        internal static IParameter GetParameterInstance(IServiceProvider provider)
        {
            LasConfiguration configuration = GetService<LasConfiguration>(provider);
            LasFileInfo lasFileInfo = GetService<LasFileInfo>(provider);
            if (configuration == null || string.IsNullOrEmpty(configuration.DefaultReferenceParameter) || lasFileInfo == null || lasFileInfo.WellSectionInfo == null)
            {
                return null;
            }

            WellSectionInfo well = lasFileInfo.WellSectionInfo;
            return new[] { well.Well, well.Start, well.Stop, well.Step, well.NullReference }.Concat(well.Properties)
                .FirstOrDefault(parameter => parameter != null && parameter.Name.Equals(configuration.DefaultReferenceParameter, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The parameter or channel of the file that an association names: parameters first,
        /// then channels; null when none has the name.
        /// </summary>
        internal static object GetAssociatedItem(string name, LasFileInfo lasFileInfo)
        {
            foreach (ParameterSectionInfo section in lasFileInfo.ParameterSections)
            {
                if (section.Parameters.Contains(name))
                {
                    return section.Parameters[name];
                }
            }

            foreach (ChannelSectionInfo section in lasFileInfo.ChannelSections)
            {
                IChannel channel = section[name];
                if (channel != null)
                {
                    return channel;
                }
            }

            return null;
        }

        /// <summary>
        /// Without an interval the whole section is read, frame by frame.
        /// </summary>
        internal static void CheckAndUpdateIntervalInfo(LasConfiguration configuration)
        {
            if (configuration.IntervalInfo == null)
            {
                configuration.IntervalInfo = new IntervalInfo { IntervalType = IntervalType.FrameNumber, Start = 0, Stop = int.MaxValue };
            }
        }

        /// <summary>
        /// Fills channels with the channels of the section that the filter lets through, in file
        /// order. The primary index channels are always read; secondary index channels, which
        /// have no data columns, never are. An empty filter lets every channel through; otherwise
        /// a code matches a filter exactly (ignoring case), as a wildcard pattern or as a regular
        /// expression, as the filter option says.
        /// </summary>
        internal static void FilterInChannels(ref LasFilter filter, ref List<IChannel> channels, string sectionName, IServiceProvider provider)
        {
            LasFileInfo lasFileInfo = GetService<LasFileInfo>(provider);
            if (lasFileInfo == null || !lasFileInfo.ChannelSections.Contains(sectionName))
            {
                return;
            }

            ChannelSectionInfo section = lasFileInfo.ChannelSections[sectionName];
            ICollection<string> filters = filter.ChannelFilters ?? new List<string>();
            FilterOption option = filter.FilterOption;
            foreach (IChannel channel in section.Channels)
            {
                if (channel.Code.Contains(SR.SecondaryIndex))
                {
                    continue;
                }

                if (channel is IIndexChannel || filters.Count == 0 || filters.Any(pattern => IsMatch(channel.Code, pattern, option)))
                {
                    channels.Add(channel);
                }
            }
        }

        /// <summary>
        /// For each channel to read, the position of its first column as LasFileParser.ReadBulkData
        /// takes it (less the extra columns of the array channels read before it), and its number
        /// of array elements (0 for a plain channel).
        /// </summary>
        internal static void GetChannelCountAndIndices(List<IChannel> channels, ref ChannelSectionInfo section, ref int[] channelIndices, ref int[] channelArrayCounts, bool isIndexInTwoColumns)
        {
            Dictionary<IChannel, int> columns = new Dictionary<IChannel, int>();
            int column = 0;
            foreach (IChannel channel in section.Channels)
            {
                if (channel.Code.Contains(SR.SecondaryIndex))
                {
                    continue;
                }

                // A date and a time in two columns form the first channel, the index.
                int width = (column == 0 && isIndexInTwoColumns) ? 2 : 1;
                columns[channel] = column;
                column += Math.Max(width, (int)((ChannelInfo)channel).Count);
            }

            int skipped = 0;
            for (int index = 0; index < channels.Count; index++)
            {
                channelArrayCounts[index] = (int)((ChannelInfo)channels[index]).Count;
                channelIndices[index] = columns[channels[index]] - skipped;
                skipped += channelArrayCounts[index] > 1 ? channelArrayCounts[index] - 1 : 0;
            }
        }

        /// <summary>
        /// Narrows the start and stop index values (in the interval's unit) to the index values of
        /// the section, ordered as the index runs.
        /// </summary>
        /// <returns>False when the interval lies outside the section's index values.</returns>
        internal static bool GetRevisedStartIndices(double factor, string sectionName, IServiceProvider provider, ref double start, ref double stop, bool increasingIndex)
        {
            LasFileParser parser = GetService<LasFileParser>(provider);
            // The first and last index values are known once the section's index map is built.
            while (parser.GetTotalFrameCountForSection(sectionName) == null && parser.GetIndexValueFromIndexMap(sectionName, true) != double.MinValue)
            {
                Thread.Sleep(15);
            }

            double first = parser.GetIndexValueFromIndexMap(sectionName, true);
            double last = parser.GetIndexValueFromIndexMap(sectionName, false);
            if (first == double.MinValue || last == double.MinValue)
            {
                return false;
            }

            double low = Math.Min(start, stop);
            double high = Math.Max(start, stop);
            // Time indexes are kept as they are: their map values are dates, not numbers.
            if (!parser.IsTimeBasedlas)
            {
                double dataLow = Math.Min(first, last) * factor;
                double dataHigh = Math.Max(first, last) * factor;
                if (high < dataLow || low > dataHigh)
                {
                    return false;
                }

                low = Math.Max(low, dataLow);
                high = Math.Min(high, dataHigh);
            }

            start = increasingIndex ? low : high;
            stop = increasingIndex ? high : low;
            return true;
        }

        internal static void ResetFrameOffsets(List<IChannel> channels)
        {
            foreach (ChannelInfo channel in channels.OfType<ChannelInfo>())
            {
                channel.FrameStartOffset = 0;
                channel.FrameEndOffset = 0;
            }
        }

        private static bool IsMatch(string code, string pattern, FilterOption option)
        {
            switch (option)
            {
                case FilterOption.Wildcards:
                    return Regex.IsMatch(code, "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase);
                case FilterOption.RegularExpressions:
                    return Regex.IsMatch(code, pattern);
                default:
                    return string.Equals(code, pattern, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
