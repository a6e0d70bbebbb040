using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace NORVOTOR.Data.PSEntities
{
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_ViewData")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class PetroSIM_ViewData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new PetroSIM_ViewData object.
        /// </summary>
        /// <param name="viewID">Initial value of the ViewID property.</param>
        /// <param name="rowNumber">Initial value of the RowNumber property.</param>
        public static PetroSIM_ViewData CreatePetroSIM_ViewData(global::System.Int64 viewID, global::System.Int64 rowNumber)
        {
            PetroSIM_ViewData petroSIM_ViewData = new PetroSIM_ViewData();
            petroSIM_ViewData.ViewID = viewID;
            petroSIM_ViewData.RowNumber = rowNumber;
            return petroSIM_ViewData;
        }

    #region Primitive Properties
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 ViewID
        {
            get
            {
                return _ViewID;
            }
            set
            {
                if (_ViewID != value)
                {
                    OnViewIDChanging(value);
                    ReportPropertyChanging("ViewID");
                    _ViewID = StructuralObject.SetValidValue(value, "ViewID");
                    ReportPropertyChanged("ViewID");
                    OnViewIDChanged();
                }
            }
        }
        private global::System.Int64 _ViewID;
        partial void OnViewIDChanging(global::System.Int64 value);
        partial void OnViewIDChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int64 RowNumber
        {
            get
            {
                return _RowNumber;
            }
            set
            {
                if (_RowNumber != value)
                {
                    OnRowNumberChanging(value);
                    ReportPropertyChanging("RowNumber");
                    _RowNumber = StructuralObject.SetValidValue(value, "RowNumber");
                    ReportPropertyChanged("RowNumber");
                    OnRowNumberChanged();
                }
            }
        }
        private global::System.Int64 _RowNumber;
        partial void OnRowNumberChanging(global::System.Int64 value);
        partial void OnRowNumberChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ObjectName
        {
            get
            {
                return _ObjectName;
            }
            set
            {
                OnObjectNameChanging(value);
                ReportPropertyChanging("ObjectName");
                _ObjectName = StructuralObject.SetValidValue(value, true, "ObjectName");
                ReportPropertyChanged("ObjectName");
                OnObjectNameChanged();
            }
        }
        private global::System.String _ObjectName;
        partial void OnObjectNameChanging(global::System.String value);
        partial void OnObjectNameChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ObjectType
        {
            get
            {
                return _ObjectType;
            }
            set
            {
                OnObjectTypeChanging(value);
                ReportPropertyChanging("ObjectType");
                _ObjectType = StructuralObject.SetValidValue(value, true, "ObjectType");
                ReportPropertyChanged("ObjectType");
                OnObjectTypeChanged();
            }
        }
        private global::System.String _ObjectType;
        partial void OnObjectTypeChanging(global::System.String value);
        partial void OnObjectTypeChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SubName
        {
            get
            {
                return _SubName;
            }
            set
            {
                OnSubNameChanging(value);
                ReportPropertyChanging("SubName");
                _SubName = StructuralObject.SetValidValue(value, true, "SubName");
                ReportPropertyChanged("SubName");
                OnSubNameChanged();
            }
        }
        private global::System.String _SubName;
        partial void OnSubNameChanging(global::System.String value);
        partial void OnSubNameChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String SubType
        {
            get
            {
                return _SubType;
            }
            set
            {
                OnSubTypeChanging(value);
                ReportPropertyChanging("SubType");
                _SubType = StructuralObject.SetValidValue(value, true, "SubType");
                ReportPropertyChanged("SubType");
                OnSubTypeChanged();
            }
        }
        private global::System.String _SubType;
        partial void OnSubTypeChanging(global::System.String value);
        partial void OnSubTypeChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Attribute
        {
            get
            {
                return _Attribute;
            }
            set
            {
                OnAttributeChanging(value);
                ReportPropertyChanging("Attribute");
                _Attribute = StructuralObject.SetValidValue(value, true, "Attribute");
                ReportPropertyChanged("Attribute");
                OnAttributeChanged();
            }
        }
        private global::System.String _Attribute;
        partial void OnAttributeChanging(global::System.String value);
        partial void OnAttributeChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                OnDisplayNameChanging(value);
                ReportPropertyChanging("DisplayName");
                _DisplayName = StructuralObject.SetValidValue(value, true, "DisplayName");
                ReportPropertyChanged("DisplayName");
                OnDisplayNameChanged();
            }
        }
        private global::System.String _DisplayName;
        partial void OnDisplayNameChanging(global::System.String value);
        partial void OnDisplayNameChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> PlotTypeKey
        {
            get
            {
                return _PlotTypeKey;
            }
            set
            {
                OnPlotTypeKeyChanging(value);
                ReportPropertyChanging("PlotTypeKey");
                _PlotTypeKey = StructuralObject.SetValidValue(value, "PlotTypeKey");
                ReportPropertyChanged("PlotTypeKey");
                OnPlotTypeKeyChanged();
            }
        }
        private Nullable<global::System.Int32> _PlotTypeKey;
        partial void OnPlotTypeKeyChanging(Nullable<global::System.Int32> value);
        partial void OnPlotTypeKeyChanged();

    #endregion

    #region Navigation Properties
    
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___ViewI__24927208", "PetroSIM_Views")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::NORVOTOR.Data.PSEntities.PetroSIM_Views PetroSIM_Views
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views>("NORVOTOR.Data.FK__PetroSIM___ViewI__24927208", "PetroSIM_Views").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views>("NORVOTOR.Data.FK__PetroSIM___ViewI__24927208", "PetroSIM_Views").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views> PetroSIM_ViewsReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views>("NORVOTOR.Data.FK__PetroSIM___ViewI__24927208", "PetroSIM_Views");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views>("NORVOTOR.Data.FK__PetroSIM___ViewI__24927208", "PetroSIM_Views", value);
                }
            }
        }

    #endregion
    }
}
