/*
 * Wraps one chart series variable: an OfmContainerVariable model, plus the workspace Variable that
 * OfmServices.WorkspaceFacade finds by the model's name. Each constructor builds or takes a model,
 * then calls InitializeContainerVariableViewModel. That method registers the data property names,
 * resolves a pending fill type, and classifies the name as a workspace variable, an equation
 * ("_Eq:" prefix) or a type well ("_Tw:" prefix). The private Variable getter looks the variable
 * up again whenever the cached one is missing, unusable or named differently from the model, and
 * raises change notifications when it does. Series styling, units and name getters fall back to
 * fixed defaults for equations, type wells and unresolved variables. Start rate, start time and
 * multiplier each choose between a default value and a user value stored in compound properties on
 * the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Ofm.Common.ViewModels;
using Velroren.Production.Ofm.Common;
using Velroren.Production.Ofm.Api;
using Velroren.Production.Ofm.Common.Models;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Charts.Common.Helpers;

using Color = System.Windows.Media.Color;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class ContainerVariableViewModel : OfmViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Used both as entries in DataPropertyNames and as the change-notification name raised by
        /// every start-rate setter, including custom, default and IsDefault, so listeners see one
        /// "StartRate" event whichever part changed.
        /// </summary>
        private const string StartRatePropertyName = "StartRate";
        /// <summary>
        /// Plays the same role for the start-time setters as StartRatePropertyName does for the
        /// start-rate ones.
        /// </summary>
        private const string StartTimePropertyName = "StartTime";
        /// <summary>
        /// Cache behind the Variable property; the getter replaces it by a name lookup when it goes
        /// stale.
        /// </summary>
        private Variable _variable;

        #endregion

        #region Properties

        /// <summary>
        /// Backing state for almost every public property. It stays null after the parameterless
        /// constructor, after the null-argument early returns, after an ISelectableItem whose model
        /// matches none of the handled types, and after Dispose.
        /// </summary>
        private OfmContainerVariable ContainerVariableModel
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves the model null, so only members that check for a null model, such as
        /// VariableName, IsEquation and IsTypeWell, give a value on an instance built this way.
        /// </summary>
        public ContainerVariableViewModel()
		{
		}
        
        /// <summary>
        /// Construct a Container Variable from its name.
        /// </summary>
        /// <param name="variableName">The name of the variable</param>
        public ContainerVariableViewModel(string variableName)
        {
            // Only the name is set here; the other fields keep their OfmContainerVariable
            // defaults, and the default FillType is what GetCalculationOption receives below.
            var ofmContainerVariable = new OfmContainerVariable()
            {
                VariableName = variableName
            };

            ContainerVariableModel = ofmContainerVariable;

            // When no facade is available the lookup yields null, and the name is classified by
            // its prefix alone.
            var variable = OfmServices.WorkspaceFacade?.GetVariableFromName(variableName);

            // A resolved variable wins over any prefix. A name that VariableHelper.IsNone treats
            // as "None" skips this branch and is then tested against the prefixes.
            if (variable != null && !VariableHelper.IsNone(variable.Name))
            {
                Variable = variable;

                if (VariableHelper.IsValid(variable))
                {
                    // Picks the fill type from the variable's traits; for example, a non-sporadic
                    // cumulative variable gets FillForward.
                    FillType = GetCalculationOption(variable, ofmContainerVariable.FillType);
                    ReportDecimals = variable.ReportDecimals;
                }
            }
            else if (variableName.StartsWith("_Eq:"))
            {
                // Only the flag is set here; InitializeContainerVariableViewModel later strips the
                // prefix to fill in Equation, provided the facade is present.
                ContainerVariableModel.IsEquation = true;
            }
            else if (variableName.StartsWith("_Tw:"))
            {
                ContainerVariableModel.IsTypeWell = true;
            }

            // Runs after the model and Variable are set, because it looks the name up again and
            // may reset the flags or the fill type.
            InitializeContainerVariableViewModel();
        }

        /// <summary>
        /// Construct a Container Variable from its model.
        /// </summary>
        /// <param name="containerVariable">The model of the container variable</param>
        public ContainerVariableViewModel(OfmContainerVariable containerVariable)
        {
            // Flags, fill type and type-well start values are derived from the given model's own
            // fields by the shared initializer.
            ContainerVariableModel = containerVariable;

            InitializeContainerVariableViewModel();
        }

        /// <summary>
        /// Construct a Container Variable from another view model.
        /// </summary>
        /// <param name="containerVariableViewModel">The container view model to copy</param>
		public ContainerVariableViewModel(ContainerVariableViewModel containerVariableViewModel)
		{
            // Builds a new OfmContainerVariable from the source's Model rather than holding the
            // source's instance. The source's cached Variable is not carried over and is looked up
            // again on first use.
            OfmContainerVariable newContainerVariableModel = new OfmContainerVariable(containerVariableViewModel.Model);
            
			ContainerVariableModel = newContainerVariableModel;

            InitializeContainerVariableViewModel();
        }

        /// <summary>
        /// Construct a Container Variable from a Variable.
        /// </summary>
        /// <param name="variable">The variable used for the container</param>
        public ContainerVariableViewModel(Variable variable)
        {
            // A null variable leaves the model null and skips initialization entirely.
            if (variable == null)
            {
                return;
            }

            // The flags are set to false explicitly because the name belongs to a real workspace
            // variable.
            var containerVariable = new OfmContainerVariable()
            {
                VariableName = variable.Name,
                IsEquation = false,
                IsTypeWell = false,
                Equation = string.Empty
            };

            ContainerVariableModel = containerVariable;

            // The setter ignores a variable that VariableHelper.IsValid rejects; in that case the
            // getter later resolves one by name.
            Variable = variable;

            if (VariableHelper.IsValid(variable))
            {
                FillType = GetCalculationOption(variable, containerVariable.FillType);
                ReportDecimals = variable.ReportDecimals;
            }

            InitializeContainerVariableViewModel();
        }

        /// <summary>
        /// Construct a Container Variable from a Selectable Item.
        /// </summary>
        /// <param name="selectable">The selectable item used for the container</param>
        public ContainerVariableViewModel(ISelectableItem selectable)
        {
            // A null item leaves the model null and skips initialization.
            if (selectable == null)
            {
                return;
            }

            // The type checks below are independent ifs, not else-ifs. If the object matches none
            // of them, the model stays null and the initializer returns at once.
            var data = selectable.GetModel();

            var typeWell = data as TypeWellResult;

            if (typeWell != null)
            {
                // Stores the identifier so start time and rate can be evaluated.
                // InitializeContainerVariableViewModel only does that when this display name
                // begins with "_Tw:"; Update does it unconditionally.
                OfmContainerVariable containerVariable = new OfmContainerVariable()
                {
                    VariableName = typeWell.Identifier.DisplayName,
                    IsEquation = false,
                    IsTypeWell = true,
                    TypeWellIdentifier =  typeWell.Identifier,
                    Equation = string.Empty
                };

                ContainerVariableModel = containerVariable;
            }

            var equation = data as EquationVariable;

            if (equation != null)
            {
				var containerVariable = new OfmContainerVariable()
				{
					VariableName = selectable.DisplayName,
					IsEquation = true,
					IsTypeWell = false,
					Equation = equation.Equation
				};

				ContainerVariableModel = containerVariable;
			}

			var normalization = data as NormalizationVariable;

			if (normalization != null)
			{
				// Normalization variables are stored as equations, carrying the normalization's
				// own equation text.
				var containerVariable = new OfmContainerVariable()
				{
					VariableName = selectable.DisplayName,
					IsEquation = true,
					IsTypeWell = false,
					Equation = normalization.Equation
				};

				ContainerVariableModel = containerVariable;
			}

			var variable = data as Variable;

            if (variable != null)
            {
                // The name comes from the selectable's DisplayName. Whenever that differs from
                // variable.Name, the Variable getter will look the variable up again by this name.
                var containerVariable = new OfmContainerVariable()
                {
					VariableName = selectable.DisplayName,
					IsEquation = false,
                    IsTypeWell = false,
                    Equation = string.Empty
                };

                ContainerVariableModel = containerVariable;

                Variable = variable;

                if (VariableHelper.IsValid(variable))
                {
                    FillType = GetCalculationOption(variable, containerVariable.FillType);
                    ReportDecimals = variable.ReportDecimals;
                }
            }

            InitializeContainerVariableViewModel();
        }

        /// <summary>
        /// Updates the container variable with a new Selectable Item
        /// </summary>
        /// <param name="selectable">The selectable item used to update the container</param>
        public void Update(ISelectableItem selectable)
        {
            // Unlike the constructor, this mutates the existing model in place, so it requires a
            // non-null model.
            if (selectable == null)
            {
                return;
            }

            var data = selectable.GetModel();

            var typeWell = data as TypeWellResult;

            if (typeWell != null)
            {
                // FillType, multiplier, phase and condition are left as they were; only the name,
                // flags and equation are replaced.
                ContainerVariableModel.VariableName = typeWell.Identifier.DisplayName;
                ContainerVariableModel.IsTypeWell = true;
                ContainerVariableModel.IsEquation = false;
                ContainerVariableModel.Equation = string.Empty;

                if (typeWell.Identifier != null)
                {
                    // Unlike the initializer, this always evaluates start values for a type well,
                    // overwriting previously stored defaults. The facade is used without a null
                    // check.
                    var startTimeAndRate =
                        OfmServices.WorkspaceFacade.EvaluateTypeWellStartTimeAndRate(typeWell.Identifier);

                    // NaN from the facade means no start time, and it maps to DateTime.MinValue,
                    // the same "unset" marker that the initializer tests for.
                    ContainerVariableModel.StartTime.DefaultDateValue = !double.IsNaN(startTimeAndRate.Item1)
                        ? DateTime.FromOADate(startTimeAndRate.Item1)
                        : DateTime.MinValue;

                    // A NaN rate leaves the previous default rate in place instead of storing NaN.
                    if (!double.IsNaN(startTimeAndRate.Item2))
                    {
                        ContainerVariableModel.StartRate.DefaultValue = startTimeAndRate.Item2;
                    }
                }
            }

            var equation = data as EquationVariable;

            if (equation != null)
            {
                ContainerVariableModel.VariableName = selectable.DisplayName;
                ContainerVariableModel.IsTypeWell = false;
                ContainerVariableModel.IsEquation = true;
                ContainerVariableModel.Equation = equation.Equation;
            }

            var normalization = data as NormalizationVariable;

            if (normalization != null)
            {
                ContainerVariableModel.VariableName = selectable.DisplayName;
                ContainerVariableModel.IsTypeWell = false;
                ContainerVariableModel.IsEquation = true;
                ContainerVariableModel.Equation = normalization.Equation;
            }

            var variable = data as Variable;

            if (variable != null)
            {
                ContainerVariableModel.VariableName = selectable.DisplayName;
                ContainerVariableModel.IsTypeWell = false;
                ContainerVariableModel.IsEquation = false;
                ContainerVariableModel.Equation = string.Empty;

                Variable = variable;

                if (VariableHelper.IsValid(variable))
                {
                    // Passes the current FillType, so a sporadic variable keeps a user-chosen fill
                    // type while others are recalculated. ReportDecimals is not refreshed here,
                    // unlike in the constructors.
                    FillType = GetCalculationOption(variable, FillType);
                }
            }

            // Raised once after all branches, even when the model matched none of the types and
            // nothing changed.
            OnPropertyChanged("VariableName");
        }

        /// <summary>
        /// Updates the container variable with a new Container Variable
        /// </summary>
        /// <param name="containerVariableViewModel"></param>
        public void Update(ContainerVariableViewModel containerVariableViewModel)
        {
            // CopyFrom copies into the existing model. A false result skips both fill-type
            // resolution and the notification.
            if (!ContainerVariableModel.CopyFrom(containerVariableViewModel.ContainerVariableModel))
            {
                return;
            }

            // Only has an effect when the copied FillType is the "Initialize" placeholder.
            InitializeFillType();

            OnPropertyChanged("VariableName");
        }

        /// <summary>
        /// Clear the container variable
        /// </summary>
        public void Clear()
        {
            // "None" is the name that VariableHelper.IsNone and DisplayUnitsWithMultiplierName
            // treat as no variable.
            ContainerVariableModel.VariableName = "None";
            ContainerVariableModel.IsEquation = false;
            ContainerVariableModel.IsTypeWell = false;
            ContainerVariableModel.Equation = string.Empty;
            ContainerVariableModel.FillType = CollectionFillType.None.ToString();
            ContainerVariableModel.Multiplier.DefaultValue = "None";
            ContainerVariableModel.PhaseName = string.Empty;
            ContainerVariableModel.Condition = string.Empty;
            // Fresh compound properties discard any user start values and default flags.
            // ReportDecimals and FrequencyString are not reset by Clear.
            ContainerVariableModel.StartRate = new CompoundDoubleProperty();
            ContainerVariableModel.StartTime = new CompoundDateProperty();

            Variable = null;

            OnPropertyChanged("VariableName");
        }

        /// <summary>
        /// Intialize the container variable
        /// </summary>
        private void InitializeContainerVariableViewModel()
        {
            if (ContainerVariableModel == null)
            {
                return;
            }

            // Rebuilt on every initialization. StartTime and StartRate use the same constants that
            // their setters raise.
            DataPropertyNames = new List<string>()
            {
                "Multiplier",
                "Variable",
                "Frequency",
                "FillType",
                "ReportDecimals",
                StartTimePropertyName,
                StartRatePropertyName
            };

            // Runs before the facade check because InitializeFillType makes its own facade check.
            InitializeFillType();

            if (OfmServices.WorkspaceFacade == null)
            {
                return;
            }

            // Looked up again by the model's current name, so a name that resolves to a valid
            // workspace variable clears any equation or type-well flags the model carried.
            Variable variable = OfmServices.WorkspaceFacade.GetVariableFromName(VariableName);

            if (VariableHelper.IsValid(variable))
            {
                this.Model.Equation = null;
                this.Model.IsEquation = false;
                this.Model.IsTypeWell = false;

                if (VariableHelper.IsVariableTypeDate(variable))
                {
                    // A stored FillForwardAndBackward is reset to None for date-typed variables.
                    // This covers, for example, a sporadic date variable, for which
                    // GetCalculationOption returns the given fill type unchanged.
                    if (FillType == CollectionFillType.FillForwardAndBackward.ToString())
                    {
                        FillType = CollectionFillType.None.ToString();
                    }
                }
            }
            else if (!VariableHelper.IsNone(this.VariableName) && !string.IsNullOrWhiteSpace(this.VariableName))
            {
                if (this.VariableName.StartsWith("_Eq:"))
                {
                    // Replace removes every "_Eq:" occurrence, not just the leading one; for
                    // example, "_Eq:A+B" yields the equation "A+B".
                    this.Model.Equation = this.VariableName.Replace("_Eq:", "");
                    this.Model.IsEquation = true;
                }

                if (this.VariableName.StartsWith("_Tw:"))
                {
                    this.Model.IsTypeWell = true;

                    // Evaluates start values only when an identifier exists and both defaults are
                    // still at their unset markers (MinValue and NaN), so stored values are not
                    // overwritten.
                    if (ContainerVariableModel.TypeWellIdentifier != null &&
                        ContainerVariableModel.StartTime.DefaultDateValue == DateTime.MinValue &&
                        double.IsNaN(ContainerVariableModel.StartRate.DefaultValue))
                    {
                        var startTimeAndRate =
                            OfmServices.WorkspaceFacade.EvaluateTypeWellStartTimeAndRate(this.Model.TypeWellIdentifier);

                        ContainerVariableModel.StartTime.DefaultDateValue = !double.IsNaN(startTimeAndRate.Item1)
                            ? DateTime.FromOADate(startTimeAndRate.Item1)
                            : DateTime.MinValue;

                        if (!double.IsNaN(startTimeAndRate.Item2))
                        {
                            ContainerVariableModel.StartRate.DefaultValue = startTimeAndRate.Item2;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialize the Fill Type
        /// </summary>
        private void InitializeFillType()
        {
            // Only the "Initialize" placeholder triggers resolution; any other stored value, None
            // included, is kept.
            if (ContainerVariableModel.FillType != CollectionFillType.Initialize.ToString())
            {
                return;
            }

            if (OfmServices.WorkspaceFacade == null)
            {
                return;
            }

            Variable variable = OfmServices.WorkspaceFacade.GetVariableFromName(VariableName);

            // For example, a valid cumulative variable with FillType "Initialize" skips the
            // sporadic branch of GetCalculationOption (the placeholder is excluded there) and gets
            // FillForward. An unresolved name gets None.
            FillType = VariableHelper.IsValid(variable) ? GetCalculationOption(variable, FillType) : CollectionFillType.None.ToString();
        }

        public override string ToString()
        {
            // String conversion yields AnalysisDataCache's key for this instance, not the Key
            // property below.
            return AnalysisDataCache.Instance.GetVariableKey(this);
        }

        /// <summary>
        /// Joins seven parts with "|". For example, name "X", no units, fill "None", frequency "F"
        /// and no condition give "X||None|F||" followed by the string forms of StartTime and
        /// StartRate. Null parts append nothing, and reading FrequencyString may store a default
        /// frequency and raise "Frequency".
        /// </summary>
        public string Key
        {
            get
            {
                var key = new StringBuilder();
                
                key.Append(VariableName);
                key.Append("|");
                key.Append(DisplayUnitsWithMultiplierName);
                key.Append("|");
                key.Append(FillType);
                key.Append("|");
                key.Append(FrequencyString);
                key.Append("|");
                key.Append(Condition);
                key.Append("|");
                key.Append(StartTime);
                key.Append("|");
                key.Append(StartRate);

                return key.ToString();
            }
        }

        /// <summary>
        /// Returns the ofm container variable model of this view model.
        /// </summary>
        public OfmContainerVariable Model
        {
            get
            {
                return ContainerVariableModel;
            }
        }

        #endregion

        #region Utility Functions

        /// <summary>
        /// Rules, in order: a sporadic variable keeps any fill type other than None or Initialize;
        /// date-typed gets None; cumulative gets FillForward; Unspecified period gets
        /// FillForwardAndBackward; anything else gets None. For example, sporadic with
        /// "FillForward" returns "FillForward", but sporadic with "None" falls through the rules.
        /// The variable must be non-null; callers check before calling.
        /// </summary>
        public string GetCalculationOption(Variable variable, string fillType)
        {
            if (variable.DefaulTimePeriodLength == ResultTimePeriodLength.Sporadic)
            {
                if (fillType != CollectionFillType.None.ToString() && fillType != CollectionFillType.Initialize.ToString())
                {
                    return fillType;
                }
            }

            if (VariableHelper.IsVariableTypeDate(variable))
            {
                return CollectionFillType.None.ToString();
            }

            if (variable.IsCumulative)
            {
                return CollectionFillType.FillForward.ToString();
            }

            if (variable.DefaulTimePeriodLength == ResultTimePeriodLength.Unspecified)
            {
                return CollectionFillType.FillForwardAndBackward.ToString();
            }

            return CollectionFillType.None.ToString();
        }

        #endregion // Utility Function

        #region Variable

        /// <summary>
        /// A cached variable is reused unless it is null or unusable. For a plain variable it is
        /// also replaced when its name differs from the model's; equations and type wells skip the
        /// name check because their names are not workspace variable names. Without a facade the
        /// cached value, possibly null, is returned as is.
        /// </summary>
        private Variable Variable
        {
            get
            {
                if (_variable == null || !_variable.CanBeUsed || (_variable.Name != VariableName && this.IsEquation == false && this.IsTypeWell == false))
                {
                    if (OfmServices.WorkspaceFacade != null)
                    {
                        string oldName = _variable?.Name;

                        _variable = OfmServices.WorkspaceFacade.GetVariableFromName(this.VariableName);

                        // Notifications from the getter fire only when the lookup finds a variable
                        // whose name differs from the one cached before.
                        if (_variable != null && _variable.Name != oldName)
                        {
                            OnPropertyChanged("Variable");
                            OnPropertyChanged("VariableName");
                        }
                    }
                }

                return _variable;
            }

            set
            {
                // Assigning the same reference is a no-op. A value rejected by
                // VariableHelper.IsValid is ignored and leaves the cache as it was.
                if (_variable == value)
                {
                    return;
                }

                if (!VariableHelper.IsValid(value))
                {
                    return;
                }

                _variable = value;

                OnPropertyChanged("Variable");
                OnPropertyChanged("VariableName");
            }
        }

        /// <summary>
        /// Exposes the private Variable to callers outside this class, including its lazy
        /// re-resolution and notifications.
        /// </summary>
        public Variable VariableForAnaysisDataCacheOnly
        {
            get
            {
                return Variable;
            }
        }

        #endregion

        #region Data

        /// <summary>
        /// Read-only and null-safe. Renames happen through the model, followed by an explicit
        /// "VariableName" notification.
        /// </summary>
        public string VariableName
        {
            get
            {
                if (ContainerVariableModel == null)
                {
                    return string.Empty;
                }

                return ContainerVariableModel.VariableName;
            }
        }

        /// <summary>
        /// Lets code that changes the model's name directly notify bindings.
        /// </summary>
        public void TriggerVariableNamePropertyChange()
        {
            OnPropertyChanged("VariableName");
        }

        #endregion

        #region Series

        /// <summary>
        /// This and the four styling getters below share one pattern: fixed defaults for equations,
        /// type wells and unresolved variables, and otherwise the variable's curve settings.
        /// </summary>
        public LineType SeriesLineType
        {
            get
            {
                if (this.IsEquation || this.IsTypeWell)
                {
                    return LineType.Solid;
                }

                if (!VariableHelper.IsValid(this.Variable))
                {
                    return LineType.Solid;
                }

                return this.Variable.CurveLineType;
            }
        }

        public PointType SeriesPointType
        {
            get
            {
                if (this.IsEquation || this.IsTypeWell)
                {
                    return PointType.None;
                }

                if (!VariableHelper.IsValid(this.Variable))
                {
                    return PointType.None;
                }

                return this.Variable.CurvePointType;
            }
        }

        public int SeriesLineThickness 
        {
            get
            {
                if (this.IsEquation || this.IsTypeWell)
                {
                    return 1;
                }

                if (!VariableHelper.IsValid(this.Variable))
                {
                    return 1;
                }

                // The width is clamped to at least 1, so a CurveLineWidth of 0 draws with
                // thickness 1. Point size below is not clamped.
                return Math.Max(this.Variable.CurveLineWidth, 1);
            }
        }

        public int SeriesPointSize
        {
            get
            {
                if (this.IsEquation || this.IsTypeWell)
                {
                    return 1;
                }

                if (!VariableHelper.IsValid(this.Variable))
                {
                    return 1;
                }

                return this.Variable.CurvePointSize;
            }
        }

        public Color SeriesLineColor
        {
            get
            {
                if (this.IsEquation || this.IsTypeWell)
                {
                    return Colors.Black;
                }

                if (!VariableHelper.IsValid(this.Variable))
                {
                    return Colors.Black;
                }

                return this.Variable.CurveLineColor.ToColor();
            }
        }

        public string PhaseName
        {
            get
            {
                return ContainerVariableModel.PhaseName;
            }

            set
            {
                ContainerVariableModel.PhaseName = value;
                OnPropertyChanged("PhaseName");
            }
        }

        /// <summary>
        /// Holds CollectionFillType names as strings, and comparisons elsewhere use the enum's
        /// ToString.
        /// </summary>
        public string FillType
        {
            get
            {
                return ContainerVariableModel.FillType;
            }
            set
            {
                ContainerVariableModel.FillType = value;
                OnPropertyChanged("FillType");
            }
        }

        /// <summary>
        /// The requested fill type survives only for a sporadic variable; otherwise the rules
        /// replace it. For example, a non-sporadic cumulative variable given "None" ends up with
        /// FillForward. Nothing changes when no variable resolves.
        /// </summary>
        public void UpdateFillTypeFromString(string fillType)
        {
            if (this.Variable != null)
            {
                this.FillType = GetCalculationOption(this.Variable, fillType);
            }
        }

        public int ReportDecimals 
        {
            get
            {
                return ContainerVariableModel.ReportDecimals;
            }
            set
            {
                ContainerVariableModel.ReportDecimals = value;
                OnPropertyChanged("ReportDecimals");
            }
        }

        public string Condition 
        {
            get
            {
                return ContainerVariableModel.Condition;
            }
            set
            {
                ContainerVariableModel.Condition = value;
                OnPropertyChanged("Condition");
            }
        }

        /// <summary>
        /// Falls back to the default rate until a user value is set. The setter compares with
        /// MathUtility.IsNotEqual and raises both "CustomStartRate" and "StartRate".
        /// </summary>
        public double CustomStartRate
        {
            get
            {
                if (this.Model.StartRate.IsUserValueSet == false)
                {
                    return this.DefaultStartRate;
                }

                return this.Model.StartRate.UserValue;
            }

            set
            {
                if (MathUtility.IsNotEqual(this.Model.StartRate.UserValue, value))
                {
                    this.Model.StartRate.UserValue = value;
                    OnPropertyChanged("CustomStartRate");
                    OnPropertyChanged(ContainerVariableViewModel.StartRatePropertyName);
                }
            }
        }

        /// <summary>
        /// The effective rate is the default when the IsDefault flag is on or no user value exists.
        /// For example, with a user value 250 and IsDefault false it returns 250; turning IsDefault
        /// on returns the default instead.
        /// </summary>
        public double StartRate
        {
            get
            {
                if (this.Model.StartRate.IsDefault || this.Model.StartRate.IsUserValueSet == false)
                {
                    return this.DefaultStartRate;
                }

                return this.CustomStartRate;
            }
        }

        public double DefaultStartRate
        {
            get
            {
                return this.Model.StartRate.DefaultValue;
            }

            set
            {
                if (MathUtility.IsNotEqual(this.Model.StartRate.DefaultValue, value))
                {
                    this.Model.StartRate.DefaultValue = value;
                    OnPropertyChanged(ContainerVariableViewModel.StartRatePropertyName);
                }
            }
        }

        /// <summary>
        /// Toggling the flag can switch the effective StartRate, hence the StartRate notification.
        /// </summary>
        public bool IsStartRateDefault
        {
            get
            {
                return this.Model.StartRate.IsDefault;
            }

            set
            {
                this.Model.StartRate.IsDefault = value;
                OnPropertyChanged(ContainerVariableViewModel.StartRatePropertyName);
            }
        }

        /// <summary>
        /// Mirrors CustomStartRate for dates, using plain DateTime inequality for change detection.
        /// </summary>
        public DateTime CustomStartTime
        {
            get
            {
                if (this.Model.StartTime.IsUserValueSet == false)
                {
                    return this.DefaultStartTime;
                }

                return this.Model.StartTime.UserDateValue;
            }

            set
            {
                if (this.Model.StartTime.UserDateValue != value)
                {
                    this.Model.StartTime.UserDateValue = value;
                    OnPropertyChanged("CustomStartTime");
                    OnPropertyChanged(ContainerVariableViewModel.StartTimePropertyName);
                }
            }
        }

        /// <summary>
        /// Effective start time, chosen by the same rule as StartRate.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                if (this.Model.StartTime.IsDefault || this.Model.StartTime.IsUserValueSet == false)
                {
                    return this.DefaultStartTime;
                }

                return this.CustomStartTime;
            }
        }

        public DateTime DefaultStartTime
        {
            get
            {
                return this.Model.StartTime.DefaultDateValue;
            }

            set
            {
                if (this.Model.StartTime.DefaultDateValue != value)
                {
                    this.Model.StartTime.DefaultDateValue = value;
                    OnPropertyChanged(ContainerVariableViewModel.StartTimePropertyName);
                }
            }
        }

        public bool IsStartTimeDefault
        {
            get
            {
                return this.Model.StartTime.IsDefault;
            }

            set
            {
                this.Model.StartTime.IsDefault = value;
                OnPropertyChanged(ContainerVariableViewModel.StartTimePropertyName);
            }
        }

        /// <summary>
        /// A non-null test override wins. Otherwise an unresolved Variable yields false, because
        /// the lifted comparison of null with Sporadic is false.
        /// </summary>
        public bool IsSporadic
        {
            get 
            {
                return IsSporadicTestOverride == null
                    ? Variable?.DefaulTimePeriodLength == ResultTimePeriodLength.Sporadic
                    : (bool)IsSporadicTestOverride;
            }
        }

        /// <summary>
        /// When set, replaces the variable-derived sporadic check above.
        /// </summary>
        public bool? IsSporadicTestOverride { get; set; }

        public bool IsEquation
        {
            get
            {
				// Null-safe, so it reads false on an instance without a model.
				return (this.ContainerVariableModel != null && this.ContainerVariableModel.IsEquation);
            }
        }

        public string Equation
        {
            get
            {
                return ContainerVariableModel.Equation;
            }
        }

        public bool IsTypeWell
        {
            get
            {
				return (this.ContainerVariableModel != null && this.ContainerVariableModel.IsTypeWell);
			}
        }

		public TypeWellIdentifier TypeWellIdentifier
		{
			get
			{
				return ContainerVariableModel.TypeWellIdentifier;
			}
		}


        public bool IsVariableTypeDate
        {
            get
            {
                return VariableHelper.IsValid(this.Variable) && VariableHelper.IsVariableTypeDate(this.Variable);
            }
        }

        public bool IsDateVariable
        {
            get
            {
                return VariableHelper.IsValid(this.Variable) && VariableHelper.IsDateVariable(this.Variable);
            }
        }

        public bool IsNumeric
        {
            get
            {
                return VariableHelper.IsValid(this.Variable) && this.Variable.IsNumeric;
            }
        }

        public bool IsCached
        {
            get
            {
                // Reads true when no valid variable exists, so equations, type wells and
                // unresolved names count as cached.
                return !VariableHelper.IsValid(this.Variable) || this.Variable.IsCached;
            }
        }

        /// <summary>
        /// Plain flag, not read by this class.
        /// </summary>
        public bool DoNotCache { get; set; }

        public bool IsPattern
        {
            get
            {
                return VariableHelper.IsValid(this.Variable) && this.Variable.IsPattern;
            }
        }

        public bool IsForecast
        {
            get
            {
                return VariableHelper.IsValid(this.Variable) && this.Variable.IsForecast;
            }
        }

        public bool IsCumulative
        {
            get
            {
                return VariableHelper.IsValid(this.Variable) && this.Variable.IsCumulative;
            }
        }

        public string Units
        {
            get
            {
                return DisplayUnitsWithMultiplierName;
            }
        }

        public string DictionaryName
        {
            get
            {
                if (!VariableHelper.IsValid(this.Variable))
                {
                    return string.Empty;
                }

                return this.Variable.DictionaryName;
            }
        }

        /// <summary>
        /// Falls back to the model's name when no valid variable resolves.
        /// </summary>
        public string CurveName
        {
            get
            {
                if (!VariableHelper.IsValid(this.Variable))
                {
                    return this.VariableName;
                }

                return this.Variable.CurveName;
            }
        }

        public int GroupingOption
        {
            get
            {
                if (!VariableHelper.IsValid(this.Variable))
                {
                    return 0;
                }

                return this.Variable.GroupingOption;
            }
        }

        /// <summary>
        /// Uses the default multiplier unless a user value is set and IsDefault is off. Without a
        /// model this returns CustomMultiplier, which is then null.
        /// </summary>
        public Multiplier Multiplier
        {
            get
            {
                if (MultiplierProperty != null)
                {
                    if (MultiplierProperty.IsDefault || MultiplierProperty.IsUserValueSet == false)
                    {
                        return this.DefaultMultiplier;
                    }
                }

                return this.CustomMultiplier;
            }
        }

        public Multiplier DefaultMultiplier
        {
            get
            {
                if (!VariableHelper.IsValid(this.Variable))
                {
                    return null;
                }

                // The variable's own output multiplier, null when no valid variable resolves.
                return this.Variable.OutputMultiplier;
            }
        }

        public Multiplier CustomMultiplier
        {
            get
            {
                if (MultiplierProperty != null && MultiplierProperty.IsUserValueSet)
                {
                    // The stored user value is a key name, turned into a Multiplier by the facade;
                    // the result is null when the facade is absent.
                    return OfmServices.WorkspaceFacade?.GetMultiplierFromKeyName(MultiplierProperty.UserValue);
                }
                return null;
            }

            set
            {
                // A null value is ignored. The multiplier's name, not the object, is what the
                // model stores.
                if (value != null && MultiplierProperty.UserValue != value.Name)
                {
                    MultiplierProperty.UserValue = value.Name;

                    OnPropertyChanged("Multiplier");
                }
            }
        }

        public bool IsDefaultMultiplier
        {
            get
            {
                return MultiplierProperty.IsDefault;
            }

            set
            {
                MultiplierProperty.IsDefault = value;
                OnPropertyChanged("IsDefaultMultiplier");
                OnPropertyChanged("Multiplier");
            }
        }

        /// <summary>
        /// Lazily fills an empty frequency with the facade's default, writes it into the model and
        /// raises "Frequency". The facade is not null-checked here.
        /// </summary>
        public string FrequencyString
        {
            get
            {
                if (string.IsNullOrEmpty(ContainerVariableModel.FrequencyString))
                {
                    ContainerVariableModel.FrequencyString =
                        OfmServices.WorkspaceFacade.GetDefaultFrequency();
                    OnPropertyChanged("Frequency");
                }

                return ContainerVariableModel.FrequencyString;
            }

            set
            {
                ContainerVariableModel.FrequencyString = value;

                OnPropertyChanged("Frequency");
                OnPropertyChanged("FrequencyString");
            }
        }

        public ResultTimePeriodLength Frequency 
        {
            get 
            {
                // Reads the model field directly, so it does not apply the default-frequency
                // fill-in that FrequencyString performs.
                return OfmServices.WorkspaceFacade.ResultPeriodLength(ContainerVariableModel.FrequencyString);
            }
        }

        public bool HasVariable
        {
            get
            {
                // Equations and type wells count as having a variable even though no workspace
                // Variable backs them.
                if (this.IsEquation || this.IsTypeWell)
                {
                    return true;
                }

                return VariableHelper.IsValid(this.Variable);
            }
        }

        /// <summary>
        /// Null-safe getter; the setter assumes a model exists.
        /// </summary>
        private CompoundStringProperty MultiplierProperty
        {
            get
            {
                if (ContainerVariableModel == null)
                {
                    return null;
                }

                return ContainerVariableModel.Multiplier;
            }

            set
            {
                ContainerVariableModel.Multiplier = value;

                OnPropertyChanged("Multiplier");
            }
        }

        public string TransientIdentifier
        {
            get
            {
                // Name, units-with-multiplier and frequency, joined by single spaces; the possibly
                // null Variable is passed to the facade as is.
                return VariableName + " " + OfmServices.WorkspaceFacade.DisplayUnitsWithMultiplierName(this.Variable, Multiplier) + " " + FrequencyString;   
            }
        }

        #endregion

        #region Display

        public string DisplayName
        {
            get
            {
                // Equations, type wells and unresolved names show the model's name; otherwise the
                // variable's own display name is shown.
                if (IsEquation || IsTypeWell || Variable == null)
                {
                    return ContainerVariableModel.VariableName;
                }
                else
                {
                    return Variable.DisplayName;
                }
            }
        }

        public string LegendName(VariableNameType nameType)
        {
            // Only ReportHeaderCombined selects the display name; every other name type selects
            // the curve name.
            return nameType == VariableNameType.ReportHeaderCombined ? Variable.DisplayName : this.Variable.CurveName;
        }

        public ResultTimePeriodLength DefaulTimePeriodLength
        {
            get
            {
                if (IsEquation || IsTypeWell || Variable == null)
                {
                    // Daily is the fallback period for anything not backed by a resolved variable.
                    return ResultTimePeriodLength.Daily;
                }
                else
                {
                    return Variable.DefaulTimePeriodLength;
                }
            }
        }

        /// <summary>
        /// Checks in order: equation or type well, date-typed variable, "None" name, missing curve
        /// name (resolved by AxisViewModelTitleHelper), then curve name with units. For example,
        /// curve "Q" with units "u" gives "Q (u)".
        /// </summary>
        public string FullDisplayName
        {
			get
			{
				if (this.ContainerVariableModel != null)
				{
					if (this.IsEquation || this.IsTypeWell)
					{
						return this.ContainerVariableModel.VariableName;
					}
				}

				if (this.ContainerVariableModel != null && this.IsVariableTypeDate)
				{
					return this.ContainerVariableModel.VariableName;
				}

				if (VariableHelper.IsNone(this.VariableName))
				{
					return this.VariableName;
				}

				string displayName;

				if (string.IsNullOrWhiteSpace(Variable?.CurveName))
				{
					displayName = AxisViewModelTitleHelper.GetResolvedVariableNameWithMultiplierAndUnits(this, this.Multiplier, "");
				}
				else
				{
					displayName = string.IsNullOrWhiteSpace(this.DisplayUnitsWithMultiplierName) ? this.Variable.CurveName : this.Variable.CurveName + " (" + this.DisplayUnitsWithMultiplierName + ")";
				}

				return displayName;
			}
		}

		/// <summary>
		/// Built the same way as FullDisplayName, except that date variables get the default date
		/// name and the curve name is replaced by the report headers.
		/// </summary>
		public string ReportName
        {
            get
            {
                if (IsEquation || IsTypeWell)
                {
                    return ContainerVariableModel.VariableName;
                }
                else if (IsVariableTypeDate)
                {
                    return VariableHelper.GetDefaultDateDisplayName();
                }
                else if (VariableHelper.IsNone(VariableName))
                {
                    return VariableName;
                }
                else
                {
                    string displayName;
	                string header;

	                if (string.IsNullOrWhiteSpace(Variable?.ReportHeader1) && 
		                string.IsNullOrWhiteSpace(Variable?.ReportHeader2) &&
		                string.IsNullOrWhiteSpace(Variable?.ReportHeader3))
	                {
		                displayName = AxisViewModelTitleHelper.GetResolvedVariableNameWithMultiplierAndUnits(this, Multiplier, "");
		                return displayName;
	                }

					// Non-blank headers are joined by newlines. For example, headers "A", blank
					// and "C" with units "u" give "A\nC (u)".
					StringBuilder builder = new StringBuilder();

	                if (!string.IsNullOrWhiteSpace(Variable?.ReportHeader1))
	                {
		                builder.Append(Variable.ReportHeader1);
	                }

	                if (!string.IsNullOrWhiteSpace(Variable?.ReportHeader2))
	                {
		                if (builder.Length > 0)
		                {
			                builder.Append("\n");
		                }

		                builder.Append(Variable.ReportHeader2);
	                }

	                if (!string.IsNullOrWhiteSpace(Variable?.ReportHeader3))
	                {
		                if (builder.Length > 0)
		                {
			                builder.Append("\n");
		                }

		                builder.Append(Variable.ReportHeader3);
	                }

					header = builder.ToString();

					displayName = string.IsNullOrWhiteSpace(this.DisplayUnitsWithMultiplierName) ? header : header + " (" + this.DisplayUnitsWithMultiplierName + ")";

                    return displayName;
                }
            }
        }

        public string DisplayUnitsWithMultiplierName
        {
            get
            {
                // The literal "None" is compared here rather than through VariableHelper.IsNone.
                // The result is null for no variable, a "None" variable, or a missing facade.
                if (Variable?.Name != null && !Variable.Name.Equals("None"))
                {
                    return OfmServices.WorkspaceFacade?.DisplayUnitsWithMultiplierName(Variable, Multiplier);
                }

                return null;
            }
        }

        #endregion

        //
        // Miscellaneous
        //

        #region ViewModelVariableType

        public ViewModelVariableType ViewModelVariableType { get; set; }
		/// <summary>
		/// Plain flag, not read by this class.
		/// </summary>
		public bool IsLog { get; set; }

		#endregion // ViewModelVarianleType

		#region IDispose

		public override void Dispose()
		{
            // The model is released before the base dispose. Afterwards, members that guard
            // against a null model return their empty defaults.
            ContainerVariableModel = null;
            this.Variable = null;
            base.Dispose();
		}

		#endregion // IDispose
	}
}
