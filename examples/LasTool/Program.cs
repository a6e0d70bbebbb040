using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Velroren.Petrel.Log.Basics;
using Velroren.Petrel.Log.IO.Las;

namespace LasTool
{
    /// <summary>
    /// Does what the desktop's LAS survey import does with a file: reads it with LasReader, prints
    /// its sections and first data rows, validates it with LasValidator, and writes its well
    /// items, parameters and plain curves back as LAS 2.0 with LasWriter.
    /// Usage: LasTool.exe input.las [output.las]; the output defaults to input.copy.las.
    /// </summary>
    internal static class Program
    {
        private const int RowsToPrint = 5;

        private static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Usage: LasTool.exe input.las [output.las]");
                return 2;
            }

            string input = Path.GetFullPath(args[0]);
            string output = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.ChangeExtension(input, ".copy.las");

            // Read: metadata first, then each section's bulk data, which arrives through
            // BufferFull. Values are kept per section, channel by channel, in reading order.
            Dictionary<string, List<KeyValuePair<string, List<object>>>> data = new Dictionary<string, List<KeyValuePair<string, List<object>>>>();
            LasFileInfo info;
            try
            {
                // The configuration refuses a file that does not exist.
                LasConfiguration configuration = new LasConfiguration(input) { EnableTypeConversion = true };
                using (LasReader reader = new LasReader(configuration))
                {
                    // LAS 1.2 and 2.0 curves carry no type: read them as numbers.
                    reader.DataTypeMissing += (sender, e) => e.DataType = TypeCode.Double;
                    List<KeyValuePair<string, List<object>>> current = null;
                    reader.BufferFull += (sender, e) => CollectValues(e.Channels, current);
                    info = reader.LoadMetadata();
                    foreach (ChannelSectionInfo section in info.ChannelSections)
                    {
                        current = data[section.Name] = new List<KeyValuePair<string, List<object>>>();
                        section.LoadBulkDataBuffer();
                    }
                }
            }
            catch (Exception error)
            {
                // A file that is missing or that the reader refuses is reported in one line.
                Console.Error.WriteLine("Cannot read " + input + ": " + error.Message);
                return 1;
            }

            PrintSections(info, data);

            // Validate against the LAS rules.
            ValidationResult result;
            bool valid = new LasValidator().ValidateFile(input, true, out result);
            Console.WriteLine("~Validation: " + (valid ? "passed" : "failed"));
            foreach (ValidationAction action in result.ValidationActions.Where(action => action.Status == false))
            {
                Console.WriteLine("  {0} {1}: {2}", action.ActionId, action.Description, action.ErrorMessage);
            }

            // Write the file back; the writer never overwrites, so an earlier copy goes first.
            if (File.Exists(output))
            {
                File.Delete(output);
            }

            ICollection<Exception> errors = new LasWriter().Write(BuildLasFile(info, data), new LasWriterConfiguration(output));
            foreach (Exception error in errors)
            {
                Console.WriteLine("Write error: " + error.Message);
            }

