/*
 * Keeps a most-recent-first list of local workspace templates, capped at ten entries, and persists
 * it as newline-separated text through ISettingsProvider. AddOrMoveToFront and every Add pass
 * through the overridden InsertItem, which skips server workspaces and enforces the cap. Loading
 * parses each line into a path and an optional workspace type. It keeps only files that exist and
 * that the database service accepts. The event args and subscription types let callers listen for
 * a connection's TemplateTypeChanged event.
 */
#region using directives
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Desktop.Services;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Common.Services;
#endregion

namespace Velroren.Production.Engineering.Desktop
{
    #region class TemplateTypeChangedEventArgs
    public class TemplateTypeChangedEventArgs : EventArgs
    {
        #region constructors
        public TemplateTypeChangedEventArgs(WorkspaceType templateType)
        {
            this.TemplateType = templateType;
        }
        #endregion

        #region public fields
        public readonly WorkspaceType TemplateType;
        #endregion
    }
    #endregion

    #region class TemplateTypeChangedSubscription
    /// <summary>
    /// Attaches and detaches the handler on the publisher's TemplateTypeChanged event through the
    /// two lambdas, optionally holding it as a weak delegate.
    /// </summary>
    class TemplateTypeChangedSubscription : StandardEventSubscription<WorkspaceConnectionInfo, TemplateTypeChangedEventArgs>
    {
        #region constructors
        public TemplateTypeChangedSubscription(WorkspaceConnectionInfo eventPublisher, EventHandler<TemplateTypeChangedEventArgs> del, bool useWeakDelegate = false)
            : base(eventPublisher, del, (x, y) => x.TemplateTypeChanged += y, (x, y) => x.TemplateTypeChanged -= y, useWeakDelegate)
        {
        }
        #endregion
    }
    #endregion

    #region class RecentWorkspaceList
    internal class RecentWorkspaceList : ObservableCollection<WorkspaceConnectionInfo>, ISettingsProvider
    {
        private const int TemplateHistoryMaxCount = 10;

        #region public methods
        #region void AddOrMoveToFront(WorkspaceConnectionInfo workspace)
        /// <summary>
        /// Server and model management workspaces are never recorded. An existing entry, found by
        /// IndexOf and so by the item's equality, is removed before reinsertion at index 0, so a
        /// workspace appears once and moves to the top.
        /// </summary>
        public void AddOrMoveToFront(WorkspaceConnectionInfo workspace)
        {
            if (workspace.IsServerWorkspace ||
                workspace.IsModelManagementWorkspace)
            {
                return;
            }

            var index = this.IndexOf(workspace);
            if (index >= 0)
            {
                this.RemoveAt(index);
            }
            this.Insert(0, workspace);
        }
        #endregion
        #endregion

        #region protected methods
        #region void InsertItem(int index, WorkspaceConnectionInfo item)
        protected override void InsertItem(int index, WorkspaceConnectionInfo item)
        {
            if (item.IsServerWorkspace)
            {
                return;
            }

            // When the list is full, the last entry, at index nine, is dropped.
            if (this.Count == TemplateHistoryMaxCount)
            {
                this.RemoveAt(TemplateHistoryMaxCount - 1);
            }

            if (index < TemplateHistoryMaxCount)
            {
                base.InsertItem(index, item);
            }
        }
        #endregion
        #endregion

        #region private methods
        #region void ISettingsProvider.FromString(text)
        void ISettingsProvider.FromString(string text)
        {
            this.Clear();
            if (!String.IsNullOrWhiteSpace(text))
            {
                // Matches lines of the form path[Type=name], where the name is word characters and
                // spaces; for "plant.wsp [Type=SimulationStudy]" group 1 gives "plant.wsp" after
                // trimming and group 2 gives "SimulationStudy".
                var templatePattern = SafeRegex.Create(@"(.+)\[Type=([\w ]+)\]", RegexOptions.None);

                // Splitting on each newline character separately, with empty entries removed,
                // handles both CRLF and LF text.
                string[] fileNames = text.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                foreach (string fileName in fileNames)
                {
                    // work out if the new settings file version is used
                    string filePath;
                    // Lines without a Type tag default to a simulation study.
                    var type = WorkspaceType.SimulationStudy;

                    var match = templatePattern.Match(fileName);
                    if (match.Success)
                    {
                        filePath = match.Groups[1].Value.Trim();
                        type = EnumHelper.FromString<WorkspaceType>(match.Groups[2].Value);
                    }
                    else
                    {
                        filePath = fileName.Trim();
                    }

                    if (IsValidTemplateFile(filePath))
                    {
                        // Add routes through InsertItem, so server workspaces are skipped and the
                        // ten-entry cap still applies while loading.
                        this.Add(new WorkspaceConnectionInfo(new FileInfo(filePath), type));
                    }
                }
            }
        }
        #endregion

        #region string ISettingsProvider.ToString()
        string ISettingsProvider.ToString()
        {
            // Each entry is written with its own ToString, one per line, for FromString to read
            // back.
            return String.Join(Environment.NewLine, Items.Select(x => x.ToString()));
        }
        #endregion

        #region bool IsValidTemplateFile(string path)
        /// <summary>
        /// A missing file is rejected, and under SQLite any existing file is accepted. Otherwise
        /// the model is copied or extracted to a temporary file, and the database service decides
        /// whether that file is supported.
        /// </summary>
        private bool IsValidTemplateFile(string path)
        {
            if (!File.Exists(path))
            {
                return false;
            }

            var sqlServerDbService = ServiceDirectory.GetService<IDatabaseService>();
            if (sqlServerDbService.IsSqLiteDatabase)
            {
                return true;
            }

            string fileName = GetTempModelFilePath(path);
            return sqlServerDbService.IsDatabaseFileSupported(fileName);
        }
        #endregion

        #region string GetTempModelFilePath(string filePath)
        private string GetTempModelFilePath(string filePath)
        {
            string tempFile = TempRandomFile.GetTempFileName();
            var isCompressed = FileCompressor.IsCompressed(filePath);
            if (isCompressed)
            {
                // A compressed model has only its ResultsDB.sdf entry extracted into the temporary
                // file; an uncompressed one is copied whole, overwriting any file already at that
                // path.
                FileCompressor.DecompressTo(filePath, tempFile, "ResultsDB.sdf");
            }
            else
            {
                File.Copy(filePath, tempFile, true);
            }
            return tempFile;
        }
        #endregion
        #endregion
    }
    #endregion
}
