/*
 * Turns the raw text of a version section into a VersionSectionInfo: the first line gives the
 * section name, later lines starting with SR.HASH become comments, and each other non-blank line
 * is parsed through the base class's GetGenericParameterInfo. A parameter whose name contains
 * SR.DLM rewrites configuration.Delimiter, which later lines in this loop and any later reader of
 * the same configuration then see. Duplicate names keep only the first parameter, and failures of
 * three exception types become InvalidDataException entries returned through errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using Velroren.Petrel.Log.Basics;

namespace Velroren.Petrel.Log.IO.Las
{
    /// <summary>
    /// Version section provider
    /// </summary>
    internal class VersionSectionProvider : SectionProvider
    {
        /// <summary>
        /// Initializes a new instance of the VersionSectionProvider class
        /// </summary>
        /// <param name="token">first line of the data</param>
        public VersionSectionProvider(string token)
            : base(token)
        {
        }

        /// <summary>
        /// Load the version section info into the project and raise exceptions for skipped parameters
        /// </summary>
        /// <param name="configuration">las configuration</param>
        /// <param name="data">version section</param>
        /// <param name="errors">exceptions</param>
        /// <returns>section info</returns>
        public override SectionInfo LoadSectionInfo(LasConfiguration configuration, string data, out ICollection<Exception> errors)
        {
            ICollection<Exception> loadErrors = new Collection<Exception>();
            // Splitting on CR and LF separately with RemoveEmptyEntries handles CRLF, CR or LF
            // line endings; data must yield at least one line, because lines[0] is read below.
            string[] lines = data.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);

            NamedIndexCollection<IParameter> namedIndexCollection = new NamedIndexCollection<IParameter>();
            Collection<string> comments = new Collection<string>();
            for (int i = 1; i < lines.Length; i++)
            {
                string lineInfo = lines[i].Trim();

                // Whitespace-only lines survive RemoveEmptyEntries and are dropped here once
                // trimmed.
                if (lineInfo.Trim().Length > 0)
                {
                    if (lineInfo.StartsWith(SR.HASH))
                    {
                        comments.Add(lineInfo);
                    }
                    else
                    {
                        try
                        {
                            // The delimiter is read from configuration on every line, so a DLM
                            // parameter changes how the lines after it are parsed.
                            IParameter parameter = GetGenericParameterInfo(lineInfo, configuration.Delimiter, true, ref loadErrors);

                            if (parameter != null)
                            {
                                // Update export delimiter to indicate read delimiter
                                if (parameter.Name.ToUpper(CultureInfo.InvariantCulture).Contains(SR.DLM))
                                {
                                    // Uses a substring test on the upper-cased name, so any name
                                    // containing SR.DLM triggers it; the value is stored
                                    // upper-cased.
                                    configuration.Delimiter = parameter.GetValue<string>().ToUpper(CultureInfo.InvariantCulture);
                                }

                                if (lineInfo.IndexOf(SR.VerticalBar) > 0)
                                {
                                    // Text after the first SR.VerticalBar is passed on as
                                    // associations; a bar at index 0 is ignored.
                                    this.UpdateUnidentifiedAssociations(lineInfo.Substring(lineInfo.IndexOf(SR.VerticalBar) + 1), parameter);
                                }

                                bool existing = false;

                                foreach (IParameter info in namedIndexCollection)
                                {
                                    // Names are compared case-sensitively, so names that differ
                                    // only in case are both kept; a later exact duplicate is
                                    // dropped without an error entry.
                                    if (string.Compare(info.Name, parameter.Name, false, CultureInfo.InvariantCulture).Equals(0))
                                    {
                                        existing = true;
                                        break;
                                    }
                                }

                                if (!existing)
                                {
                                    namedIndexCollection.Add(parameter);
                                }
                            }
                        }
                        catch (ArgumentException argEx)
                        {
                            InvalidDataException exception = new InvalidDataException(SR.ParameterNotCreated);
                            // The source line is stored under a key equal to the caught
                            // exception's Data count; exception types other than these three are
                            // not caught and leave the method.
                            exception.Data.Add(argEx.Data.Count, lineInfo);
                            loadErrors.Add(exception);
                        }
                        catch (FormatException formatEx)
                        {
                            InvalidDataException exception = new InvalidDataException(formatEx.Message, formatEx);
                            exception.Data.Add(formatEx.Data.Count, lineInfo);
                            loadErrors.Add(exception);
                        }
                        catch (InvalidOperationException invalidOpEx)
                        {
                            InvalidDataException exception = new InvalidDataException(invalidOpEx.Message, invalidOpEx);
                            exception.Data.Add(invalidOpEx.Data.Count, lineInfo);
                            loadErrors.Add(exception);
                        }
                    }
                }
            }

            VersionSectionInfo versionSectionInfo = new VersionSectionInfo(SectionProviderHelper.GetSectionName(lines[0]), namedIndexCollection);

            for (int i = 0; i < comments.Count; i++)
            {
                // Comments are copied in file order after the parameters have been collected.
                versionSectionInfo.Comments.Add(comments[i]);
            }

            errors = loadErrors;
            return versionSectionInfo;
        }
    }
}
