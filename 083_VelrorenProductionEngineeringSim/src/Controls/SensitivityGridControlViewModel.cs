/*
 * Wraps one SensitivityVariable for a sensitivity grid, exposing the variable's owner, property,
 * value count and unit, and builds the list of equipment that can be sensitized from a reference
 * list. A domain change subscription on the variable passes model property changes on to this view
 * model's own property names through a fixed map. The same handler drops the cached equipment list
 * when the variable has been reset and recomputes whether apply-to-all is available. ApplyToAll
 * reads the variable's ApplyAll flag and writes it inside a transaction. MaxSensitivityValues is
 * copied from the operation once, at construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Primitives;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Subscription;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Sensitivity;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Simulation.Controls;

public class SensitivityGridControlViewModel : ViewModel
{   
    /// <summary>
    /// Never null after construction, because the constructor throws ArgumentException for a null
    /// variable.
    /// </summary>
    private readonly SensitivityVariable _targetVariable;        
    /// <summary>
    /// The full equipment list. The sensitizable subset is filtered from it, and UpdateApplyAll
    /// scans it for boosters.
    /// </summary>
    private List<NamedItem> _referenceEquipmentList;
    
    private readonly Velroren.Production.Engineering.Model.StandardDomain.Model _model;
    private string _name;
    /// <summary>
    /// Null means stale: the next read of EquipmentList rebuilds it from _referenceEquipmentList.
    /// </summary>
    private ObservableCollection<object> _sensitizalbeEquipmentList;
    private bool _isReadOnlySensGrid;
    private bool _applyAllEnabled;
    /// <summary>
    /// True only while the using block in targetVariable_Changed runs; disposing the token clears
    /// it without a change notification.
    /// </summary>
    private bool _resetVariable;
           
    /// <summary>
    /// Maps a changed property on the variable to the property raised here; for example, a
    /// ValuesList change raises ValuesCountFromModel. Names not in the map raise nothing through
    /// this lookup.
    /// </summary>
    private static readonly Dictionary<string, string> TargetVariableChangeMap = new Dictionary<string, string>
        {
            { "PropertyOwner", "ActiveObjectFromModel" },
            { "PropertyName", "ActiveVariableFromModel" },
            { "ValuesList", "ValuesCountFromModel" },
            { "ApplyAll", "ApplyAll" }
        };
             
    /// <summary>
    /// When false, RefreshSensitivityObjects puts an empty string at index 0 of EquipmentList as a
    /// blank choice.
    /// </summary>
    public bool NoBlankLine { get; set; }

    public SensitivityGridControlViewModel(List<NamedItem> equipmentList, SensitivityVariable sensVariable, string name, Velroren.Production.Engineering.Model.StandardDomain.Model model)
        : this(equipmentList, sensVariable, name, model, null, false)
    {
    }
    
    public SensitivityGridControlViewModel(List<NamedItem> equipmentList, SensitivityVariable sensVariable, string name, Velroren.Production.Engineering.Model.StandardDomain.Model model, IDictionary<string, IList<string>> excludeSensitivities, bool noBlankLine = false)
    {        
        _model = model;
        NoBlankLine = noBlankLine;

        if (sensVariable == null)
        {
            throw new ArgumentException();
        }

        _referenceEquipmentList = equipmentList;

        _targetVariable = sensVariable;
        _name = name;
        // Read only here, so later changes to the operation's limit are not picked up by this view
        // model.
        MaxSensitivityValues = _targetVariable.Operation.MaxSensitivityValues;
        ExcludeSensitivities = excludeSensitivities;
        RegisterSubscription(new DomainObjectChangedSubscription(sensVariable, targetVariable_Changed));
        MinimumRows = 10;

        // Sets ApplyAllEnabled from the starting list; for a non-booster variable this also forces
        // ApplyAll to false.
        UpdateApplyAll(_referenceEquipmentList);
    }

    private IDisposable ResetVariableToken()
    {
        return new DisposableToken(() =>
        {
            _resetVariable = false;
        });
    }

    private void targetVariable_Changed(object sender, DomainObjectChangeEventArgs e)
    {
        // When the variable has been reset and the change is not ApplyAll, the cached equipment
        // list is cleared and ResetVariable is pulsed. The setter raises a change with true, then
        // disposing the token sets the field back to false without raising, so a listener sees
        // true once while later reads return false.
        if (!e.PropertyNames.Contains("ApplyAll") && _targetVariable.HasBeenReset)
        {
            _sensitizalbeEquipmentList = null;
            using (ResetVariableToken())
            {
                ResetVariable = true;
            }            
        }
        else
        {
            foreach (string propertyName in e.PropertyNames)
            {
                string destinationPropertyName;
                if (TargetVariableChangeMap.TryGetValue(propertyName, out destinationPropertyName))
                {
                    OnPropertyChanged(destinationPropertyName);
                }
            }

            // After recomputing the apply-all state once for the whole change, the scan stops at
            // the first of PropertyName, PropertyOwner or IsActive.
            foreach (string propertyName in e.PropertyNames)
            {               
                if (propertyName.Equals("PropertyName") || propertyName.Equals("PropertyOwner") || propertyName.Equals("IsActive"))
                {
                    UpdateApplyAll(_referenceEquipmentList);
                    break;
                }
                if (propertyName.Equals("ApplyAll"))
                {
                    OnPropertyChanged("ApplyToAll");
                }
            }
        }
    }

    /// <summary>
    /// Only an active booster pressure-ratio or speed set-point variable can apply to all, and only
    /// when the list holds at least two axial-flow-induction boosters; with just one such booster
    /// it stays disabled. For any other variable, ApplyToAll is forced to false and the option is
    /// disabled.
    /// </summary>
    public void UpdateApplyAll(IEnumerable<NamedItem> equipmentList)
    {
        bool isBoosterVariable = BoosterSpeedOrRatio(_targetVariable);

        if (isBoosterVariable)
        {
            var boosters = equipmentList.OfType<MultiphaseBooster>().Where(b => b.BoosterType == BoosterType.AxialFlowInduction).ToList();
            ApplyAllEnabled = (boosters.Count > 1);
        }
        else
        {
            ApplyToAll = false;
            ApplyAllEnabled = false;
        }
    }

    public bool ApplyAllEnabled
    {
        get
        {
            return this._applyAllEnabled;
        }
        set
        {
            this._applyAllEnabled = value;
            OnPropertyChanged("ApplyAllEnabled");
        }
    }

    public bool ApplyToAll
    {
        get
        {           
            return _targetVariable.ApplyAll;
        }
        set
        {
            // Writes and notifies only on a real change, so setting the current value opens no
            // transaction.
            if (_targetVariable.ApplyAll != value)
            {
                TransactionHelper.InsideTransaction(_targetVariable, t => { _targetVariable.ApplyAll = value; });
                OnPropertyChanged("ApplyToAll");
            }
        }
    }

    /// <summary>
    /// Returns true for an active variable on an axial-flow-induction MultiphaseBooster's
    /// PressureRatio or on a MelteToWetGasCompressorParameterBag's SpeedSetPoint. Every other owner
    /// or property gives false.
    /// </summary>
    private bool BoosterSpeedOrRatio(SensitivityVariable s)
    {
        if (!s.IsActive)
            return false;

        MultiphaseBooster mp = s.PropertyOwner as MultiphaseBooster;
        MelteToWetGasCompressorParameterBag osw = s.PropertyOwner as MelteToWetGasCompressorParameterBag;
        if (mp == null && osw == null)
        {
            return false;
        }

        if (mp != null && mp.BoosterType == BoosterType.AxialFlowInduction && "PressureRatio".Equals(s.PropertyName))
        {
            return true;
        }

        if (osw != null && "SpeedSetPoint".Equals(s.PropertyName))
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Refresh the available objects after underlying model changes are made (e.g. equipment added or deleted)
    /// </summary>
    /// <param name="equipmentList"></param>
    public void RefreshSensitivityObjects(List<NamedItem> equipmentList, SensitivityVariable sensVariable)
    {
        // Replaces the reference list used by later lazy rebuilds and apply-all checks, not only
        // the one in this call.
        _referenceEquipmentList = equipmentList;
        _sensitizalbeEquipmentList = new ObservableCollection<object>();
        
        foreach (var ni in equipmentList)
        {
            // An item is kept only when at least one display sensitivity exists on it for the
            // variable's type.
            var displaySensitivities = DisplaySensitivitiesHelper.GenerateDisplaySensitivityList(ni, sensVariable.VariableType, _model, sensVariable.Operation, false);
            if (displaySensitivities.Any())
            {
                _sensitizalbeEquipmentList.Add(ni);
            }                        
        }

        if (!NoBlankLine)
        {
            _sensitizalbeEquipmentList.Insert(0, string.Empty);
        }

        // A new collection object replaces the old one, so the view is told to re-read
        // EquipmentList.
        OnPropertyChanged("EquipmentList");

        UpdateApplyAll(equipmentList);
    }

    public bool CheckSensitivityVariableExists(List<NamedItem> equipmentList, SensitivityVariable sensVariable)
    {
        // Matches on the base object's name only; on a match, the equipment list is rebuilt before
        // true is returned.
        if (equipmentList.Exists(o => o.Name == _targetVariable.BaseObject.Name))
        {
            RefreshSensitivityObjects(equipmentList, sensVariable);
            return true;
        }
        return false;
    }

    public int MinimumRows { get; set; }

    public bool ResetVariable
    {
        get
        {
            return _resetVariable;
        }
        set
        {
            _resetVariable = value;
            OnPropertyChanged("ResetVariable");
        }
    }

    public bool IsReadOnlySensGrid
    {
        get { return _isReadOnlySensGrid; }
        set
        {
            if (_isReadOnlySensGrid != value)
            {
                _isReadOnlySensGrid = value;
                OnPropertyChanged("IsReadOnlySensGrid");
            }
        }
    }

    /// <summary>
    /// Returns the variable that this sensitivity instance refers to
    /// </summary>
    /// <returns></returns>
    public SensitivityVariable TargetVariable
    {
        get
        {
            return _targetVariable;
        }
    }

    /// <summary>
    /// Get the object refered to in the SimVariable instance passed to the viewmodel constructor
    /// </summary>
    /// <returns></returns>
    public object ActiveObjectFromModel
    {
        get
        {
            if (_targetVariable.PropertyOwner == null)
            {
                return null;
            }
            else
            {
                return _targetVariable.PropertyOwner;
            }
        }
    }

    /// <summary>
    /// Get the variable refered to in the SimVariable instance passed to the viewmodel constructor
    /// </summary>
    /// <returns></returns>
    public string ActiveVariableFromModel
    {
        get
        {
            // Returns empty when there is no owner, even if a property name is still set.
            return _targetVariable.PropertyOwner != null ? _targetVariable.PropertyName : string.Empty;
        }
    }

    /// <summary>
    /// Only asks the view to re-read ActiveVariableFromModel; no model state changes.
    /// </summary>
    public void Reset()
    {
        OnPropertyChanged("ActiveVariableFromModel");
    }

    /// <summary>
    /// Returns the number of sensitivity instances defined in the sensitivity
    /// </summary>
    /// <returns></returns>
    public int ValuesCountFromModel
    {
        get
        {
            // A null ValuesList counts as zero. NaN entries are counted here, unlike in the limit
            // check in SensitivityGridValidationHelper.
            int result = _targetVariable.ValuesList != null ? _targetVariable.ValuesList.Count : 0;
            return result;
        }
    }

    /// <summary>
    /// Get the objects exposed through this object
    /// </summary>
    /// <returns>IEnumerable of objects that can be sensitized. Equipment name is not part of this method as it is combined
    /// with the values in this class's constructor</returns>
    public ObservableCollection<object> EquipmentList
    {
        get
        {
            // Lazily build up the list of objects that could be sensitized if they are needed,
            // which is the case if EquipmentList supplies an object (although it may be null)
            if (_sensitizalbeEquipmentList == null)
            {
                RefreshSensitivityObjects(_referenceEquipmentList, _targetVariable);                
            }

            return _sensitizalbeEquipmentList;
        }
    }

    public IDictionary<string, IList<string>> ExcludeSensitivities { get; private set; }


    public string Name
    {
        get
        {
            // Blank or whitespace names show as the default text. The setter trims its input, and
            // a null value throws.
            if (string.IsNullOrWhiteSpace(_name))
            {
                return "Sensitivity Data";
            }
            else
            {                
                return _name;
            }
        }
        set
        {
            _name = value.Trim();
        }
    }

    public string CurrentUnitMeasurement
    {
        get
        {
            // Falls back to the text Dimensionless when the variable has no unit name.
            return _targetVariable.UnitMeasurementName ?? "Dimensionless";
        }
    }

    public int MaxSensitivityValues
    {
        get; private set;
    }

    /// <summary>
    /// Returns the stored name as it is, so unlike Name it can be null or blank.
    /// </summary>
    public override string Title
    {
        get
        {
            return _name;
        }
    }

    public Func<DoubleValue, DomainObjectPropertyBagViewModel<DoubleValue>> ValueViewModelFactory
    {
        get
        {
            // Each call of the returned function registers a new DoubleValueViewModel as content
            // of this view model.
            return doubleValue => RegisterContent(new DoubleValueViewModel(doubleValue));   
        }
    }

    /// <summary>
    /// Valid once the variable has both a base object and a property name.
    /// </summary>
    protected override bool OnValidate()
    {
        return _targetVariable.BaseObject != null && _targetVariable.PropertyName != null;
    }
}
