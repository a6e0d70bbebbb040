using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Data;
using Velroren.Production.Ofm.UI.Controls;
using Velroren.Production.Types;

namespace Velroren.Production.Ofm.UI
{
    /// <summary>
    /// A workspace variable as the variables grid edits it. A change made by the user (not while
    /// IsBeingPopulated) marks it dirty and is reported through the owning collection's
    /// PropertyValueChanged, which copies it to the other selected rows.
    /// </summary>
    public class CalculatedVariable : INotifyPropertyChanged, IDataErrorInfo
    {
        private static Dictionary<eGridHeadersEnum, GroupDescription> _groupDescriptions;
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private string _equationError;

        public CalculatedVariable(CalculatedVariableCollection parent, string name, string user, string className, string equation, bool isLocal)
        {
            IsBeingPopulated = true;
            Parent = parent;
            Name = name;
            DisplayName = name;
            User = user;
            Class = className;
            Equation = equation;
            IsLocal = isLocal;
            IsEnabled = true;
            IsBeingPopulated = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Name of the column the grid is grouped by.
        /// </summary>
        public static string CurrentGroupName { get; set; }

        /// <summary>
        /// The grouping of each groupable column, by the property it shows.
        /// </summary>
        public static Dictionary<eGridHeadersEnum, GroupDescription> VariableGroupDescription
        {
            get
            {
                return _groupDescriptions ?? (_groupDescriptions = new Dictionary<eGridHeadersEnum, GroupDescription>
                {
                    { eGridHeadersEnum.DefineClass, new PropertyGroupDescription("Class") },
                    { eGridHeadersEnum.DefineUser, new PropertyGroupDescription("User") },
                    { eGridHeadersEnum.DefineIsShared, new PropertyGroupDescription("IsShared") },
                    { eGridHeadersEnum.DictionaryName, new PropertyGroupDescription("Parameter.DisplayName") },
                    { eGridHeadersEnum.DictionaryAggregation, new PropertyGroupDescription("Aggregation.DisplayName") },
                    { eGridHeadersEnum.DictionaryFrequency, new PropertyGroupDescription("Frequency.DisplayName") },
                    { eGridHeadersEnum.DictionaryProperty, new PropertyGroupDescription("Property.DisplayName") },
                    { eGridHeadersEnum.DictionaryCondition, new PropertyGroupDescription("Condition.DisplayName") },
                    { eGridHeadersEnum.DictionaryProduct, new PropertyGroupDescription("Product.DisplayName") },
                    { eGridHeadersEnum.DictionaryMeasure, new PropertyGroupDescription("Meassurement.DisplayName") },
                });
            }
        }

        public CalculatedVariableCollection Parent { get; set; }

        public DataGridRow GridRow { get; set; }

        public ActiveFilterType ActiveFilter { get; } = new ActiveFilterType();

        public bool IsBeingPopulated { get; set; }

        public bool IsDirty { get; set; }

        public bool IsNewVariable { get; set; }

        public bool IsEnabled { get { return Get<bool>(); } set { Set(value); } }

        public bool IsLocal { get { return Get<bool>(); } set { Set(value); } }

        public bool IsShared { get { return !IsLocal; } }

        public bool IsInputVariable { get { return Get<bool>(); } set { Set(value); } }

        public bool IsCalculated { get { return !IsInputVariable; } }

        // Define
        public string Name { get { return Get<string>(); } set { Set(value); } }
        public string DisplayName { get { return Get<string>(); } set { Set(value); } }
        public string User { get { return Get<string>(); } set { Set(value); } }
        public string Class { get { return Get<string>(); } set { Set(value); } }
        public string Equation { get { return Get<string>(); } set { Set(value); } }
        public bool ShowInVariableList { get { return Get<bool>(); } set { Set(value); } }
        public TableTypeEnum TableType { get { return Get<TableTypeEnum>(); } set { Set(value); } }

        // Units
        public UnitAndMultiplier Unit { get { return Get<UnitAndMultiplier>(); } set { Set(value); } }
        public DisplayUnitEnum DisplayUnit { get { return Get<DisplayUnitEnum>(); } set { Set(value); } }
        public bool OverRideDisplayUnit { get { return Get<bool>(); } set { Set(value); } }
        public string InputUnit { get { return Get<string>(); } set { Set(value); } }

        // Report
        public string ReportWidth { get { return Get<string>(); } set { Set(value); } }
        public OfmIntegerType Decimal { get { return Get<OfmIntegerType>(); } set { Set(value); } }
        public JustificationEnum Justification { get { return Get<JustificationEnum>(); } set { Set(value); } }
        public CaseEnum Case { get { return Get<CaseEnum>(); } set { Set(value); } }
        public string Header1 { get { return Get<string>(); } set { Set(value); } }
        public string Header2 { get { return Get<string>(); } set { Set(value); } }
        public string Header3 { get { return Get<string>(); } set { Set(value); } }

        // Plot
        public string CurveName { get { return Get<string>(); } set { Set(value); } }
        public OfmColorClass LineColor { get { return Get<OfmColorClass>(); } set { Set(value); } }
        public LineStyle LineStyle { get { return Get<LineStyle>(); } set { Set(value); } }
        public PointType PointType { get { return Get<PointType>(); } set { Set(value); } }
        public OfmIntegerType LineWidth { get { return Get<OfmIntegerType>(); } set { Set(value); } }
        public OfmIntegerType PointSize { get { return Get<OfmIntegerType>(); } set { Set(value); } }
        public FillInterior FillInterior { get { return Get<FillInterior>(); } set { Set(value); } }
        public FillStyle FillStyle { get { return Get<FillStyle>(); } set { Set(value); } }

        // Math
        public bool CarryForward { get { return Get<bool>(); } set { Set(value); } }
        public int CarryForwardTimes { get { return Get<int>(); } set { Set(value); } }
        public UnitAndMultiplier InputMultiplier { get { return Get<UnitAndMultiplier>(); } set { Set(value); } }
        public UnitAndMultiplier Multiplier { get { return Get<UnitAndMultiplier>(); } set { Set(value); } }
        public OfmIntegerType Sum { get { return Get<OfmIntegerType>(); } set { Set(value); } }
        public bool MultiplyByFactor { get { return Get<bool>(); } set { Set(value); } }
        public bool UseAttributes { get { return Get<bool>(); } set { Set(value); } }
        public string MinAttribute { get { return Get<string>(); } set { Set(value); } }
        public string MaxAttribute { get { return Get<string>(); } set { Set(value); } }
        public string DefaultAttribute { get { return Get<string>(); } set { Set(value); } }

        // Dictionary
        public IParameter Parameter { get { return Get<IParameter>(); } set { Set(value); } }
        public IFacet Aggregation { get { return Get<IFacet>(); } set { Set(value); } }
        public IFacet Frequency { get { return Get<IFacet>(); } set { Set(value); } }
        public IFacet Property { get { return Get<IFacet>(); } set { Set(value); } }
        public IFacet Condition { get { return Get<IFacet>(); } set { Set(value); } }
        public IFacet Product { get { return Get<IFacet>(); } set { Set(value); } }
        public IFacet Meassurement { get { return Get<IFacet>(); } set { Set(value); } }

        /// <summary>
        /// Asks the host whether the equation of a calculated variable is valid; the grid shows the
        /// answer as the Equation cell's error.
        /// </summary>
        public void CheckError()
        {
            IVariableInteractions interactions = Parent == null ? null : Parent.VariableInteractions;
            _equationError = IsCalculated && interactions != null && !interactions.IsEquationValid(Name, Equation)
                ? "The equation is not valid." : null;
            OnPropertyChanged("Equation");
        }

        string IDataErrorInfo.Error
        {
            get { return _equationError; }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get { return columnName == "Equation" ? _equationError : null; }
        }

        private T Get<T>([CallerMemberName] string name = null)
        {
            object value;
            return _values.TryGetValue(name, out value) ? (T)value : default(T);
        }

        private void Set<T>(T value, [CallerMemberName] string name = null)
        {
            if (Equals(Get<T>(name), value))
                return;
            _values[name] = value;
            OnPropertyChanged(name);
            if (!IsBeingPopulated)
            {
                IsDirty = true;
                if (Parent != null)
                    Parent.OnPropertyValueChanged(this, name);
            }
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
