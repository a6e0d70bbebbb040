using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace NORVOTOR.Data.PSEntities
{
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_VariableTypes")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class PetroSIM_VariableTypes : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new PetroSIM_VariableTypes object.
        /// </summary>
        /// <param name="variableType">Initial value of the VariableType property.</param>
        public static PetroSIM_VariableTypes CreatePetroSIM_VariableTypes(global::System.String variableType)
        {
            PetroSIM_VariableTypes petroSIM_VariableTypes = new PetroSIM_VariableTypes();
            petroSIM_VariableTypes.VariableType = variableType;
            return petroSIM_VariableTypes;
        }

    #region Primitive Properties
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String VariableType
        {
            get
            {
                return _VariableType;
            }
            set
            {
                if (_VariableType != value)
                {
                    OnVariableTypeChanging(value);
                    ReportPropertyChanging("VariableType");
                    _VariableType = StructuralObject.SetValidValue(value, false, "VariableType");
                    ReportPropertyChanged("VariableType");
                    OnVariableTypeChanged();
                }
            }
        }
        private global::System.String _VariableType;
        partial void OnVariableTypeChanging(global::System.String value);
        partial void OnVariableTypeChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> MinValue
        {
            get
            {
                return _MinValue;
            }
            set
            {
                OnMinValueChanging(value);
                ReportPropertyChanging("MinValue");
                _MinValue = StructuralObject.SetValidValue(value, "MinValue");
                ReportPropertyChanged("MinValue");
                OnMinValueChanged();
            }
        }
        private Nullable<global::System.Double> _MinValue;
        partial void OnMinValueChanging(Nullable<global::System.Double> value);
        partial void OnMinValueChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> MaxValue
        {
            get
            {
                return _MaxValue;
            }
            set
            {
                OnMaxValueChanging(value);
                ReportPropertyChanging("MaxValue");
                _MaxValue = StructuralObject.SetValidValue(value, "MaxValue");
                ReportPropertyChanged("MaxValue");
                OnMaxValueChanged();
            }
        }
        private Nullable<global::System.Double> _MaxValue;
        partial void OnMaxValueChanging(Nullable<global::System.Double> value);
        partial void OnMaxValueChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Format
        {
            get
            {
                return _Format;
            }
            set
            {
                OnFormatChanging(value);
                ReportPropertyChanging("Format");
                _Format = StructuralObject.SetValidValue(value, true, "Format");
                ReportPropertyChanged("Format");
                OnFormatChanged();
            }
        }
        private global::System.String _Format;
        partial void OnFormatChanging(global::System.String value);
        partial void OnFormatChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
    #endregion
    
    }
}
