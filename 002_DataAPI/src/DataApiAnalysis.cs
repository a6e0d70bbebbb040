/*
 * An OFM analysis plugin that shows Workspace data as a master list with a detail list, and
 * exports chosen data sets to CSV files. The ribbon commands registered in CreateOfmType each
 * replace MasterContext with a wrapped collection and clear SelectedItem. Setting SelectedItem
 * runs SelectedItemDetails, which recomputes Details from the item's runtime type before the
 * change notifications are raised. Export reads boolean flags kept through
 * GetPropertyValue/SetPropertyValue and writes one file per flag, turning objects into rows by
 * reflection in ToCsv. A 500 ms timer writes a running count to the status bar until it is
 * stopped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Timers;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.PlugIn;
using System.Windows;
using System.Windows.Forms;


namespace DataAPI
{
    /// <summary>
    /// The analysis object is the view's DataContext, so MasterContext, SelectedItem and Details
    /// are what the view sees, while the Export flags, folder and prefix live in the base class
    /// property store under string keys.
    /// </summary>
    [OfmAnalysis("Data API", "Sample plugin to demonstrate access to Workspace data.", "", "Tools", "DataAPI.Resources/dimensionone_32", "DataAPI.Resources/dimensionone_16")]
    public class DataApiAnalysis : Analysis<DataApiAnalysis>
    {
        /// <summary>
        /// Rebuilt only by SelectedItemDetails. If the selected item matches none of its type
        /// branches, this keeps whatever value it held before.
        /// </summary>
        private IEnumerable _details;
        private IEnumerable _masterContext;
        private object _selectedItem;

        /// <summary>
        /// Elapsed fires every 500 ms while Enabled is true, so the status bar count rises about
        /// twice a second.
        /// </summary>
        readonly System.Timers.Timer timer = new System.Timers.Timer(500);
        /// <summary>
        /// Count shown in the status bar message. StopTimer resets it to 0, so each new run starts
        /// counting from 0 again.
        /// </summary>
        long lCount = 0;

        /// <summary>
        /// The defaults go through the property store, so Export uses the user's Documents folder
        /// and the prefix "Export" until they are changed in the properties pane.
        /// </summary>
        public DataApiAnalysis(): base()
        {
            ExportFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ExportFilePrefix = "Export";
        }

        public IEnumerable MasterContext
        {
            get { return _masterContext; }
            set
            {
                _masterContext = value;
                OnPropertyChanged("MasterContext");
            }
        }

        /// <summary>
        /// The setter recomputes _details first and notifies afterwards, so a listener reacting to
        /// "Details" reads the value for the new selection. Setting null clears Details.
        /// </summary>
        public object SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                _selectedItem = value;
                SelectedItemDetails();
                OnPropertyChanged("SelectedItem");
                OnPropertyChanged("Details");
            }
        }

        public IEnumerable Details { get { return _details; } }

        /// <summary>
        /// Picks the detail rows from the runtime type of _selectedItem. The checks run in order
        /// and the first match wins. A type not listed leaves _details unchanged.
        /// </summary>
        private void SelectedItemDetails()
        {
            if (_selectedItem == null)
            {
                _details = null;
            }
            else if (_selectedItem is Category)
            {
                var category = _selectedItem as Category;
                // For a Category, the detail rows are that category's values as seen through the
                // current filter, looked up by the category's name.
                _details = Workspace.CurrentFilter.CategoryValues(category.Name);
            }
            else if (_selectedItem is Completion completion)
            {
                _details = null;
                _details = completion.CategoryValues;
            }
            else if (_selectedItem is Wellbore)
            {
                var wb = _selectedItem as Wellbore;
                // Intersecting the wellbore's entity with the current filter leaves only those of
                // its completions that pass the filter. A wellbore whose completions are all
                // filtered out gives an empty list.
                var entity = wb.GetEntity();
                entity = entity.Intersect(Workspace.CurrentFilter);
                _details = entity.Completions;
            }
            else if (_selectedItem is WellboreDeviation)
            {
                var wb = _selectedItem as WellboreDeviation;

                // The null-conditional yields null when the wellbore has no survey (HasSurvey is
                // false), so the detail list is empty rather than throwing.
                _details = wb.Wellbore.Deviation?.Entries;
            }
            else if (_selectedItem is PatternWithSet)
            {
                var pat = _selectedItem as PatternWithSet;
                // Only entries whose completion passes the current filter are kept. Each is
                // projected to a flat row with the completion name, date, factor and loss. The
                // query is lazy, so the filter is applied when the view enumerates it.
                var entries = pat.Base.Entries.Where(e => e.Completion.GetEntity().Intersect(Workspace.CurrentFilter).Completions.Any())
                    .Select(e => new { CompletionName = e.Completion.Name, Date = e.Date, Factor = e.Factor, Loss = e.Loss });
                _details = entries;
            }
            else if (_selectedItem is FormattedForecast)
            {
                var fc = _selectedItem as FormattedForecast;
                _details = new ForecastDetails(fc.Forecast);
            }
        }

        /// <summary>
        /// Yields one header line, then one line per object. The columns are the public properties
        /// of the first object's type whose TypeCode is not Object: primitives, string, DateTime,
        /// decimal and enums. Nullable and reference-typed properties are dropped, because their
        /// TypeCode is Object.
        /// </summary>
        public static IEnumerable<string> ToCsv(string separator, IEnumerable<object> objectlist)
        {
            // Reuses the array when the input already is one. Otherwise it materialises the input,
            // so the source is enumerated exactly once.
            object[] arr = objectlist as object[] ?? objectlist.ToArray();
            // Empty input yields no lines at all, not even a header, so ExportCollection writes an
            // empty file.
            if (arr.Any()==false)
                yield break;

            // Columns come from the first element only, so every element must be of that same type
            // for GetValue to read its properties.
            Type t = arr.First().GetType();

            System.Reflection.PropertyInfo[] props = t.GetProperties();

            List<string> headerList = new List<string>();
            foreach (var p in props)
            {
                if (!(Type.GetTypeCode(p.PropertyType) == TypeCode.Object))
                {
                    headerList.Add(p.Name);
                }
            }
            yield return (String.Join(separator, headerList.ToArray()));

            foreach (object p in arr)
            {
                List<string> strlist = new List<string>();
                foreach (var prop in props)
                {
                    if (!(Type.GetTypeCode(prop.PropertyType) == TypeCode.Object))
                    {
                        StringBuilder sb = new StringBuilder();
                        if (!(prop.Name == "Equation"))
                        {
                            // A null property value becomes an empty cell. Other values are
                            // written with ToString and are not quoted.
                            string propVal = (prop.GetValue(p) ?? "").ToString();
                            sb.Append(propVal);
                        }

                        // For a property named Equation, the cell at its own column position stays
                        // empty, and the value is written in the second pass instead.
                        strlist.Add(sb.ToString());
                    }
                }
                foreach (var prop in props)
                {
                    // The Equation value is appended after all other cells, with commas and double
                    // quotes replaced so it stays one field. For example, with properties A,
                    // Equation and B, the header is "A,Equation,B" and a row is "a,,b,x_comma_y".
                    if (prop.Name == "Equation")
                    {
                        string propVal = (prop.GetValue(p) ?? "").ToString();
                        propVal = propVal.Replace(",", "_comma_");
                        propVal = propVal.Replace("\"", "_quote_");
                        strlist.Add(propVal);
                    }
                }
                // Lines are produced lazily, one per object, so the caller writes each row as soon
                // as it is built.
                yield return (String.Join(separator, strlist.ToArray()));
            } // foreach object
        } // ToCsv

        /// <summary>
        /// File.CreateText creates or overwrites the file at path. The using block closes it even
        /// if a row throws partway through.
        /// </summary>
        private void ExportCollection(string path, IEnumerable<object> objectlist)
        {
            using (StreamWriter file = File.CreateText(path))
            {
                foreach (string strline in ToCsv(",", objectlist))
                {
                    file.WriteLine(strline);
                }
            }
        }

        /// <summary>
        /// Builds the rows for the "_pat" file. Patterns with no completion in the current filter
        /// are skipped as a whole, and within a kept pattern only entries whose completion passes
        /// the filter are listed. Each row is tagged with its set and pattern names.
        /// </summary>
        private IEnumerable<object> PatternValues()
        {
            List<object> objects = new List<object>();
            foreach (var pattern in Workspace.Patterns)
            {
                if (pattern.GetEntity().Intersect(Workspace.CurrentFilter).Completions.Any())
                {
                    var list = from pe in pattern.Entries.Where(e => e.Completion.GetEntity().Intersect(Workspace.CurrentFilter).Completions.Any())
                               select new
                               {
                                   SetName = pattern.PatternSet.Name,
                                   Name = pattern.Name,
                                   Local = pe.Completion.Name,
                                   Date = pe.Date,
                                   Factor = pe.Factor,
                                   Loss = pe.Loss
                               };

                    // All rows share one anonymous type, which ToCsv needs because it reads
                    // columns from the first row only.
                    IEnumerable<object> objs = list;
                    objects.AddRange(objs);
                }
            }//foreach

            return objects;
        }

        /// <summary>
        /// Builds one row per category value of each completion in the current filter, so a
        /// completion with three category values gives three rows.
        /// </summary>
        private IEnumerable<object> CategoryValues()
        {
            List<object> objects = new List<object>();
            foreach (var completion in Workspace.CurrentFilter.Completions)
            {
                var list = from v in completion.CategoryValues
                           select new { Entity = completion.Name, Category = v.Category.Name, Name = v.Name, CanUse = v.CanBeUsed };
                objects.AddRange(list);
            }

            return objects;
        }

        /// <summary>
        /// Builds one row per survey entry of each filtered wellbore. Wellbores without a deviation
        /// survey add no rows.
        /// </summary>
        private IEnumerable<object> Deviations()
        {
            List<object> objects = new List<object>();
            foreach (var wellbore in Workspace.CurrentFilter.Wellbores())
            {
                if (wellbore.Deviation != null)
                {
                    var list = from d in wellbore.Deviation.Entries
                               select new { Name = wellbore.Name, Md = d.Md, Tvd = d.Tvd, Xdelt = d.Xdelt, Ydelt = d.Ydelt };
                    objects.AddRange(list);
                }
            }

            return objects;
        } // Deviations()

        /// <summary>
        /// Enables the Export command. It is false only when every export flag is off, so Export
        /// always has at least one file to write.
        /// </summary>
        private bool CanExport()
        {
            return ExportCompletions ||
                   ExportWellbores ||
                   ExportCategories ||
                   ExportCategoryValues ||
                   ExportVariables ||
                   ExportDeviations ||
                   ExportPatterns;
        }

        /// <summary>
        /// Each set flag writes its own file, with a fixed suffix after the folder-and-prefix path.
        /// The files are written one after another with no exception handling, so a failure stops
        /// the remaining files.
        /// </summary>
        private void Export()
        {
            // For example, Documents plus the prefix Export gives Documents/Export_xy.csv.
            string sFolderPrefix = Path.Combine(ExportFolder, ExportFilePrefix);

            if (ExportCompletions)
            {
                // Completions, wellbores, categories and variables are passed in as they are, so
                // their columns are whatever scalar properties those API types expose.
                ExportCollection(sFolderPrefix + "_xy" + ".csv", Workspace.CurrentFilter.Completions);
            }
            if (ExportWellbores)
            {
                ExportCollection(sFolderPrefix + "_wb" + ".csv", Workspace.CurrentFilter.Wellbores());
            }
            if (ExportCategories)
            {
                ExportCollection(sFolderPrefix + "_srt" + ".csv", Workspace.Categories);
            }
            if (ExportCategoryValues)
            {
                ExportCollection(sFolderPrefix + "_catvalues" + ".csv", CategoryValues());
            }
            if (ExportVariables)
            {
                ExportCollection(sFolderPrefix + "_vars" + ".csv", Workspace.Variables);
            }
            if (ExportDeviations)
            {
                ExportCollection(sFolderPrefix + "_dev" + ".csv", Deviations());
            }
            if (ExportPatterns)
            {
                ExportCollection(sFolderPrefix + "_pat" + ".csv", PatternValues());
            }
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription, so pressing Start
        /// Timer twice does not make the count rise twice per tick.
        /// </summary>
        private void StartTimer()
        {
            timer.Elapsed -= timer_Elapsed;
            timer.Elapsed += timer_Elapsed;
            timer.Enabled = true;
        }

        /// <summary>
        /// Shows the current count and then increments it, so the first message reads "Timer
        /// Message: 0".
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            String strTimerMessage = "Timer Message: " + lCount;
            UiDriver.SetStatusBarMessage(strTimerMessage);
            lCount += 1;
        }

        /// <summary>
        /// Disables the timer and resets the count.
        /// </summary>
        private void StopTimer()
        {
            UiDriver.SetStatusBarMessage("Timer Stopped.");
            timer.Enabled = false;
            lCount = 0;
        }

        /// <summary>
        /// Only an OK result changes ExportFolder. Cancelling keeps the previous folder.
        /// </summary>
        private void Browse()
        {
            FolderBrowserDialog browseDial = new FolderBrowserDialog();
            if (browseDial.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                ExportFolder = browseDial.SelectedPath;
            }
        }

        /// <summary>
        /// Every Show command replaces the master list and then sets SelectedItem to null, which
        /// also clears Details, so no detail rows from the previous list remain.
        /// </summary>
        private void ShowCompletions()
        {
            MasterContext = new EnumerableCollection(Workspace.CurrentFilter.Completions);
            SelectedItem = null;
        }

        private void ShowWellbores()
        {
            MasterContext = new EnumerableCollection(Workspace.CurrentFilter.Wellbores());
            SelectedItem = null;
        }

        private void ShowCategories()
        {
            MasterContext = new EnumerableCollection(Workspace.Categories);
            SelectedItem = null;
        }

        private void ShowDeviations()
        {
            // Deviations, patterns and forecasts use their own collection types instead of
            // EnumerableCollection. The items they yield are what SelectedItemDetails later
            // receives as the selection.
            MasterContext = new DeviationCollection(Workspace.CurrentFilter.Wellbores());
            SelectedItem = null;
        }

        private void ShowPatterns()
        {
            MasterContext = new PatternCollection(Workspace.Patterns);
            SelectedItem = null;
        }

        private void ShowForecasts()
        {
            MasterContext = new ForecastCollection(Workspace.Forecasts);
            SelectedItem = null;
        }

        private void ShowVariables()
        {
            MasterContext = new EnumerableCollection(Workspace.Variables);
            SelectedItem = null;
        }

        /// <summary>
        /// Registers the ribbon commands and then the export properties. Every command except
        /// Export can always run, and Export is enabled by CanExport.
        /// </summary>
        protected override void CreateOfmType(OfmTypeBuilder<DataApiAnalysis> typeBuilder)
        {
            // OFM Analysis Ribbon Commands
            typeBuilder
                .AddCommand("Completions", "Completions", ShowCompletions, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    .SetLargeImage(Resources.completion_32)
                    .SetSmallImage(Resources.completion_16)
                    ;

            typeBuilder
                .AddCommand("Wellbores", "Wellbores", ShowWellbores, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    .SetLargeImage(Resources.wellhead_32)
                    .SetSmallImage(Resources.wells_16)
                    ;
            typeBuilder
                .AddCommand("Categories", "Categories", ShowCategories, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    .SetLargeImage(Resources._32x_categories)
                    .SetSmallImage(Resources._16x_categories)
                    ;
            typeBuilder
                .AddCommand("Deviations", "Deviations", ShowDeviations, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    .SetLargeImage(Resources.line_bezier_green_32_h)
                    .SetSmallImage(Resources.line_bezier_green_16_h)
                    ;
            typeBuilder
                .AddCommand("Patterns", "Patterns", ShowPatterns, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    .SetLargeImage(Resources._32x_patterns)
                    .SetSmallImage(Resources._16x_patterns)
                    ;
            // Only a large image is set for Forecasts.
            typeBuilder
                .AddCommand("Forecasts", "Forecasts", ShowForecasts, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    .SetLargeImage(Resources.chart_line_32)
                    ;
            typeBuilder
                .AddCommand("Variables", "Variables", ShowVariables, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    .SetLargeImage(Resources.calculator_32_h)
                    .SetSmallImage(Resources.calculator_16_h)
                    ;
            typeBuilder
                .AddCommand("Export", "Export", Export, CanExport)
                    .SetShowInRibbon(true)
                    .SetPanel("Export")
                    .SetTooltip("Export selected information to .csv file(s).")
                    .SetLargeImage(Resources.export_32_h)
                    .SetSmallImage(Resources.export_16_h)
                    ;
            // The timer commands are registered without images and sit in the Display panel.
            typeBuilder
                .AddCommand("Start Timer", "Start Timer", StartTimer, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    ;
            typeBuilder
                .AddCommand("Stop Timer", "Stop Timer", StopTimer, () => true)
                    .SetShowInRibbon(true)
                    .SetPanel("Display")
                    ;

            CreateExportSettings(typeBuilder);
        } // CreateOfmType

        /// <summary>
        /// These wrappers read and write the base class property store by key. Each key must match
        /// a name registered in CreateExportSettings, or the pane and the code address different
        /// values.
        /// </summary>
        private bool ExportCompletions
        {
            get { return GetPropertyValue<bool>("ExportCompletions"); }
            set { SetPropertyValue<bool>(value, "ExportCompletions"); }
        }

        private bool ExportWellbores
        {
            get { return GetPropertyValue<bool>("ExportWellbores"); }
            set { SetPropertyValue<bool>(value, "ExportWellbores"); }
        }

        private bool ExportCategories
        {
            get { return GetPropertyValue<bool>("ExportCategories"); }
            set { SetPropertyValue<bool>(value, "ExportCategories"); }
        }

        private bool ExportCategoryValues
        {
            get { return GetPropertyValue<bool>("ExportCategoryValues"); }
            set { SetPropertyValue<bool>(value, "ExportCategoryValues"); }
        }

        private bool ExportDeviations
        {
            get { return GetPropertyValue<bool>("ExportDeviations"); }
            set { SetPropertyValue<bool>(value, "ExportDeviations"); }
        }

        private bool ExportPatterns
        {
            get { return GetPropertyValue<bool>("ExportPatterns"); }
            set { SetPropertyValue<bool>(value, "ExportPatterns"); }
        }

        private bool ExportVariables
        {
            get { return GetPropertyValue<bool>("ExportVariables"); }
            set { SetPropertyValue<bool>(value, "ExportVariables"); }
        }

        /// <summary>
        /// Used as the start of each export file name. Path.Combine adds it as the last path
        /// segment under ExportFolder.
        /// </summary>
        private string ExportFilePrefix
        {
            get { return GetPropertyValue<string>("ExportFilePrefix"); }
            set { SetPropertyValue<string>(value, "ExportFilePrefix"); }
        }

        private string ExportFolder
        {
            get { return GetPropertyValue<string>("ExportFolder"); }
            set { SetPropertyValue<string>(value, "ExportFolder"); }
        }

        /// <summary>
        /// Puts a checkbox property on the Export tab in its Control panel, visible in the
        /// properties pane.
        /// </summary>
        private void AddBoolExportProperty(OfmTypeBuilder<DataApiAnalysis> typeBuilder, string propName, string displayName)
        {
            typeBuilder
                .AddProperty<bool>(propName, displayName)
                .SetTab("Export")
                .SetPanel("Control")
                .SetShowInPropertiesPane(true);
        }

        /// <summary>
        /// The seven flags registered here match the seven branches in Export one for one.
        /// </summary>
        private void CreateExportSettings(OfmTypeBuilder<DataApiAnalysis> typeBuilder)
        {
            AddBoolExportProperty( typeBuilder, "ExportCompletions", "Completions");
            AddBoolExportProperty( typeBuilder, "ExportWellbores", "Wellbores");
            AddBoolExportProperty( typeBuilder, "ExportCategories", "Categories");
            AddBoolExportProperty( typeBuilder, "ExportCategoryValues", "Category Values");
            AddBoolExportProperty( typeBuilder, "ExportDeviations", "Deviations");
            AddBoolExportProperty( typeBuilder, "ExportPatterns", "Patterns");
            AddBoolExportProperty( typeBuilder, "ExportVariables", "Variables");

            // The folder can be typed directly or set through the Browse command registered below.
            typeBuilder
                .AddProperty<string>("ExportFolder", "Folder")
                .SetPanel("Export")
                .SetShowInPropertiesPane(true);

            typeBuilder
                .AddProperty<string>("ExportFilePrefix", "File Prefix")
                .SetPanel("Export")
                .SetShowInPropertiesPane(true);

            // Browse appears only in the properties pane, not on the ribbon.
            typeBuilder
                .AddCommand("Browse", "Browse for Folder", Browse, () => true)
                .SetShowInPropertiesPane(true)
                .SetShowInRibbon(false)
                .SetPanel("Export")
                .SetTooltip("Browse to a folder to save the csv file.");
        }

        /// <summary>
        /// Binds the new control to this analysis and loads the completions list before the view is
        /// returned, so the view opens with data.
        /// </summary>
        protected override ViewHandle CreateView(ViewHandleBuilder viewHandleBuilder, IStatus status)
        {
            var element = new AnalysisUserControl { DataContext = this };
            ShowCompletions();
            return viewHandleBuilder.SetUIElementHandle(element);
        }

        protected override void Initialize(IStatus status)
        {
        }

        protected override void HandleCurrentEntityChanged(IStatus status)
        {
        }

        /// <summary>
        /// Any filter change reloads the completions list and drops the selection, whichever list
        /// was shown before.
        /// </summary>
        protected override void HandleCurrentFilterChanged(IStatus status)
        {
            ShowCompletions();
        }

        protected override void HandleCurrentCategoryChanged(IStatus status)
        {
        }
    }


    // A very trivial wrapper class for the driver properties so
    // we can pass such a thing to binding.
    public class EnumerableCollection : IEnumerable
    {
        /// <summary>
        /// Holds a reference to the wrapped collection, not a copy.
        /// </summary>
        private readonly IEnumerable _enumerable;

        public EnumerableCollection() { }

        public EnumerableCollection(IEnumerable collection)
        {
            _enumerable = collection;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Each enumeration goes to the wrapped collection, so it reflects that collection's
            // contents at the moment it is enumerated.
            return _enumerable.GetEnumerator();
        }
    }   

    /// <summary>
    /// Wraps a Pattern as a selectable row. SelectedItemDetails reads Base to list the entries, and
    /// the properties give set name, pattern name and completion count.
    /// </summary>
    class PatternWithSet
    {
        public readonly Pattern Base;
        public PatternWithSet(Pattern @base)
        {
            Base = @base;
        }

        public string SetName { get { return Base.PatternSet.Name; } }

        public string Name { get { return Base.Name; } }

        public int NumberOfCompletions
        {
            // Counts by enumerating the pattern's completions on every read.
            get { return Base.Completions().Count(); }
        }
    }

    /// <summary>
    /// Wraps a wellbore for the deviation list. When HasSurvey is false, selecting it gives null
    /// Details.
    /// </summary>
    class WellboreDeviation
    {
        private readonly Wellbore _wellbore;

        public WellboreDeviation(Wellbore wellbore){
            _wellbore = wellbore;
        }

        public string Name { get { return _wellbore.Name; } }
        public Wellbore Wellbore { get { return _wellbore; } }
        public bool HasSurvey { get { return _wellbore.Deviation != null; } }
    }

}
