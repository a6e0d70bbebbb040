using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace NORVOTOR.Data.PSEntities
{
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_ViewAttribute")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class PetroSIM_ViewAttribute : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        /// <summary>
        /// Create a new PetroSIM_ViewAttribute object.
        /// </summary>
        /// <param name="viewID">Initial value of the ViewID property.</param>
        /// <param name="attribute">Initial value of the Attribute property.</param>
        public static PetroSIM_ViewAttribute CreatePetroSIM_ViewAttribute(global::System.Int64 viewID, global::System.String attribute)
        {
            PetroSIM_ViewAttribute petroSIM_ViewAttribute = new PetroSIM_ViewAttribute();
            petroSIM_ViewAttribute.ViewID = viewID;
            petroSIM_ViewAttribute.Attribute = attribute;
            return petroSIM_ViewAttribute;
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
        public global::System.String Attribute
        {
            get
            {
                return _Attribute;
            }
            set
            {
                if (_Attribute != value)
                {
                    OnAttributeChanging(value);
                    ReportPropertyChanging("Attribute");
                    _Attribute = StructuralObject.SetValidValue(value, false, "Attribute");
                    ReportPropertyChanged("Attribute");
                    OnAttributeChanged();
                }
            }
        }
        private global::System.String _Attribute;
        partial void OnAttributeChanging(global::System.String value);
        partial void OnAttributeChanged();
    
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String AttributeValue
        {
            get
            {
                return _AttributeValue;
            }
            set
            {
                OnAttributeValueChanging(value);
                ReportPropertyChanging("AttributeValue");
                _AttributeValue = StructuralObject.SetValidValue(value, true, "AttributeValue");
                ReportPropertyChanged("AttributeValue");
                OnAttributeValueChanged();
            }
        }
        private global::System.String _AttributeValue;
        partial void OnAttributeValueChanging(global::System.String value);
        partial void OnAttributeValueChanged();

    #endregion

    #region Navigation Properties
    
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___ViewI__31EC6D26", "PetroSIM_Views")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::NORVOTOR.Data.PSEntities.PetroSIM_Views PetroSIM_Views
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views>("NORVOTOR.Data.FK__PetroSIM___ViewI__31EC6D26", "PetroSIM_Views").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views>("NORVOTOR.Data.FK__PetroSIM___ViewI__31EC6D26", "PetroSIM_Views").Value = value;
            }
        }
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views> PetroSIM_ViewsReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views>("NORVOTOR.Data.FK__PetroSIM___ViewI__31EC6D26", "PetroSIM_Views");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Views>("NORVOTOR.Data.FK__PetroSIM___ViewI__31EC6D26", "PetroSIM_Views", value);
                }
            }
        }

    #endregion
    }
}
