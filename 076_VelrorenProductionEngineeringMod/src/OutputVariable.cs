/*
 * Describes one selectable output variable: a code, a name, a resource key, a type and flags for
 * standard, user-defined, selected and read-only. It derives from BindableObject, so most setters
 * raise change notification. Its DataMember properties are the ones that get serialized. Equals
 * compares hash codes built from the key, name, code and type, and ResourceName looks up localized
 * text by the key.
 */
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Only members marked DataMember are serialized; IsSelected, IsReadOnly and the display,
    /// measurement and unit strings are left out.
    /// </summary>
    [DataContract]
    public class OutputVariable : BindableObject, IOutputVariable
    {
        private string _code;
        private string _name;
        private OutputVariableType _variableType;
        private bool _isStandard;
        private string _variableKey;
        private bool _isSelected;
        private bool _isReadOnly;
        private string[] _equipmentFilters;
        private bool _isUserDefined;
        private string _displayLongName;
        private string _displayShortName;
        private string _measurement;
        private string _unit;

        /// <summary>
        /// Sets the four values that equality depends on; the flags start false and the filters
        /// start null.
        /// </summary>
        public OutputVariable(string code, string name, string variableKey, OutputVariableType variableType)
        {
            _code = code;
            _name = name;
            _variableKey = variableKey;
            _variableType = variableType;
        }

        /// <summary>
        /// Leaves every field at its default: null strings and array, false flags, and the enum's
        /// default value.
        /// </summary>
        public OutputVariable()
        {
        }

        [DataMember]
        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                // Notifies only when the value actually changes, so assigning the same code again
                // raises no second event.
                if (_code != value)
                {
                    _code = value;
                    OnPropertyChanged(nameof(Code));
                }
            }
        }

        /// <summary>
        /// Virtual, as Name is, so a derived type can change how the key is read; ResourceName
        /// reads the field directly instead of this property.
        /// </summary>
        [DataMember]
        public virtual string VariableKey
        {
            get
            {
                return _variableKey;
            }
            set
            {
                if (_variableKey != value)
                {
                    _variableKey = value;
                    OnPropertyChanged(nameof(VariableKey));
                }
            }
        }

        [DataMember]
        public virtual string Name
        {
            get
            {
                return _name;
            }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        [DataMember]
        public OutputVariableType VariableType
        {
            get
            {
                return _variableType;
            }
            set
            {
                if (_variableType != value)
                {
                    _variableType = value;
                    OnPropertyChanged(nameof(VariableType));
                }
            }
        }

        [DataMember]
        public bool IsStandard
        {
            get
            {
                return _isStandard;
            }
            set
            {
                if (_isStandard != value)
                {
                    _isStandard = value;
                    OnPropertyChanged(nameof(IsStandard));
                }
            }
        }

        /// <summary>
        /// Not a DataMember, so the selection does not survive serialization.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }
            set
            {
                if (_isReadOnly != value)
                {
                    _isReadOnly = value;
                    OnPropertyChanged(nameof(IsReadOnly));
                }
            }
        }

        /// <summary>
        /// The change check compares array references, so editing elements of the current array in
        /// place raises no notification.
        /// </summary>
        [DataMember]
        public string[] EquipmentFilters
        {
            get
            {
                return _equipmentFilters;
            }
            set
            {
                if (_equipmentFilters != value)
                {
                    _equipmentFilters = value;
                    OnPropertyChanged(nameof(EquipmentFilters));
                }
            }
        }

        [DataMember]
        public bool IsUserDefined
        {
            get
            {
                return _isUserDefined;
            }
            set
            {
                if (_isUserDefined != value)
                {
                    _isUserDefined = value;
                    OnPropertyChanged(nameof(IsUserDefined));
                }
            }
        }

        /// <summary>
        /// These four display and unit strings are plain properties: setting them raises no change
        /// notification.
        /// </summary>
        public string DisplayLongName
        {
            get { return _displayLongName; }
            set { _displayLongName = value; }
        }
        public string DisplayShortName
        {
            get { return _displayShortName; }
            set { _displayShortName = value; }
        }
        public string Measurement
        {
            get { return _measurement; }
            set { _measurement = value; }
        }
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }

        /// <summary>
        /// Looks the key up in CoreResourceStrings. A null or blank key gives null without a
        /// lookup, and ResourceManager.GetString also returns null for a key it does not hold.
        /// </summary>
        public string ResourceName
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(_variableKey))
                {
                    return CoreResourceStrings.ResourceManager.GetString(_variableKey);
                }
                return null;
            }
        }
        /// <summary>
        /// Two variables are equal when the hash codes of their composed strings match; an object
        /// that is not an OutputVariable is never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var variable = obj as OutputVariable;
            if (variable == null)
                return false;

            return (GetHashCode() == variable.GetHashCode());
        }

        public override int GetHashCode()
        {
            // For key "Q", name "Flow" and code "F1" the string is "Q.Flow.F1." followed by the
            // type name; null parts become empty text, so a null name gives "Q..F1." and then the
            // type.
            return $"{VariableKey}.{Name}.{Code}.{this.VariableType}".GetHashCode();
        }
    }
}
