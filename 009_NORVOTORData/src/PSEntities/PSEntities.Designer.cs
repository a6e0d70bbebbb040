using System;
using System.ComponentModel;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace NORVOTOR.Data.PSEntities
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_Hierarchy")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_Hierarchy : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new PetroSIM_Hierarchy object.
        /// </summary>
        /// <param name="collectionID">Initial value of the CollectionID property.</param>
        /// <param name="ownerPosition">Initial value of the OwnerPosition property.</param>
        public static PetroSIM_Hierarchy CreatePetroSIM_Hierarchy(global::System.Int64 collectionID, global::System.Int32 ownerPosition)
        {
            PetroSIM_Hierarchy petroSIM_Hierarchy = new PetroSIM_Hierarchy();
            petroSIM_Hierarchy.CollectionID = collectionID;
            petroSIM_Hierarchy.OwnerPosition = ownerPosition;
            return petroSIM_Hierarchy;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int64? ParentCollectionID
        {
            get
            {
                return _ParentCollectionID;
            }
            set
            {
                OnParentCollectionIDChanging(value);
                ReportPropertyChanging("ParentCollectionID");
                _ParentCollectionID = StructuralObject.SetValidValue(value, "ParentCollectionID");
                ReportPropertyChanged("ParentCollectionID");
                OnParentCollectionIDChanged();
            }
        }
        private global::System.Int64? _ParentCollectionID;
        partial void OnParentCollectionIDChanging(global::System.Int64? value);
        partial void OnParentCollectionIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 CollectionID
        {
            get
            {
                return _CollectionID;
            }
            set
            {
                if (_CollectionID != value)
                {
                    OnCollectionIDChanging(value);
                    ReportPropertyChanging("CollectionID");
                    _CollectionID = StructuralObject.SetValidValue(value, "CollectionID");
                    ReportPropertyChanged("CollectionID");
                    OnCollectionIDChanged();
                }
            }
        }
        private global::System.Int64 _CollectionID;
        partial void OnCollectionIDChanging(global::System.Int64 value);
        partial void OnCollectionIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CollectionType
        {
            get
            {
                return _CollectionType;
            }
            set
            {
                OnCollectionTypeChanging(value);
                ReportPropertyChanging("CollectionType");
                _CollectionType = StructuralObject.SetValidValue(value, true, "CollectionType");
                ReportPropertyChanged("CollectionType");
                OnCollectionTypeChanged();
            }
        }
        private global::System.String _CollectionType;
        partial void OnCollectionTypeChanging(global::System.String value);
        partial void OnCollectionTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CaseType
        {
            get
            {
                return _CaseType;
            }
            set
            {
                OnCaseTypeChanging(value);
                ReportPropertyChanging("CaseType");
                _CaseType = StructuralObject.SetValidValue(value, true, "CaseType");
                ReportPropertyChanged("CaseType");
                OnCaseTypeChanged();
            }
        }
        private global::System.String _CaseType;
        partial void OnCaseTypeChanging(global::System.String value);
        partial void OnCaseTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CaseTimeStamp
        {
            get
            {
                return _CaseTimeStamp;
            }
            set
            {
                OnCaseTimeStampChanging(value);
                ReportPropertyChanging("CaseTimeStamp");
                _CaseTimeStamp = StructuralObject.SetValidValue(value, true, "CaseTimeStamp");
                ReportPropertyChanged("CaseTimeStamp");
                OnCaseTimeStampChanged();
            }
        }
        private global::System.String _CaseTimeStamp;
        partial void OnCaseTimeStampChanging(global::System.String value);
        partial void OnCaseTimeStampChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int32? TreeLevel
        {
            get
            {
                return _TreeLevel;
            }
            set
            {
                OnTreeLevelChanging(value);
                ReportPropertyChanging("TreeLevel");
                _TreeLevel = StructuralObject.SetValidValue(value, "TreeLevel");
                ReportPropertyChanged("TreeLevel");
                OnTreeLevelChanged();
            }
        }
        private global::System.Int32? _TreeLevel;
        partial void OnTreeLevelChanging(global::System.Int32? value);
        partial void OnTreeLevelChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int64? TimeSeriesRootID
        {
            get
            {
                return _TimeSeriesRootID;
            }
            set
            {
                OnTimeSeriesRootIDChanging(value);
                ReportPropertyChanging("TimeSeriesRootID");
                _TimeSeriesRootID = StructuralObject.SetValidValue(value, "TimeSeriesRootID");
                ReportPropertyChanged("TimeSeriesRootID");
                OnTimeSeriesRootIDChanged();
            }
        }
        private global::System.Int64? _TimeSeriesRootID;
        partial void OnTimeSeriesRootIDChanging(global::System.Int64? value);
        partial void OnTimeSeriesRootIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int64? OwnerCollectionID
        {
            get
            {
                return _OwnerCollectionID;
            }
            set
            {
                OnOwnerCollectionIDChanging(value);
                ReportPropertyChanging("OwnerCollectionID");
                _OwnerCollectionID = StructuralObject.SetValidValue(value, "OwnerCollectionID");
                ReportPropertyChanged("OwnerCollectionID");
                OnOwnerCollectionIDChanged();
            }
        }
        private global::System.Int64? _OwnerCollectionID;
        partial void OnOwnerCollectionIDChanging(global::System.Int64? value);
        partial void OnOwnerCollectionIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OwnerName
        {
            get
            {
                return _OwnerName;
            }
            set
            {
                OnOwnerNameChanging(value);
                ReportPropertyChanging("OwnerName");
                _OwnerName = StructuralObject.SetValidValue(value, true, "OwnerName");
                ReportPropertyChanged("OwnerName");
                OnOwnerNameChanged();
            }
        }
        private global::System.String _OwnerName;
        partial void OnOwnerNameChanging(global::System.String value);
        partial void OnOwnerNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String OwnerType
        {
            get
            {
                return _OwnerType;
            }
            set
            {
                OnOwnerTypeChanging(value);
                ReportPropertyChanging("OwnerType");
                _OwnerType = StructuralObject.SetValidValue(value, true, "OwnerType");
                ReportPropertyChanged("OwnerType");
                OnOwnerTypeChanged();
            }
        }
        private global::System.String _OwnerType;
        partial void OnOwnerTypeChanging(global::System.String value);
        partial void OnOwnerTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 OwnerPosition
        {
            get
            {
                return _OwnerPosition;
            }
            set
            {
                OnOwnerPositionChanging(value);
                ReportPropertyChanging("OwnerPosition");
                _OwnerPosition = StructuralObject.SetValidValue(value, "OwnerPosition");
                ReportPropertyChanged("OwnerPosition");
                OnOwnerPositionChanged();
            }
        }
        private global::System.Int32 _OwnerPosition;
        partial void OnOwnerPositionChanging(global::System.Int32 value);
        partial void OnOwnerPositionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Path
        {
            get
            {
                return _Path;
            }
            set
            {
                OnPathChanging(value);
                ReportPropertyChanging("Path");
                _Path = StructuralObject.SetValidValue(value, true, "Path");
                ReportPropertyChanged("Path");
                OnPathChanged();
            }
        }
        private global::System.String _Path;
        partial void OnPathChanging(global::System.String value);
        partial void OnPathChanged();

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_ObjectData")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_ObjectData : EntityObject
    {
        #region Factory Method

        /// <summary>
        /// Create a new PetroSIM_ObjectData object.
        /// </summary>
        /// <param name="objectID">Initial value of the ObjectID property.</param>
        /// <param name="attribute">Initial value of the Attribute property.</param>
        public static PetroSIM_ObjectData CreatePetroSIM_ObjectData(global::System.Int64 objectID, global::System.String attribute)
        {
            PetroSIM_ObjectData petroSIM_ObjectData = new PetroSIM_ObjectData();
            petroSIM_ObjectData.ObjectID = objectID;
            petroSIM_ObjectData.Attribute = attribute;
            return petroSIM_ObjectData;
        }

        #endregion

        #region Primitive Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int64? CollectionID
        {
            get
            {
                return _CollectionID;
            }
            set
            {
                OnCollectionIDChanging(value);
                ReportPropertyChanging("CollectionID");
                _CollectionID = StructuralObject.SetValidValue(value, "CollectionID");
                ReportPropertyChanged("CollectionID");
                OnCollectionIDChanged();
            }
        }
        private global::System.Int64? _CollectionID;
        partial void OnCollectionIDChanging(global::System.Int64? value);
        partial void OnCollectionIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 ObjectID
        {
            get
            {
                return _ObjectID;
            }
            set
            {
                if (_ObjectID != value)
                {
                    OnObjectIDChanging(value);
                    ReportPropertyChanging("ObjectID");
                    _ObjectID = StructuralObject.SetValidValue(value, "ObjectID");
                    ReportPropertyChanged("ObjectID");
                    OnObjectIDChanged();
                }
            }
        }
        private global::System.Int64 _ObjectID;
        partial void OnObjectIDChanging(global::System.Int64 value);
        partial void OnObjectIDChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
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

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AttributeType
        {
            get
            {
                return _AttributeType;
            }
            set
            {
                OnAttributeTypeChanging(value);
                ReportPropertyChanging("AttributeType");
                _AttributeType = StructuralObject.SetValidValue(value, true, "AttributeType");
                ReportPropertyChanged("AttributeType");
                OnAttributeTypeChanged();
            }
        }
        private global::System.String _AttributeType;
        partial void OnAttributeTypeChanging(global::System.String value);
        partial void OnAttributeTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Double? AttributeValue
        {
            get
            {
                return _AttributeValue;
            }
            set
            {
                OnAttributeValueChanging(value);
                ReportPropertyChanging("AttributeValue");
                _AttributeValue = StructuralObject.SetValidValue(value, "AttributeValue");
                ReportPropertyChanged("AttributeValue");
                OnAttributeValueChanged();
            }
        }
        private global::System.Double? _AttributeValue;
        partial void OnAttributeValueChanging(global::System.Double? value);
        partial void OnAttributeValueChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AttributeTextValue
        {
            get
            {
                return _AttributeTextValue;
            }
            set
            {
                OnAttributeTextValueChanging(value);
                ReportPropertyChanging("AttributeTextValue");
                _AttributeTextValue = StructuralObject.SetValidValue(value, true, "AttributeTextValue");
                ReportPropertyChanged("AttributeTextValue");
                OnAttributeTextValueChanged();
            }
        }
        private global::System.String _AttributeTextValue;
        partial void OnAttributeTextValueChanging(global::System.String value);
        partial void OnAttributeTextValueChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AttributeUOM
        {
            get
            {
                return _AttributeUOM;
            }
            set
            {
                OnAttributeUOMChanging(value);
                ReportPropertyChanging("AttributeUOM");
                _AttributeUOM = StructuralObject.SetValidValue(value, true, "AttributeUOM");
                ReportPropertyChanged("AttributeUOM");
                OnAttributeUOMChanged();
            }
        }
        private global::System.String _AttributeUOM;
        partial void OnAttributeUOMChanging(global::System.String value);
        partial void OnAttributeUOMChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AttributeStatus
        {
            get
            {
                return _AttributeStatus;
            }
            set
            {
                OnAttributeStatusChanging(value);
                ReportPropertyChanging("AttributeStatus");
                _AttributeStatus = StructuralObject.SetValidValue(value, true, "AttributeStatus");
                ReportPropertyChanged("AttributeStatus");
                OnAttributeStatusChanged();
            }
        }
        private global::System.String _AttributeStatus;
        partial void OnAttributeStatusChanging(global::System.String value);
        partial void OnAttributeStatusChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AttachmentName
        {
            get
            {
                return _AttachmentName;
            }
            set
            {
                OnAttachmentNameChanging(value);
                ReportPropertyChanging("AttachmentName");
                _AttachmentName = StructuralObject.SetValidValue(value, true, "AttachmentName");
                ReportPropertyChanged("AttachmentName");
                OnAttachmentNameChanged();
            }
        }
        private global::System.String _AttachmentName;
        partial void OnAttachmentNameChanging(global::System.String value);
        partial void OnAttachmentNameChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String AttachmentType
        {
            get
            {
                return _AttachmentType;
            }
            set
            {
                OnAttachmentTypeChanging(value);
                ReportPropertyChanging("AttachmentType");
                _AttachmentType = StructuralObject.SetValidValue(value, true, "AttachmentType");
                ReportPropertyChanged("AttachmentType");
                OnAttachmentTypeChanged();
            }
        }
        private global::System.String _AttachmentType;
        partial void OnAttachmentTypeChanging(global::System.String value);
        partial void OnAttachmentTypeChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Int64? OwnerObject
        {
            get
            {
                return _OwnerObject;
            }
            set
            {
                OnOwnerObjectChanging(value);
                ReportPropertyChanging("OwnerObject");
                _OwnerObject = StructuralObject.SetValidValue(value, "OwnerObject");
                ReportPropertyChanged("OwnerObject");
                OnOwnerObjectChanged();
            }
        }
        private global::System.Int64? _OwnerObject;
        partial void OnOwnerObjectChanging(global::System.Int64? value);
        partial void OnOwnerObjectChanged();

        #endregion

        #region Navigation Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__0AD2A005", "PetroSIM_Collections")]
        public PetroSIM_Collections PetroSIM_Collections
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__0AD2A005", "PetroSIM_Collections").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__0AD2A005", "PetroSIM_Collections").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PetroSIM_Collections> PetroSIM_CollectionsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__0AD2A005", "PetroSIM_Collections");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__0AD2A005", "PetroSIM_Collections", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Objec__0BC6C43E", "PetroSIM_Objects")]
        public PetroSIM_Objects PetroSIM_Objects
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Objec__0BC6C43E", "PetroSIM_Objects").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Objec__0BC6C43E", "PetroSIM_Objects").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PetroSIM_Objects> PetroSIM_ObjectsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Objec__0BC6C43E", "PetroSIM_Objects");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Objec__0BC6C43E", "PetroSIM_Objects", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Owner__0CBAE877", "PetroSIM_Objects")]
        public PetroSIM_Objects PetroSIM_Objects1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Owner__0CBAE877", "PetroSIM_Objects").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Owner__0CBAE877", "PetroSIM_Objects").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PetroSIM_Objects> PetroSIM_Objects1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Owner__0CBAE877", "PetroSIM_Objects");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Owner__0CBAE877", "PetroSIM_Objects", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
