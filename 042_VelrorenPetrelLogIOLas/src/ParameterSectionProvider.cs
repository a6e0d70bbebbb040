/*
 * Parses the parameter section of a LAS text block into a named parameter collection plus its
 * comment lines. LoadSectionInfo skips the header line and turns each other non-comment line into
 * a parameter through the inherited GetGenericParameterInfo. Any text after SR.VerticalBar goes to
 * UpdateUnidentifiedAssociations, and a parameter whose name repeats an earlier one, ignoring
 * case, is renamed. Errors of three kinds are collected per line and returned with the section.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;

namespace Velroren.Petrel.Log.IO.Las
{
    internal class ParameterSectionProvider : SectionProvider
    {
        #region Private/Public Constructor

        public ParameterSectionProvider(string token) : base(token) { }

        #endregion

        #region Public/Internal Methods

        /// <summary>
        /// errors also holds anything GetGenericParameterInfo adds through its ref argument.
        /// </summary>
        public override SectionInfo LoadSectionInfo(LasConfiguration configuration, string data, out ICollection<Exception> errors)
        {
            // Reset after each rename, so a repeat on one line does not mark the next.
            var repeated = false;
            ICollection<Exception> exceptions = new Collection<Exception>();
            string[] dataArray = data.Split(new[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            NamedIndexCollection<IParameter> paramterInfos = new NamedIndexCollection<IParameter>();
            Collection<string> comments = new Collection<string>();

            for (int counter = 1; counter < dataArray.Length; counter++)
            {
                string trimmedData = dataArray[counter].Trim();
                // Whitespace-only lines survive the split but trim to empty, so they are skipped
                // here.
                if (trimmedData.Length > 0)
                {
                    // Unlike the channel section, this test uses the trimmed line as written,
                    // without upper-casing.
                    if (trimmedData.StartsWith(SR.HASH))
                    {
                        comments.Add(trimmedData);
                        continue;
                    }
                    try
                    {
                        IParameter parameterInfo = GetGenericParameterInfo(trimmedData, configuration.Delimiter, true, ref exceptions);
                        // Requiring an index above 0 means a bar at the very start of the line is
                        // not treated as associations.
                        if (trimmedData.IndexOf(SR.VerticalBar) > 0)
                        {
                            UpdateUnidentifiedAssociations(trimmedData.Substring(trimmedData.IndexOf(SR.VerticalBar) + 1).Trim(),
                                                           parameterInfo);
                        }
                        if (parameterInfo != null)
                        {
                            // Names are compared ignoring case against every parameter kept so
                            // far; on a match the replacement name comes from
                            // GetUniqueParameterName, given the whole collection.
                            foreach (IParameter parameter in paramterInfos)
                            {
                                if (string.Compare(parameter.Name,
                                                parameterInfo.Name, true, CultureInfo.InvariantCulture).Equals(0))
                                {
                                    repeated = true;
                                    break;
                                }
                            }
                            if (repeated)
                            {
                                repeated = false;
                                string name = SectionProviderHelper.GetUniqueParameterName(parameterInfo, paramterInfos);
                                ((ParameterInfo)parameterInfo).setName(name);
                            }
                            paramterInfos.Add(parameterInfo);
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        // ArgumentException is reported with the fixed SR.ParameterNotCreated
                        // message and no inner exception, unlike the other two cases.
                        var newEx = new InvalidDataException(SR.ParameterNotCreated);
                        newEx.Data.Add(ex.Data.Count, trimmedData);
                        exceptions.Add(newEx);
                    }
                    catch (FormatException ex)
                    {
                        var newEx = new InvalidDataException(ex.Message, ex);
                        newEx.Data.Add(ex.Data.Count, trimmedData);
                        exceptions.Add(newEx);
                    }
                    catch (InvalidOperationException ex)
                    {
                        var newEx = new InvalidDataException(ex.Message, ex);
                        newEx.Data.Add(ex.Data.Count, trimmedData);
                        exceptions.Add(newEx);
                    }
                }
            }
            // The header line is read for the section name only after the loop.
            ParameterSectionInfo sectionInfo = new ParameterSectionInfo(SectionProviderHelper.GetSectionName(dataArray[0]),
                                                                paramterInfos);
            for (int counter = 0; counter < comments.Count; counter++)
            {
                sectionInfo.Comments.Add(comments[counter]);
            }
            errors = exceptions;
            return sectionInfo;
        }

        #endregion
    }
}
