/*
 * Shares the current analysis as a cloud dashboard with its completion data, reporting upload
 * progress in the window. An upload click saves the dashboard layout and widget models through the
 * message service to obtain a share id, then a background task builds one message per completion.
 * Each completion message carries the completion's attributes plus date/value data for every
 * variable plotted on the dashboard, and is posted over HTTP with at most five requests in flight.
 * Response continuations decrement the open-request counter, advance the shared static Count
 * against Total, and refresh the label and progress bar on the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Newtonsoft.Json;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Extensions;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.ViewPort;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Annotations;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Common.Cloud
{
    /// <summary>
    ///   Interaction logic for CloudSnapshotView.xaml
    /// </summary>
    public partial class CloudSnapshotView : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so the progress counters are shared by every instance of this window; Count
        /// starts at 1 and is bumped once per successful response.
        /// </summary>
        private static double Count;
        private static double Total;
        private readonly string AnalysisId;
        private readonly string AnalysisName;
        private readonly string Bearer;
        /// <summary>
        /// Number of HTTP posts sent but not yet finished; incremented only by the upload loop and
        /// decremented by the completion continuations.
        /// </summary>
        private int NumberOfRequestOpen;
        private readonly MultiViewPortControl Mvp;

        private IEnumerable<AnalysisNode> localAnalysesBackingField;

        private ObservableCollection<CloudAnalysis> cloudAnalysesBackingField;

        private static IWorkspaceFacade WorkspaceService
        {
            get { return Velroren.Production.Ofm.Common.OfmServices.WorkspaceFacade; }
        }

        public String ShareUrl { get; set; }

        public CloudSnapshotView(MultiViewPortControl mvp, string analysisName, string analysisId, string bearer)
        {
            Mvp = mvp;
            AnalysisId = analysisId;
            AnalysisName = analysisName;
            Bearer = bearer;
            // Local analyses are the root nodes whose type label is exactly "Analysis"; both lists
            // are set before InitializeComponent so they exist when the XAML is built.
            localAnalysesBackingField = Velroren.Production.Ofm.Api.PlugIn.RootNodeService.Instance.RootNode.Values
                .Where(x => x.NodeTypeLabel == "Analysis");
            cloudAnalysesBackingField = new ObservableCollection<CloudAnalysis>();
            InitializeComponent();
            ShareLabel.Content = "";
        }

        private void UpDateProgessBar()
        {
            // Count runs one ahead of finished requests, so it is clamped to Total; with Total =
            // 3, Count goes 1, 2, 3, 4 and shows 33.3, 66.7, 100, 100 percent.
            var count = Math.Min(Count, Total);
            var text = "Uploading " + count + " of " + Total;
            if ((string)ShareLabel.Content != text)
                ShareLabel.Content = "Uploading " + count + " of " + Total;
            // Math.Max(1d, Total) keeps the division defined when Total is zero, and the
            // comparisons skip redundant assignments to the label and bar.
            if (MathUtility.IsNotEqual(count * 100 / Math.Max(1d, Total), ProgressBar.Value))
                ProgressBar.Value = count * 100 / Math.Max(1d, Total);
        }

        private void UpDatedProgessBar()
        {
            var text = "Upload complete";
            if ((string)ShareLabel.Content != text)
                ShareLabel.Content = "Upload complete";
            // Sets the bar to 100 only when the ratio from Count differs from the current value;
            // the label always ends on "Upload complete".
            if (MathUtility.IsNotEqual(Count * 100 / Math.Max(1d, Total), ProgressBar.Value))
                ProgressBar.Value = 100;
        }

        private void DialogServerFileTransferOnLoaded(object sender, RoutedEventArgs e)
        {
            // Makes sure the analysis this window was opened for appears in the cloud list, marked
            // for upload, adding it only when no entry has the same id.
            var analysis = CloudAnalyses.FirstOrDefault(x => x.AnalysisId == AnalysisId);
            if (analysis == null)
            {
                analysis = new CloudAnalysis(AnalysisName, AnalysisId) { Upload = true };
                CloudAnalyses.Add(analysis);
            }
        }

        private void DialogServerFileTransferOnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        private bool isUploaded { get; set; }

        public IEnumerable<AnalysisNode> LocalAnalyses
        {
            get
            {
                return localAnalysesBackingField;
            }
            set
            {
                localAnalysesBackingField = value;
                OnPropertyChanged("LocalAnalyses");
            }
        }

        public ObservableCollection<CloudAnalysis> CloudAnalyses
        {
            get
            {
                return cloudAnalysesBackingField;
            }
            set
            {
                cloudAnalysesBackingField = value;
                OnPropertyChanged("CloudAnalyses");
            }
        }

        private void UploadCompletionsToCloud()
        {
            // Runs on the UI thread; the current workspace entity's name becomes the dashboard's
            // current entity and is passed to each widget model.
            var analysisName = ((NamedWorkspaceItem)OfmServices.WorkspaceFacade.GetCurrentEntity()).Name;
            var dashboard = new Cloud.CloudModel.DashBoardModel
            {
                CurrentEntity = analysisName,
                Layout = HttpHelper.ToTileManagerLayout(Mvp)
            };

            foreach (var dockControl in Mvp.LocalDockControls)
            {
                if (dockControl.DataContext == null) continue;
                // A dock control contributes a widget when its data context is a graph view model
                // itself or exposes one through a BarChartViewModel or BubblePlotViewModel
                // property; other controls are skipped.
                var container = dockControl.DataContext as GraphViewModelBase ?? CloudService.GetPropertyValue(dockControl.DataContext, "BarChartViewModel") as GraphViewModelBase
                                                                              ?? CloudService.GetPropertyValue(dockControl.DataContext, "BubblePlotViewModel") as GraphViewModelBase;
                if (container == null) continue;
                var widget = container.CreateWidgetModel(analysisName);
                widget.Title = dockControl.HeaderTitle;
                dashboard.Widgets.Add(widget);
            }
            var message = new MsMessage();
            message.Write("Request", "SaveDashboard");
            message.Write("Dashboard", JsonConvert.SerializeObject(dashboard));
            message.Write("Name", AnalysisName);
            // The dashboard save is a synchronous round trip; its reply supplies the share id that
            // every completion upload is attached to.
            var messageFromCloud = MessageService.Instance.SendMessageToCloud("DatabaseService", message);
            string shareId =
                messageFromCloud.Read("ShareId").Replace("\"", string.Empty);
            if (string.IsNullOrEmpty(shareId))
                OfmServices.MessageBoxService.ShowErrorDialog("Unable to upload the dashboard", "Sharing Url");

            // Completions are listed with the "None" filter; when there are none the window closes
            // without starting the background upload.
            var completions = OfmServices.WorkspaceFacade.GetEntitiesForCategory(CategoryType.Completions, "None", false).ToList();
            if (completions.Count == 0)
            {
                Dispatcher.Invoke(DispatcherPriority.Normal, (Action)Close);
                return;
            }
            // Counters are reset before the background task starts, since they are shared with the
            // continuations that report progress.
            Total = completions.Count;
            Count = 1;
            NumberOfRequestOpen = 0;
            Task.Factory.StartNew(() => UploadAllCompletions(completions, dashboard, shareId));
        }

        private void UploadAllCompletions(List<Entity> completions, Cloud.CloudModel.DashBoardModel dashboard, string shareId)
        {
            // One client with gzip decompression serves every post in this run and is disposed
            // only after all posted tasks finish.
            var client = new HttpClient(new HttpClientHandler() { AutomaticDecompression = DecompressionMethods.GZip })
            {
                BaseAddress = HttpHelper.CloudUri
            };
            using (client)
            {
                var tasks = new List<Task>();
                foreach (var entity in completions)
                {
                    // Each message is built on the dispatcher thread because it reads workspace
                    // and cache data; completions with no completion record yield null and are
                    // skipped.
                    var message = Dispatcher.Invoke(() => BuildCompletionMessage(entity, dashboard, shareId));
                    if (message == null) continue;
                    // Spins while more than four requests are open, so up to five posts run at
                    // once; the counter is raised only after the wait ends.
                    while (Volatile.Read(ref NumberOfRequestOpen) > 4)
                    {
                        Thread.Sleep(10);
                    }
                    Interlocked.Increment(ref NumberOfRequestOpen);

                    message.Write("Bearer", Bearer);
                    var content = new StringContent(message.WriteJson(), Encoding.UTF8, "application/json");
                    // The route is taken from the message's own Request field, here
                    // "DatabaseService/UploadSharedCompletion".
                    var requestName = "DatabaseService/" + message.Read("Request");
                    var task = client.PostAsync("/" + requestName, content);
                    tasks.Add(task);
                    task.ContinueWith(RequestCompleted);
                }
                // Waits on the posts only, not on the response-reading continuations, so the final
                // progress update can run before the last Count increment.
                Task.WaitAll(tasks.ToArray());
                Dispatcher.Invoke(UpDatedProgessBar);
            }
        }

        private MsMessage BuildCompletionMessage(Entity entity, Cloud.CloudModel.DashBoardModel dashboard,
            string shareId)
        {
            var completion = entity.Completions.FirstOrDefault();
            // Only the first completion record of an entity is uploaded.
            return completion == null ? null : BuildCompletionMessage(shareId, completion, dashboard);
        }

        private void RequestCompleted(Task<HttpResponseMessage> task)
        {
            // Faulted or canceled posts release their slot here but do not advance Count, so the
            // bar stops short of that request's share.
            if (task.IsFaulted || task.IsCanceled)
            {
                Interlocked.Decrement(ref NumberOfRequestOpen);
                return;
            }
            // Successful posts keep their slot open until the body has been read in
            // MessageCompleted.
            task.Result.Content.ReadAsStringAsync().ContinueWith(MessageCompleted);
        }

        private void MessageCompleted(Task<string> task)
        {
            Interlocked.Decrement(ref NumberOfRequestOpen);
            // The body is parsed as a sorted string-to-string map; a body that does not parse
            // throws inside this continuation.
            var response = new MsMessage(JsonConvert.DeserializeObject<SortedList<string, string>>(task.Result));
            Count++;
            Dispatcher.Invoke(UpDateProgessBar);
        }

        private MsMessage BuildCompletionMessage(string shareId, Completion completion, Cloud.CloudModel.DashBoardModel dashboard)
        {
            OfmCompletion comp = BuildOfmCompletion(completion);

            // The variable set is computed from the dashboard for every completion, so each upload
            // carries the same variable names where data exists.
            var variables = GetVariablesInDashboard(dashboard);
            var entityDataList = new List<OfmEntityData>();
            foreach (var variable in variables)
            {
                OfmEntityData data = BuildVariableData(completion, variable);
                if (data != null)
                    entityDataList.Add(data);

            }
            var message = new MsMessage();
            message.Write("Request", "UploadSharedCompletion");
            message.Write("ShareId", shareId);
            // Values holds the completion's attributes and Data the per-variable time series, both
            // as JSON strings inside the message.
            message.Write("Values", JsonConvert.SerializeObject(comp));
            message.Write("Data", JsonConvert.SerializeObject(entityDataList));
            return message;
        }

        private static OfmCompletion BuildOfmCompletion(Completion completion)
        {
            OfmCompletion comp = new OfmCompletion
            {
                Alias = completion.Alias,
                Name = completion.Name,
                MapLabel = completion.MapLabel,
                BottomDepth = completion.BottomDepth,
                CompletionDepth = completion.CompletionDepth,
                Latitude = completion.Latitude,
                Longitude = completion.Longitude,
                XCoordinate = completion.XCoordinateOriginal,
                YCoordinate = completion.YCoordinateOriginal
            };
            // Only category names are sent, each with an empty value; a name already added is not
            // added again.
            foreach (var category in completion.CategoryValues)
            {
                if (!comp.Categories.ContainsKey(category.Name))
                    comp.Categories.Add(category.Name, string.Empty);
            }
            return comp;
        }

        private  OfmEntityData BuildVariableData(Completion entity, Variable variable)
        {
            var dData = new List<DateValue>();
            if (entity == null) return null;
            if (variable == null) return null;
            // The variable named "None" never produces data, nor does a missing completion or
            // variable.
            if (variable.Name == "None") return null;
            AnalysisResult data;
            try
            {
                var varViewModel = variable.ToContainerVariableViewModel();
                // Results come from the shared analysis cache for the single completion and
                // variable pair; the first result is used.
                var modelsAndResults = AnalysisDataCache.Instance.GetAndMergeResultsFor(new List<EntityPair> { new EntityPair(entity.GetEntity(), null) }, new List<ContainerVariableViewModel> { varViewModel }, new AnalysisDataOptions()).Results();
                var result = modelsAndResults.FirstOrDefault();
                data = result.Value;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception in UploadVariableData " + e.Message);
                return null;
            }
            if (data == null) return null;
            var dates = data.SampleTimes.ToArray();
            var array = data.ValuesAsObjects.ToArray();
            // Dates and values are paired by index up to the shorter sequence; 10 dates and 8
            // values give 8 points, and no points gives null.
            var num = Math.Min(dates.Length, array.Length);
            if (num == 0) return null;
            for (var i = 0; i < num; i++)
                dData.Add(new DateValue { Date = dates[i], Value = (double)array[i] });
            return new OfmEntityData
            {
                Data = dData,
                Name = variable.Name
            };
        }

        /// <summary>
        /// Collects the X and Y variables of every series on every widget axis, with no repeated
        /// names; names the workspace cannot resolve are dropped.
        /// </summary>
        private static List<Variable> GetVariablesInDashboard(Cloud.CloudModel.DashBoardModel dashboard)
        {
            var result = new List<Variable>();
            foreach (var widget in dashboard.Widgets)
            {
                if (widget == null) continue;
                foreach (var axis in widget.YAxes)
                {
                    if (axis == null) continue;
                    foreach (var series in axis.Series)
                    {
                        if (series == null) continue;
                        if (result.All(x => x.Name != series.XVariable))
                        {
                            var variableX = WorkspaceService.GetVariableFromName(series.XVariable);
                            if (variableX != null)
                                result.Add(variableX);
                        }
                        if (result.All(x => x.Name != series.YVariable))
                        {
                            var variableY = WorkspaceService.GetVariableFromName(series.YVariable);
                            if (variableY != null)
                                result.Add(variableY);
                        }
                    }
                }
            }
            return result;
        }

        private void UploadOnClick(object sender, RoutedEventArgs e)
        {
            UploadCompletionsToCloud();
        }

        private void CloseOnClick(object sender, RoutedEventArgs e)
        {
            // The dialog result reports the isUploaded flag before closing.
            DialogResult = isUploaded;
            Close();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        private void LabelPresenter_Loaded(object sender, RoutedEventArgs e)

        {
            // Hides the inner border named "WhiteInnerBorder" inside the label presenter once it
            // is loaded.
            var border = Infragistics.Windows.Utilities.GetDescendantFromName(sender as DependencyObject, "WhiteInnerBorder") as Border;
            border.Visibility = Visibility.Collapsed;
        }

        private void CloudListViewOnSelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            var grid = sender as Infragistics.Windows.DataPresenter.XamDataGrid;
            if (grid == null)
                return;

            // Clears every selected record, cell and the active record on each selection change,
            // so the cloud list keeps no selection.
            grid.SelectedItems.Records.Clear();
            grid.SelectedItems.Cells.Clear();
            grid.ActiveRecord = null;
        }
    }
}
