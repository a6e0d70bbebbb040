/*
 * Code-behind for a dialog that creates a type well record from a typed name plus a phase, P value
 * and version picked from three lists. Each list property rebuilds its items from the plug-in
 * services whenever it is read and resets its combo box to the first item. On OK, the four values
 * form an identifier. If a type well with that identifier already exists, an error is shown and
 * the dialog stays open. Otherwise a record with one zeroed Arps hyperbolic segment is added
 * through the plug-in manager and the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Api.Dca;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Algorithm;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Common.Controls;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;

namespace Velroren.Production.Ofm.Charts.TypeWellManager.Views
{
    /// <summary>
    /// Interaction logic for TypeWellAddNewDialog.xaml
    /// </summary>
    public partial class TypeWellAddNewDialog : OfmToolWindow
    {
        public Action<string, string> OkAction;
        public Action CancelAction;
        private ObservableCollection<string> _phaseList;
        private ObservableCollection<string> _pValueList;
        private ObservableCollection<string> _versionList;

        public TypeWellAddNewDialog() : base()
        {
            InitializeComponent();

            var style = FindResource("OfmToolWindowStyle") as Style;
            Style = style;
        }
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            if (IsTypeWellExists())
            {
                MessageBox.Show("Error: Type well with Name: " + TypeWellName + " Phase: " + Phase +
                                       " PType: " + PValue + " Version: " + Version + " already exist! \nReason:",
                                       "Add New TypeWell", MessageBoxButton.OK, MessageBoxImage.Hand);
                // Returning here skips Close, so the user can change the inputs and try again.
                return;
            }
            else
            {
                var newTypeWellResult = new TypeWellResult()
                {
                    Identifier = new TypeWellIdentifier
                    {
                        Name = TypeWellName,
                        Phase = Phase,
                        PType = PValue,
                        Version = Version,
                    }
                };

                // Rate parameters start at zero, and both ti and te take the current time as OLE
                // Automation date numbers.
                var defaultParam = new ArpsParameters();
                defaultParam.SetValue("qi", 0d);
                defaultParam.SetValue("Di", 0d);
                defaultParam.SetValue("b", 0d);
                defaultParam.SetValue("EUR", 0d);
                defaultParam.SetValue("ti", DateTime.Now.ToOADate());
                defaultParam.SetValue("te", DateTime.Now.ToOADate());
                // Each stored value becomes a ForecastParameter whose name is passed twice, along
                // with Item2 and the unit value looked up by that name.
                var defaultParamList = defaultParam.Values.Select(x =>
                {
                    var value = defaultParam.GetUnitValue(x.Item1);
                    return new ForecastParameter(x.Item1, x.Item1, x.Item2, value);
                }).ToList();

                var segments = new List<TypeWellResultSegment>()
                            {
                                new TypeWellResultSegment()
                                {
                                    // The new record holds a single segment, numbered from 1.
                                    Index = 1,
                                    RegressionName = ForecastMethod.ArpsHyperbolic,
                                    Parameters = defaultParamList
                                }
                            };
                newTypeWellResult.Segments = segments;
                newTypeWellResult.Category = "Completion";
                newTypeWellResult.Frequency = ElapsedOptions.Monthly.ToString();
                newTypeWellResult.RegressionMethod = ForecastMethod.ArpsHyperbolic.ToString();
                // Stamps the record with the current OS user name and local time.
                newTypeWellResult.LastUpdatedBy = Environment.UserName;
                newTypeWellResult.TimeStamp = System.DateTime.Now;

                OfmServices.PluginManagerFacade.AddTypeWellResult(newTypeWellResult);
            }
            Close();
        }
        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private string Phase
        {
            // Like PValue and Version, this needs an item to be selected, because a null
            // SelectedItem throws here.
            get { return SelectedPhase.SelectedItem.ToString(); }
        }
        public ObservableCollection<string> PhaseList
        {
            get {
                // Without the forecast services, the previously built list is returned, which is
                // null if no earlier read succeeded.
                if (null != OfmServices.DcaForecastServicesFacade)
                {
                    var phases = OfmServices.DcaForecastServicesFacade.ForecastPhases.Where(x => x.CanBeUsed).Select(x => x.Name);
                    // Names are upper-cased before comparing to WATER. For example, usable phases
                    // Oil, Gas, Water, Condensate give index 2, so Take(3) keeps Oil, Gas and
                    // Water.
                    var lastWaterPhaseIndex = phases.Select(x => x.ToUpper()).IndexWhere(x => x.Equals("WATER"));
                    _phaseList = new ObservableCollection<string>(phases.Take(lastWaterPhaseIndex + 1));                    
                    // Every read of this list moves the selection back to the first entry.
                    SelectedPhase.SelectedIndex = 0;
                }
                return _phaseList;
            }
        }

        private string PValue
        {
            get
            {
                return SelectedPValue.SelectedItem.ToString();
            }
        }
        public ObservableCollection<string> PValueList
        {
            get
            {   var listValue = new List<string>();
                listValue.Add(TypeWellTypes.TypeWell.ToString());
                listValue.Add(TypeWellTypes.BookAllocation.ToString());
                // Appends P1 through P100, giving 102 entries in all, with the two type names
                // first.
                for (int i = 1; i < 101; i++)
                {
                    listValue.Add("P" + i);
                }
               _pValueList = new ObservableCollection<string>(listValue);
                SelectedPValue.SelectedIndex = 0;
                return _pValueList;
            }
        }

        private string Version
        {
            get
            {
                return SelectedVersion.SelectedItem.ToString();
            }
        }
        public ObservableCollection<string> VersionList
        {
            get
            {
                // Version choices come from the type well comment items stored under Version.
                _versionList = new ObservableCollection<string>(OfmServices.PluginManagerFacade.GetTypeWellCommentItems("Version"));
                SelectedVersion.SelectedIndex = 0;
                return _versionList;
            }
        }

        private string TypeWellName
        {
            get { return TypeWellNameTextBox.Text; }
            set
            {
                // In a WPF TextBox a MaxLength of 0 means no limit, so truncation applies only to
                // positive limits. With a limit of 10, a 12-character name keeps its first 10
                // characters.
                if (!string.IsNullOrEmpty(value) && TypeWellNameMaxLen > 0 && value.Length > TypeWellNameMaxLen)
                    TypeWellNameTextBox.Text = value.Substring(0, TypeWellNameMaxLen);
                else
                    TypeWellNameTextBox.Text = value;
            }
        }
        private int TypeWellNameMaxLen
        {
            get { return TypeWellNameTextBox.MaxLength; }
        }

        private bool IsTypeWellExists()
        {
            TypeWellIdentifier tIdentifier = new TypeWellIdentifier { Name = TypeWellName, Phase = Phase, PType = PValue, Version = Version };
            return OfmServices.PluginManagerFacade.TypeWellExists(tIdentifier);
        }
   }
}
