namespace NORVOTOR.Data.PSEntities
{
    using global::System;
    using System.Data.Entity;
    using System.Data.Entity.Core.EntityClient;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Spatial;
    using global::System.ComponentModel;
    using global::System.Runtime.Serialization;
    using global::System.Xml.Serialization;

    [EdmEntityTypeAttribute(NamespaceName = "NORVOTOR.Data", Name = "PetroSIM_DataSets")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class PetroSIM_DataSets : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_DataSets object.
        /// </summary>
        /// <param name="dataSetID">Initial value of the DataSetID property.</param>
        public static PetroSIM_DataSets CreatePetroSIM_DataSets(global::System.Int64 dataSetID)
        {
            PetroSIM_DataSets petroSIM_DataSets = new PetroSIM_DataSets();
            petroSIM_DataSets.DataSetID = dataSetID;
            return petroSIM_DataSets;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 DataSetID
        {
            get
            {
                return _DataSetID;
            }
            set
            {
                if (_DataSetID != value)
                {
                    ReportPropertyChanging("DataSetID");
                    _DataSetID = StructuralObject.SetValidValue(value, "DataSetID");
                    ReportPropertyChanged("DataSetID");
                }
            }
        }
        private global::System.Int64 _DataSetID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> UserID
        {
            get
            {
                return _UserID;
            }
            set
            {
                ReportPropertyChanging("UserID");
                _UserID = StructuralObject.SetValidValue(value, "UserID");
                ReportPropertyChanged("UserID");
            }
        }
        private Nullable<global::System.Int32> _UserID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String CreationDate
        {
            get
            {
                return _CreationDate;
            }
            set
            {
                ReportPropertyChanging("CreationDate");
                _CreationDate = StructuralObject.SetValidValue(value, true, "CreationDate");
                ReportPropertyChanged("CreationDate");
            }
        }
        private global::System.String _CreationDate;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;

        #endregion

    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___DataS__3F466844", "PetroSIM_DataTransactions")]
        public EntityCollection<PetroSIM_DataTransactions> PetroSIM_DataTransactions
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_DataTransactions>("NORVOTOR.Data.FK__PetroSIM___DataS__3F466844", "PetroSIM_DataTransactions");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_DataTransactions>("NORVOTOR.Data.FK__PetroSIM___DataS__3F466844", "PetroSIM_DataTransactions", value);
                }
            }
        }

        #endregion

    }

    [EdmEntityTypeAttribute(NamespaceName = "NORVOTOR.Data", Name = "PetroSIM_DataTransactions")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class PetroSIM_DataTransactions : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_DataTransactions object.
        /// </summary>
        /// <param name="dataSetID">Initial value of the DataSetID property.</param>
        /// <param name="itemNumber">Initial value of the ItemNumber property.</param>
        public static PetroSIM_DataTransactions CreatePetroSIM_DataTransactions(global::System.Int64 dataSetID, global::System.Int64 itemNumber)
        {
            PetroSIM_DataTransactions petroSIM_DataTransactions = new PetroSIM_DataTransactions();
            petroSIM_DataTransactions.DataSetID = dataSetID;
            petroSIM_DataTransactions.ItemNumber = itemNumber;
            return petroSIM_DataTransactions;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 DataSetID
        {
            get
            {
                return _DataSetID;
            }
            set
            {
                if (_DataSetID != value)
                {
                    ReportPropertyChanging("DataSetID");
                    _DataSetID = StructuralObject.SetValidValue(value, "DataSetID");
                    ReportPropertyChanged("DataSetID");
                }
            }
        }
        private global::System.Int64 _DataSetID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int64 ItemNumber
        {
            get
            {
                return _ItemNumber;
            }
            set
            {
                if (_ItemNumber != value)
                {
                    ReportPropertyChanging("ItemNumber");
                    _ItemNumber = StructuralObject.SetValidValue(value, "ItemNumber");
                    ReportPropertyChanged("ItemNumber");
                }
            }
        }
        private global::System.Int64 _ItemNumber;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ItemName
        {
            get
            {
                return _ItemName;
            }
            set
            {
                ReportPropertyChanging("ItemName");
                _ItemName = StructuralObject.SetValidValue(value, true, "ItemName");
                ReportPropertyChanged("ItemName");
            }
        }
        private global::System.String _ItemName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Double> ItemValue
        {
            get
            {
                return _ItemValue;
            }
            set
            {
                ReportPropertyChanging("ItemValue");
                _ItemValue = StructuralObject.SetValidValue(value, "ItemValue");
                ReportPropertyChanged("ItemValue");
            }
        }
        private Nullable<global::System.Double> _ItemValue;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ItemTextValue
        {
            get
            {
                return _ItemTextValue;
            }
            set
            {
                ReportPropertyChanging("ItemTextValue");
                _ItemTextValue = StructuralObject.SetValidValue(value, true, "ItemTextValue");
                ReportPropertyChanged("ItemTextValue");
            }
        }
        private global::System.String _ItemTextValue;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String ItemUOM
        {
            get
            {
                return _ItemUOM;
            }
            set
            {
                ReportPropertyChanging("ItemUOM");
                _ItemUOM = StructuralObject.SetValidValue(value, true, "ItemUOM");
                ReportPropertyChanged("ItemUOM");
            }
        }
        private global::System.String _ItemUOM;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String aAction
        {
            get
            {
                return _aAction;
            }
            set
            {
                ReportPropertyChanging("aAction");
                _aAction = StructuralObject.SetValidValue(value, true, "aAction");
                ReportPropertyChanged("aAction");
            }
        }
        private global::System.String _aAction;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Type
        {
            get
            {
                return _Type;
            }
            set
            {
                ReportPropertyChanging("Type");
                _Type = StructuralObject.SetValidValue(value, true, "Type");
                ReportPropertyChanged("Type");
            }
        }
        private global::System.String _Type;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Status
        {
            get
            {
                return _Status;
            }
            set
            {
                ReportPropertyChanging("Status");
                _Status = StructuralObject.SetValidValue(value, true, "Status");
                ReportPropertyChanged("Status");
            }
        }
        private global::System.String _Status;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Message
        {
            get
            {
                return _Message;
            }
            set
            {
                ReportPropertyChanging("Message");
                _Message = StructuralObject.SetValidValue(value, true, "Message");
                ReportPropertyChanged("Message");
            }
        }
        private global::System.String _Message;

        #endregion

    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___DataS__3F466844", "PetroSIM_DataSets")]
        public PetroSIM_DataSets PetroSIM_DataSets
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_DataSets>("NORVOTOR.Data.FK__PetroSIM___DataS__3F466844", "PetroSIM_DataSets").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_DataSets>("NORVOTOR.Data.FK__PetroSIM___DataS__3F466844", "PetroSIM_DataSets").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PetroSIM_DataSets> PetroSIM_DataSetsReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_DataSets>("NORVOTOR.Data.FK__PetroSIM___DataS__3F466844", "PetroSIM_DataSets");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_DataSets>("NORVOTOR.Data.FK__PetroSIM___DataS__3F466844", "PetroSIM_DataSets", value);
                }
            }
        }

        #endregion

    }

    [EdmEntityTypeAttribute(NamespaceName = "NORVOTOR.Data", Name = "PetroSIM_DBJournal")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class PetroSIM_DBJournal : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_DBJournal object.
        /// </summary>
        /// <param name="id">Initial value of the ID property.</param>
        public static PetroSIM_DBJournal CreatePetroSIM_DBJournal(global::System.Int32 id)
        {
            PetroSIM_DBJournal petroSIM_DBJournal = new PetroSIM_DBJournal();
            petroSIM_DBJournal.ID = id;
            return petroSIM_DBJournal;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    ReportPropertyChanging("ID");
                    _ID = StructuralObject.SetValidValue(value, "ID");
                    ReportPropertyChanged("ID");
                }
            }
        }
        private global::System.Int32 _ID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String aDateTime
        {
            get
            {
                return _aDateTime;
            }
            set
            {
                ReportPropertyChanging("aDateTime");
                _aDateTime = StructuralObject.SetValidValue(value, true, "aDateTime");
                ReportPropertyChanged("aDateTime");
            }
        }
        private global::System.String _aDateTime;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Reporter
        {
            get
            {
                return _Reporter;
            }
            set
            {
                ReportPropertyChanging("Reporter");
                _Reporter = StructuralObject.SetValidValue(value, true, "Reporter");
                ReportPropertyChanged("Reporter");
            }
        }
        private global::System.String _Reporter;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> EntrySeverity
        {
            get
            {
                return _EntrySeverity;
            }
            set
            {
                ReportPropertyChanging("EntrySeverity");
                _EntrySeverity = StructuralObject.SetValidValue(value, "EntrySeverity");
                ReportPropertyChanged("EntrySeverity");
            }
        }
        private Nullable<global::System.Int32> _EntrySeverity;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String UserName
        {
            get
            {
                return _UserName;
            }
            set
            {
                ReportPropertyChanging("UserName");
                _UserName = StructuralObject.SetValidValue(value, true, "UserName");
                ReportPropertyChanged("UserName");
            }
        }
        private global::System.String _UserName;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> SessionID
        {
            get
            {
                return _SessionID;
            }
            set
            {
                ReportPropertyChanging("SessionID");
                _SessionID = StructuralObject.SetValidValue(value, "SessionID");
                ReportPropertyChanged("SessionID");
            }
        }
        private Nullable<global::System.Int32> _SessionID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int64> DatasetID
        {
            get
            {
                return _DatasetID;
            }
            set
            {
                ReportPropertyChanging("DatasetID");
                _DatasetID = StructuralObject.SetValidValue(value, "DatasetID");
                ReportPropertyChanged("DatasetID");
            }
        }
        private Nullable<global::System.Int64> _DatasetID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Message
        {
            get
            {
                return _Message;
            }
            set
            {
                ReportPropertyChanging("Message");
                _Message = StructuralObject.SetValidValue(value, true, "Message");
                ReportPropertyChanged("Message");
            }
        }
        private global::System.String _Message;

        #endregion

    }

    [EdmEntityTypeAttribute(NamespaceName = "NORVOTOR.Data", Name = "PetroSIM_EnumData")]
    [Serializable()]
    [DataContractAttribute(IsReference = true)]
    public class PetroSIM_EnumData : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_EnumData object.
        /// </summary>
        /// <param name="enumID">Initial value of the EnumID property.</param>
        /// <param name="enumValue">Initial value of the EnumValue property.</param>
        public static PetroSIM_EnumData CreatePetroSIM_EnumData(global::System.Int32 enumID, global::System.Int32 enumValue)
        {
            PetroSIM_EnumData petroSIM_EnumData = new PetroSIM_EnumData();
            petroSIM_EnumData.EnumID = enumID;
            petroSIM_EnumData.EnumValue = enumValue;
            return petroSIM_EnumData;
        }

        #endregion

        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EnumID
        {
            get
            {
                return _EnumID;
            }
            set
            {
                if (_EnumID != value)
                {
                    ReportPropertyChanging("EnumID");
                    _EnumID = StructuralObject.SetValidValue(value, "EnumID");
                    ReportPropertyChanged("EnumID");
                }
            }
        }
        private global::System.Int32 _EnumID;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 EnumValue
        {
            get
            {
                return _EnumValue;
            }
            set
            {
                if (_EnumValue != value)
                {
                    ReportPropertyChanging("EnumValue");
                    _EnumValue = StructuralObject.SetValidValue(value, "EnumValue");
                    ReportPropertyChanged("EnumValue");
                }
            }
        }
        private global::System.Int32 _EnumValue;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String EnumText
        {
            get
            {
                return _EnumText;
            }
            set
            {
                ReportPropertyChanging("EnumText");
                _EnumText = StructuralObject.SetValidValue(value, true, "EnumText");
                ReportPropertyChanged("EnumText");
            }
        }
        private global::System.String _EnumText;
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Int32> isDefault
        {
            get
            {
                return _isDefault;
            }
            set
            {
                ReportPropertyChanging("isDefault");
                _isDefault = StructuralObject.SetValidValue(value, "isDefault");
                ReportPropertyChanged("isDefault");
            }
        }
        private Nullable<global::System.Int32> _isDefault;

        #endregion

    }
}
