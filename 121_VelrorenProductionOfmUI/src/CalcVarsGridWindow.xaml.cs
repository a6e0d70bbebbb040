/*
 * Hosts two editors in one dialog, a calculated-variable grid (calcVarView) and a parameter
 * dictionary view (dictionaryView), and shows one at a time according to VariableEditorType. Add,
 * copy and delete buttons act on calcVarView's Variables, and calcVarView's events switch those
 * buttons on and off once the window has loaded. On load the window snapshots
 * Helpers.ParameterCatalog.ParameterTagState; Cancel writes that snapshot back before closing,
 * while OK closes without touching it. PopulateList fills whichever view is active with fixed,
 * hard-coded entries.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// Interaction logic for CalcVarsGridWindow.xaml
    /// </summary>
    public partial class CalcVarsGridWindow : Window
    {
        /// <summary>
        /// Value of Helpers.ParameterCatalog.ParameterTagState captured by SaveParameterTagState
        /// and restored by OnCancel, so a cancelled dialog puts back whatever was current at
        /// capture time.
        /// </summary>
        private object _ParameterTagState;

        /// <summary>
        /// The mode is stored on calcVarView, not in this window, so the getter and the checks
        /// below read it back from there.
        /// </summary>
        public VariableEditorType VariableEditorType
        {
            get { return calcVarView.VariableEditorType; }
            set
            {
                calcVarView.VariableEditorType = value;
                // Dictionary mode hides the add, copy and delete buttons because their handlers
                // work only on calcVarView's calculated variables.
                if (VariableEditorType == VariableEditorType.dictionary)
                {
                    dictionaryView.Visibility = Visibility.Visible;
                    calcVarView.Visibility = Visibility.Hidden;
                    _addVarBtn.Visibility = Visibility.Hidden;
                    _copyVarBtn.Visibility = Visibility.Hidden;
                    _deleteVarBtn.Visibility = Visibility.Hidden;
                }
                else
                {
                    dictionaryView.Visibility = Visibility.Hidden;
                    calcVarView.Visibility = Visibility.Visible;
                    _addVarBtn.Visibility = Visibility.Visible;
                    _copyVarBtn.Visibility = Visibility.Visible;
                    _deleteVarBtn.Visibility = Visibility.Visible;
                }

                // Runs on every set so the window icon always matches the current mode.
                SetIcon();
            }
        }

        public CalculatedVariableCollection Variables
        {
            get { return calcVarView.Variables; }
            set { calcVarView.Variables = value; }
        }

        public ParameterVariableCollection ParameterVariables
        {
            get { return dictionaryView.ParameterVariables; }
            set { dictionaryView.ParameterVariables = value; }
        }

        private void SetIcon()
        {
            // Pack URI for a resource compiled into the Velroren.Production.Ofm.UI assembly, and
            // the mode decides which image file name is appended.
            string iconPath = "pack://application:,,,/Velroren.Production.Ofm.UI;component/Images/";
            if (VariableEditorType == VariableEditorType.dictionary)
            {
                iconPath += "DataDictionary.png";
            }
            else
            {
                iconPath += "CalcVarsGrid.png";
            }
            // If the image is missing or fails to decode, the exception is swallowed and the
            // previous Icon stays in place.
            try
            {
                PngBitmapDecoder decoder = new PngBitmapDecoder(new Uri(iconPath, UriKind.RelativeOrAbsolute), BitmapCreateOptions.None, BitmapCacheOption.Default);
                Icon = decoder.Frames[0];
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }
        }

        /// <summary>
        /// Write-only, and it affects just the delete button, just as EnableDeleteBtn does.
        /// </summary>
        public bool EnableCalcVar
        {
            set { _deleteVarBtn.IsEnabled = value; }
        }

        /// <summary>
        /// Native window handle, which stays IntPtr.Zero (the default) until
        /// CalcVarsGridWindow_Loaded assigns it.
        /// </summary>
        public IntPtr Handle { get; set; }

        /// <summary>
        /// Any exception from InitializeComponent is caught here, so the constructor returns even
        /// if some named controls were never created.
        /// </summary>
        public CalcVarsGridWindow()
        {
            try
            {
                InitializeComponent();

                this.Loaded += CalcVarsGridWindow_Loaded;
                // SourceInitialized fires once the native window exists and before it is shown,
                // which is when its title-bar buttons can be changed.
                SourceInitialized += (x, y) =>
                {
                    Helpers.HideMinimizeAndMaximizeButtons(this);
                };
            }
            catch (Exception ex)
            {
                string err = ex.Message;
            }
        }

        /// <summary>
        /// Public so a caller can take a fresh snapshot; the window itself calls it once on Loaded.
        /// </summary>
        public void SaveParameterTagState()
        {
            _ParameterTagState = Helpers.ParameterCatalog.ParameterTagState;
        }
        private void CalcVarsGridWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // WindowInteropHelper.Handle is non-zero only after the native window has been
            // created, which is true by the time Loaded fires.
            System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper(this);
            Handle = helper.Handle;

            calcVarView.EnableDeleteCalcVarBtn += new EnableDeleteCalcVarBtnHandler(EnableDeleteBtn);
            calcVarView.EnableAddCalcVarBtn += new EnableAddCalcVarBtnHandler(EnableAddBtn);
            // The copy event uses the same delegate type as the add event, so EnableCopyBtn has
            // the same bool signature.
            calcVarView.EnableCopyCalcVarBtn += new EnableAddCalcVarBtnHandler(EnableCopyBtn);

            SaveParameterTagState();
        }

        private void EnableDeleteBtn(bool bEnable)
        {
            _deleteVarBtn.IsEnabled = bEnable;
        }

        private void EnableAddBtn(bool bEnable)
        {
            _addVarBtn.IsEnabled = bEnable;
        }

        private void EnableCopyBtn(bool bEnable)
        {          
            _copyVarBtn.IsEnabled = bEnable;
        }


        /// <summary>
        /// Set VariableEditorType before calling this, because the mode decides which collection
        /// gets filled.
        /// </summary>
        public void PopulateList()
        {
            if (VariableEditorType == VariableEditorType.dictionary)
            {
                // Builds ten wrappers named "0" to "9". Index 2 is renamed "PyWw" and only index 3
                // is marked shared. Initialize then runs with an empty parameter list.
                ParameterVariables = new ParameterVariableCollection();
                for (int i = 0; i < 10; i++)
                {
                    OfmFieldWrapper wrapper = new OfmFieldWrapper();
                    wrapper.VariableName = i.ToString();
                    wrapper.IsShared = (i == 3) ? true : false;
                    if (i == 2)
                    {
                        wrapper.VariableName = "PyWw";
                    }
                    ParameterVariables.AllOfmVariables.Add(wrapper);
                }

                ParameterVariables.Initialize(new List<Types.IParameter>());

                // Returning here keeps dictionary mode from building the calculated-variable data
                // below.
                return;
            }

            #region OFM Variables

            // Assigning the collection first matters: the getter Variables then returns this same
            // instance, and each CalculatedVariable below receives it as its owner.
            calcVarView.Variables = new CalculatedVariableCollection();
            CalculatedVariable var = new CalculatedVariable(Variables, "Calculated", "ZMH", "Houston", "Oil*2/9KKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKKK", true);
            var.OverRideDisplayUnit = true;
            var.ReportWidth = "2";
            // Decimals[1] and SumAverage[0] or [1] index lists that the new collection supplies,
            // so each list needs at least two entries or an exception is thrown.
            var.Decimal = calcVarView.Variables.Decimals[1];
            var.Justification = JustificationEnum.Center;
            var.Unit = new UnitAndMultiplier("Unit2", 2);
            var.IsInputVariable = true;
            var.LineColor = new Controls.OfmColorClass(100, 255, 255, "White", 1);
            var.TableType = TableTypeEnum.Monthly;
            var.Sum = calcVarView.Variables.SumAverage[0];

            Variables.Add(var);

            // Same equation as the first entry, but IsEnabled is false and TableType is Static,
            // giving a disabled row alongside the enabled ones.
            var = new CalculatedVariable(Variables, "Input Variable", "ZMH", "Houston", "Oil*2/9", true);
            var.LineStyle = new Controls.LineStyle(1, eLineStyle.DashDot, "DashDot");
            var.LineColor = new Controls.OfmColorClass(100, 120, 11, "Blue", 1);
            var.ReportWidth = "2";
            var.Decimal = calcVarView.Variables.Decimals[1];
            var.FillInterior = new Controls.FillInterior(1, "None");
            var.FillStyle = new Controls.FillStyle(1, "Hatched");
            var.IsInputVariable = true;
            var.Sum = calcVarView.Variables.SumAverage[1];
            var.TableType = TableTypeEnum.Static;
            var.IsEnabled = false;
            Variables.Add(var);

            var = new CalculatedVariable(Variables, "MY_VARIABLE1", "WFC", "Austin", "Oil*2/9", true);
            Variables.Add(var);

            var = new CalculatedVariable(Variables, "_MY_VARIABLE", "OFM", "Los Angles", "Oil*2/9", true);
            var.LineStyle = new Controls.LineStyle(1, eLineStyle.Dashed, "Dashed");
            var.LineColor = new Controls.OfmColorClass(230, 100, 188, "Green", 1);
            var.ReportWidth = "2";
            var.Decimal = calcVarView.Variables.Decimals[1];
            var.FillInterior = new Controls.FillInterior(2, "None");
            var.IsInputVariable = true;
            var.Sum = calcVarView.Variables.SumAverage[1];
            var.FillStyle = new Controls.FillStyle(2, "Hatch");
            Variables.Add(var);

            // The final constructor argument is false here and for "Drew", and true for the other
            // entries.
            var = new CalculatedVariable(Variables, "Avery", "Stingray", "Chicago", "Oil*2/9", false);
            var.ReportWidth = "2";
            var.Decimal = calcVarView.Variables.Decimals[1];
            Variables.Add(var);

            var = new CalculatedVariable(Variables, "Blake", "VELROREN", "New York", "Oil*2/9", true);
            var.ReportWidth = "2";
            var.Decimal = calcVarView.Variables.Decimals[1];
            Variables.Add(var);

            var = new CalculatedVariable(Variables, "Corin", "VELROREN", "Houston", "Oil*2/9", true);
            var.ReportWidth = "2";
            var.Decimal = calcVarView.Variables.Decimals[1];
            Variables.Add(var);

            var = new CalculatedVariable(Variables, "Drew", "XYZ", "Houston", "Oil*2/9", false);
            var.ReportWidth = "2";
            var.Decimal = calcVarView.Variables.Decimals[1];
            var.Sum = calcVarView.Variables.SumAverage[0];
            Variables.Add(var);

            // The unit, multiplier and line-style choices are added after the variables. "Unit2"
            // matches the unit already assigned to the first variable.
            Variables.Units.Add(new UnitAndMultiplier("Unit1", 1));
            Variables.Units.Add(new UnitAndMultiplier("Unit2", 2));
            Variables.Units.Add(new UnitAndMultiplier("Unit3", 2));
            Variables.Units.Add(new UnitAndMultiplier("Unit4", 2));

            Variables.Multipliers.Add(new UnitAndMultiplier("Multi1", 1));
            Variables.Multipliers.Add(new UnitAndMultiplier("Multi2", 2));

            Variables.Lines.Add(new Controls.LineStyle(1, eLineStyle.None, "None"));
            Variables.Lines.Add(new Controls.LineStyle(1, eLineStyle.Solid, "S"));
            Variables.Lines.Add(new Controls.LineStyle(1, eLineStyle.Dotted, "D"));
            Variables.Lines.Add(new Controls.LineStyle(1, eLineStyle.Dashed, "Dashed"));
            Variables.Lines.Add(new Controls.LineStyle(1, eLineStyle.DashDot, "DashDot"));
            
            #endregion
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult works only for a window opened with ShowDialog; WPF throws
            // InvalidOperationException otherwise.
            DialogResult = false;
            // Restores the snapshot taken on Loaded, so tag state changed while the dialog was
            // open is set back to its earlier value.
            Helpers.ParameterCatalog.ParameterTagState = _ParameterTagState;
            Close();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // Leaves ParameterCatalog.ParameterTagState as it is, keeping any changes made in the
            // dialog.
            DialogResult = true;
            Close();
        }

        private void OnAddCalculatedVariable(object sender, RoutedEventArgs e)
        {
            // All calculated variables are shown before the add, so the new entry is in the
            // visible list when it is selected.
            calcVarView.ShowAllCalcVars();

            // The new entry gets the collection's generated name, an empty equation and no source
            // variable. A null return means nothing was added, so selection is skipped.
            CalculatedVariable var = Variables.AddCalcVar(Variables.NewCalcVariableName, "", null);           

            if (var != null )
           {
                calcVarView.SelectNewlyAddedVar(var);
            }
        }

        /// <summary>
        /// Copies only a variable whose IsCalculated is true, passing its equation and the variable
        /// itself to AddCalcVar. For any other variable the copy button is disabled and nothing is
        /// added. With no current variable, nothing happens.
        /// </summary>
        private void OnCopyCalculatedVariable(object sender, RoutedEventArgs e)
        {
            CalculatedVariable currentVar = calcVarView.CurrentVariable;
            if (currentVar != null)
            {
                if (currentVar.IsCalculated == true)
                {
                    calcVarView.ShowAllCalcVars();
                    CalculatedVariable tempVar = Variables.AddCalcVar(Variables.NewCalcVariableName, currentVar.Equation, currentVar);
                    if (tempVar != null)
                    {
                        calcVarView.SelectNewlyAddedVar(tempVar);
                    }
                }
                else
                {
                    _copyVarBtn.IsEnabled = false;
                }
            } 
        }

        private void OnDeleteCalculatedVariable(object sender, RoutedEventArgs e)
        {
            // CurrentVariable is passed without a null check, so DeleteVariable receives whatever
            // the view has selected.
            calcVarView.DeleteVariable(calcVarView.CurrentVariable);
        }

    }


}