            Console.WriteLine(errors.Count == 0 ? "Written: " + output : "Not written.");
            return errors.Count == 0 ? 0 : 1;
        }

        /// <summary>
        /// Appends the frames of one buffer to each channel's values; an array channel's frame is
        /// an array of its elements.
        /// </summary>
        private static void CollectValues(IChannel[] channels, List<KeyValuePair<string, List<object>>> section)
        {
            foreach (ChannelInfo channel in channels.Cast<ChannelInfo>())
            {
                Array range = channel.GetRange(channel.FrameStartOffset, channel.FrameEndOffset - channel.FrameStartOffset + 1);
                if (range == null)
                {
                    continue;
                }

                List<object> values = section.Where(pair => pair.Key == channel.Code).Select(pair => pair.Value).FirstOrDefault();
                if (values == null)
                {
                    values = new List<object>();
                    section.Add(new KeyValuePair<string, List<object>>(channel.Code, values));
                }

                for (int frame = 0; frame < range.GetLength(0); frame++)
                {
                    values.Add(range.Rank == 1 ? range.GetValue(frame) : Enumerable.Range(0, range.GetLength(1)).Select(element => range.GetValue(frame, element)).ToArray());
                }
            }
        }

        private static string Text(object value)
        {
            object[] elements = value as object[];
            return elements != null ? string.Join("|", elements.Select(Text)) : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static void PrintSections(LasFileInfo info, Dictionary<string, List<KeyValuePair<string, List<object>>>> data)
        {
            Console.WriteLine("~Version");
            PrintParameters(new[] { info.VersionSectionInfo.Version, info.VersionSectionInfo.Wrap, info.VersionSectionInfo.Delimiter }.Concat(info.VersionSectionInfo.Properties));
            WellSectionInfo well = info.WellSectionInfo;
            Console.WriteLine("~Well");
            PrintParameters(new[] { well.Start, well.Stop, well.Step, well.NullReference, well.Well }.Concat(well.Properties));
            foreach (ParameterSectionInfo section in info.ParameterSections)
            {
                Console.WriteLine("~" + section.Name);
                PrintParameters(section.Parameters);
            }

            foreach (ChannelSectionInfo section in info.ChannelSections)
            {
                Console.WriteLine("~" + section.Name);
                foreach (ChannelInfo channel in section.Channels.Cast<ChannelInfo>())
                {
                    Console.WriteLine("  {0,-8} {1,-8} {2}", channel.Code, channel.Unit, channel.Description);
                }

                List<KeyValuePair<string, List<object>>> channels = data[section.Name];
                int frames = channels.Count == 0 ? 0 : channels[0].Value.Count;
                Console.WriteLine("  {0} frames; the first {1}:", frames, Math.Min(RowsToPrint, frames));
                Console.WriteLine("  " + string.Join("  ", channels.Select(pair => pair.Key)));
                for (int frame = 0; frame < Math.Min(RowsToPrint, frames); frame++)
                {
                    Console.WriteLine("  " + string.Join("  ", channels.Select(pair => frame < pair.Value.Count ? Text(pair.Value[frame]) : string.Empty)));
                }
            }
        }

        private static void PrintParameters(IEnumerable<IParameter> parameters)
        {
            foreach (IParameter parameter in parameters.Where(parameter => parameter != null))
            {
                Console.WriteLine("  {0,-8} {1,-8} {2} : {3}", parameter.Name, parameter.Unit, parameter.GetValue(), parameter.Description);
            }
        }

        /// <summary>
        /// A LAS 2.0 object model of the file: well items with the input's NULL value, parameters,
        /// and the plain curves (numbers or text) of the first channel section with their values.
        /// Missing values are written as the NULL value.
        /// </summary>
        private static LasFile20 BuildLasFile(LasFileInfo info, Dictionary<string, List<KeyValuePair<string, List<object>>>> data)
        {
            LasFile20 file = new LasFile20();
            WellSectionInfo well = info.WellSectionInfo;
            WellSection wellSection = file.WellSection;
            Parameter[] targets = { wellSection.Start, wellSection.Stop, wellSection.Step };
            IParameter[] sources = { well.Start, well.Stop, well.Step };
            for (int index = 0; index < targets.Length; index++)
            {
                targets[index].Value = Convert.ToDouble(sources[index].GetValue(), CultureInfo.InvariantCulture);
                targets[index].Unit = sources[index].Unit;
                targets[index].Description = sources[index].Description;
            }

            // The model's NULL value can't be changed, so the input's takes its place.
            double inputNull;
            if (well.NullReference != null && double.TryParse(Text(well.NullReference.GetValue()), NumberStyles.Float, CultureInfo.InvariantCulture, out inputNull))
            {
                wellSection.RemoveParameterByName(well.NullReference.Name);
                wellSection.AddParameter(wellSection.CreateParameter(well.NullReference.Name, well.NullReference.Unit, typeof(double), inputNull, null, well.NullReference.Description));
            }

            // A ~V line keeps its description where the copy has the input's value.
            VersionSectionInfo version = info.VersionSectionInfo;
            if (Text(version.Version.GetValue()) == Text(file.VersionSection.Version.Value))
            {
                file.VersionSection.Version.Description = version.Version.Description;
            }

            if (version.Wrap != null && "NO".Equals(Text(version.Wrap.GetValue()), StringComparison.OrdinalIgnoreCase))
            {
                file.VersionSection.Wrap.Description = version.Wrap.Description;
            }

            foreach (IParameter parameter in new[] { well.Well }.Concat(well.Properties).Where(parameter => parameter != null))
            {
                wellSection.AddParameter(wellSection.CreateParameter(parameter.Name, parameter.Unit, typeof(string), Convert.ToString(parameter.GetValue(), CultureInfo.InvariantCulture), null, parameter.Description));
            }

            foreach (IParameter parameter in info.ParameterSections.SelectMany(section => section.Parameters))
            {
                file.ParameterSection.AddParameter(file.ParameterSection.CreateParameter(parameter.Name, parameter.Unit, typeof(string), Convert.ToString(parameter.GetValue(), CultureInfo.InvariantCulture), null, parameter.Description));
            }

            ChannelSectionInfo curves = info.ChannelSections[0];
            ChannelSection section = file.ChannelSection;
            double nullValue = (double)wellSection.NullReference.Value;
            foreach (KeyValuePair<string, List<object>> pair in data[curves.Name].Where(pair => !pair.Value.Any(value => value is object[])))
            {
                ChannelInfo source = (ChannelInfo)curves[pair.Key];
                bool text = pair.Value.Any(value => value is string);
                Channel channel;
                if (source is IIndexChannel)
                {
                    IndexChannel index = section.CreateIndexChannel(source.Code, source.Unit, null, null, source.Description, typeof(double));
                    section.SetIndexChannel(index);
                    channel = index;
                }
                else
                {
                    DataChannel curve = section.CreateDataChannel(source.Code, source.Unit, null, 0, null, source.Description, text ? typeof(string) : typeof(double));
                    section.AddDataChannel(curve);
                    channel = curve;
                }

                channel.SetRange(0, text
                    ? (Array)pair.Value.Select(value => string.IsNullOrEmpty(value as string) ? Text(nullValue) : (string)value).ToArray()
                    : pair.Value.Select(value => value is double && !double.IsNaN((double)value) ? (double)value : nullValue).ToArray());
            }

            return file;
        }
    }
}
