using System;

namespace NORVOTOR.Data.PSEntities
{
    #region Entities

    #region PetroSIM_Classes

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_Classes")]
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_Classes : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_Classes object.
        /// </summary>
        /// <param name="classID">Initial value of the ClassID property.</param>
        public static PetroSIM_Classes CreatePetroSIM_Classes(global::System.Int32 classID)
        {
            PetroSIM_Classes petroSIM_Classes = new PetroSIM_Classes();
            petroSIM_Classes.ClassID = classID;
            return petroSIM_Classes;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ClassID
        {
            get
            {
                return _ClassID;
            }
            set
            {
                if (_ClassID != value)
                {
                    OnClassIDChanging(value);
                    ReportPropertyChanging("ClassID");
                    _ClassID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "ClassID");
                    ReportPropertyChanged("ClassID");
                    OnClassIDChanged();
                }
            }
        }
        private global::System.Int32 _ClassID;
        partial void OnClassIDChanging(global::System.Int32 value);
        partial void OnClassIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> Revision
        {
            get
            {
                return _Revision;
            }
            set
            {
                OnRevisionChanging(value);
                ReportPropertyChanging("Revision");
                _Revision = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "Revision");
                ReportPropertyChanged("Revision");
                OnRevisionChanged();
            }
        }
        private Nullable<global::System.Int32> _Revision;
        partial void OnRevisionChanging(Nullable<global::System.Int32> value);
        partial void OnRevisionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String ClassName
        {
            get
            {
                return _ClassName;
            }
            set
            {
                OnClassNameChanging(value);
                ReportPropertyChanging("ClassName");
                _ClassName = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "ClassName");
                ReportPropertyChanged("ClassName");
                OnClassNameChanged();
            }
        }
        private global::System.String _ClassName;
        partial void OnClassNameChanging(global::System.String value);
        partial void OnClassNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> ParentClass
        {
            get
            {
                return _ParentClass;
            }
            set
            {
                OnParentClassChanging(value);
                ReportPropertyChanging("ParentClass");
                _ParentClass = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "ParentClass");
                ReportPropertyChanged("ParentClass");
                OnParentClassChanged();
            }
        }
        private Nullable<global::System.Int32> _ParentClass;
        partial void OnParentClassChanging(Nullable<global::System.Int32> value);
        partial void OnParentClassChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> OwnerClass
        {
            get
            {
                return _OwnerClass;
            }
            set
            {
                OnOwnerClassChanging(value);
                ReportPropertyChanging("OwnerClass");
                _OwnerClass = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "OwnerClass");
                ReportPropertyChanged("OwnerClass");
                OnOwnerClassChanged();
            }
        }
        private Nullable<global::System.Int32> _OwnerClass;
        partial void OnOwnerClassChanging(Nullable<global::System.Int32> value);
        partial void OnOwnerClassChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                _Description = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Class__5070F446", "PetroSIM_ClassProperties")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<PetroSIM_ClassProperties> PetroSIM_ClassProperties
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_ClassProperties>("NORVOTOR.Data.FK__PetroSIM___Class__5070F446", "PetroSIM_ClassProperties");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_ClassProperties>("NORVOTOR.Data.FK__PetroSIM___Class__5070F446", "PetroSIM_ClassProperties", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Paren__73BA3083", "PetroSIM_ClassHierarchy")]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<PetroSIM_ClassHierarchy> PetroSIM_ClassHierarchy1
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_ClassHierarchy>("NORVOTOR.Data.FK__PetroSIM___Paren__73BA3083", "PetroSIM_ClassHierarchy");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_ClassHierarchy>("NORVOTOR.Data.FK__PetroSIM___Paren__73BA3083", "PetroSIM_ClassHierarchy", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
    #region PetroSIM_ClassHierarchy

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_ClassHierarchy")]
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_ClassHierarchy : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_ClassHierarchy object.
        /// </summary>
        /// <param name="classID">Initial value of the ClassID property.</param>
        /// <param name="parentClass">Initial value of the ParentClass property.</param>
        public static PetroSIM_ClassHierarchy CreatePetroSIM_ClassHierarchy(global::System.Int32 classID, global::System.Int32 parentClass)
        {
            PetroSIM_ClassHierarchy petroSIM_ClassHierarchy = new PetroSIM_ClassHierarchy();
            petroSIM_ClassHierarchy.ClassID = classID;
            petroSIM_ClassHierarchy.ParentClass = parentClass;
            return petroSIM_ClassHierarchy;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ClassID
        {
            get
            {
                return _ClassID;
            }
            set
            {
                if (_ClassID != value)
                {
                    OnClassIDChanging(value);
                    ReportPropertyChanging("ClassID");
                    _ClassID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "ClassID");
                    ReportPropertyChanged("ClassID");
                    OnClassIDChanged();
                }
            }
        }
        private global::System.Int32 _ClassID;
        partial void OnClassIDChanging(global::System.Int32 value);
        partial void OnClassIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 ParentClass
        {
            get
            {
                return _ParentClass;
            }
            set
            {
                if (_ParentClass != value)
                {
                    OnParentClassChanging(value);
                    ReportPropertyChanging("ParentClass");
                    _ParentClass = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "ParentClass");
                    ReportPropertyChanged("ParentClass");
                    OnParentClassChanged();
                }
            }
        }
        private global::System.Int32 _ParentClass;
        partial void OnParentClassChanging(global::System.Int32 value);
        partial void OnParentClassChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> OwnerClass
        {
            get
            {
                return _OwnerClass;
            }
            set
            {
                OnOwnerClassChanging(value);
                ReportPropertyChanging("OwnerClass");
                _OwnerClass = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "OwnerClass");
                ReportPropertyChanged("OwnerClass");
                OnOwnerClassChanged();
            }
        }
        private Nullable<global::System.Int32> _OwnerClass;
        partial void OnOwnerClassChanging(Nullable<global::System.Int32> value);
        partial void OnOwnerClassChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> OneToMany
        {
            get
            {
                return _OneToMany;
            }
            set
            {
                OnOneToManyChanging(value);
                ReportPropertyChanging("OneToMany");
                _OneToMany = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "OneToMany");
                ReportPropertyChanged("OneToMany");
                OnOneToManyChanged();
            }
        }
        private Nullable<global::System.Int32> _OneToMany;
        partial void OnOneToManyChanging(Nullable<global::System.Int32> value);
        partial void OnOneToManyChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Paren__73BA3083", "PetroSIM_Classes")]
        public PetroSIM_Classes PetroSIM_Classes1
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Classes>("NORVOTOR.Data.FK__PetroSIM___Paren__73BA3083", "PetroSIM_Classes").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Classes>("NORVOTOR.Data.FK__PetroSIM___Paren__73BA3083", "PetroSIM_Classes").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<PetroSIM_Classes> PetroSIM_Classes1Reference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Classes>("NORVOTOR.Data.FK__PetroSIM___Paren__73BA3083", "PetroSIM_Classes");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Classes>("NORVOTOR.Data.FK__PetroSIM___Paren__73BA3083", "PetroSIM_Classes", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
    #region PetroSIM_ClassProperties

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_ClassProperties")]
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_ClassProperties : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_ClassProperties object.
        /// </summary>
        /// <param name="propertyID">Initial value of the PropertyID property.</param>
        public static PetroSIM_ClassProperties CreatePetroSIM_ClassProperties(global::System.Int32 propertyID)
        {
            PetroSIM_ClassProperties petroSIM_ClassProperties = new PetroSIM_ClassProperties();
            petroSIM_ClassProperties.PropertyID = propertyID;
            return petroSIM_ClassProperties;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> ClassID
        {
            get
            {
                return _ClassID;
            }
            set
            {
                OnClassIDChanging(value);
                ReportPropertyChanging("ClassID");
                _ClassID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "ClassID");
                ReportPropertyChanged("ClassID");
                OnClassIDChanged();
            }
        }
        private Nullable<global::System.Int32> _ClassID;
        partial void OnClassIDChanging(Nullable<global::System.Int32> value);
        partial void OnClassIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 PropertyID
        {
            get
            {
                return _PropertyID;
            }
            set
            {
                if (_PropertyID != value)
                {
                    OnPropertyIDChanging(value);
                    ReportPropertyChanging("PropertyID");
                    _PropertyID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "PropertyID");
                    ReportPropertyChanged("PropertyID");
                    OnPropertyIDChanged();
                }
            }
        }
        private global::System.Int32 _PropertyID;
        partial void OnPropertyIDChanging(global::System.Int32 value);
        partial void OnPropertyIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String Property
        {
            get
            {
                return _Property;
            }
            set
            {
                OnPropertyChanging(value);
                ReportPropertyChanging("Property");
                _Property = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "Property");
                ReportPropertyChanged("Property");
                OnPropertyChanged();
            }
        }
        private global::System.String _Property;
        partial void OnPropertyChanging(global::System.String value);
        partial void OnPropertyChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> IsOptional
        {
            get
            {
                return _IsOptional;
            }
            set
            {
                OnIsOptionalChanging(value);
                ReportPropertyChanging("IsOptional");
                _IsOptional = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "IsOptional");
                ReportPropertyChanged("IsOptional");
                OnIsOptionalChanged();
            }
        }
        private Nullable<global::System.Int32> _IsOptional;
        partial void OnIsOptionalChanging(Nullable<global::System.Int32> value);
        partial void OnIsOptionalChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PropertyType
        {
            get
            {
                return _PropertyType;
            }
            set
            {
                OnPropertyTypeChanging(value);
                ReportPropertyChanging("PropertyType");
                _PropertyType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "PropertyType");
                ReportPropertyChanged("PropertyType");
                OnPropertyTypeChanged();
            }
        }
        private global::System.String _PropertyType;
        partial void OnPropertyTypeChanging(global::System.String value);
        partial void OnPropertyTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PropertyVartype
        {
            get
            {
                return _PropertyVartype;
            }
            set
            {
                OnPropertyVartypeChanging(value);
                ReportPropertyChanging("PropertyVartype");
                _PropertyVartype = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "PropertyVartype");
                ReportPropertyChanged("PropertyVartype");
                OnPropertyVartypeChanged();
            }
        }
        private global::System.String _PropertyVartype;
        partial void OnPropertyVartypeChanging(global::System.String value);
        partial void OnPropertyVartypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String PropertyDescription
        {
            get
            {
                return _PropertyDescription;
            }
            set
            {
                OnPropertyDescriptionChanging(value);
                ReportPropertyChanging("PropertyDescription");
                _PropertyDescription = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "PropertyDescription");
                ReportPropertyChanged("PropertyDescription");
                OnPropertyDescriptionChanged();
            }
        }
        private global::System.String _PropertyDescription;
        partial void OnPropertyDescriptionChanging(global::System.String value);
        partial void OnPropertyDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Int32> EnumID
        {
            get
            {
                return _EnumID;
            }
            set
            {
                OnEnumIDChanging(value);
                ReportPropertyChanging("EnumID");
                _EnumID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "EnumID");
                ReportPropertyChanged("EnumID");
                OnEnumIDChanged();
            }
        }
        private Nullable<global::System.Int32> _EnumID;
        partial void OnEnumIDChanging(Nullable<global::System.Int32> value);
        partial void OnEnumIDChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Class__5070F446", "PetroSIM_Classes")]
        public PetroSIM_Classes PetroSIM_Classes
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Classes>("NORVOTOR.Data.FK__PetroSIM___Class__5070F446", "PetroSIM_Classes").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Classes>("NORVOTOR.Data.FK__PetroSIM___Class__5070F446", "PetroSIM_Classes").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<PetroSIM_Classes> PetroSIM_ClassesReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Classes>("NORVOTOR.Data.FK__PetroSIM___Class__5070F446", "PetroSIM_Classes");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Classes>("NORVOTOR.Data.FK__PetroSIM___Class__5070F446", "PetroSIM_Classes", value);
                }
            }
        }

        #endregion

    }

    #endregion

    
    #region PetroSIM_CollectionData

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_CollectionData")]
    [global::System.SerializableAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_CollectionData : global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_CollectionData object.
        /// </summary>
        /// <param name="collectionID">Initial value of the CollectionID property.</param>
        /// <param name="attribute">Initial value of the Attribute property.</param>
        public static PetroSIM_CollectionData CreatePetroSIM_CollectionData(global::System.Int64 collectionID, global::System.String attribute)
        {
            PetroSIM_CollectionData petroSIM_CollectionData = new PetroSIM_CollectionData();
            petroSIM_CollectionData.CollectionID = collectionID;
            petroSIM_CollectionData.Attribute = attribute;
            return petroSIM_CollectionData;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                    _CollectionID = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "CollectionID");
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
                    _Attribute = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, false, "Attribute");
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _AttributeType = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "AttributeType");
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _AttributeUOM = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "AttributeUOM");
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Nullable<global::System.Double> AttributeValue
        {
            get
            {
                return _AttributeValue;
            }
            set
            {
                OnAttributeValueChanging(value);
                ReportPropertyChanging("AttributeValue");
                _AttributeValue = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, "AttributeValue");
                ReportPropertyChanged("AttributeValue");
                OnAttributeValueChanged();
            }
        }
        private Nullable<global::System.Double> _AttributeValue;
        partial void OnAttributeValueChanging(Nullable<global::System.Double> value);
        partial void OnAttributeValueChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _AttributeTextValue = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "AttributeTextValue");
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
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
                _AttributeStatus = global::System.Data.Entity.Core.Objects.DataClasses.StructuralObject.SetValidValue(value, true, "AttributeStatus");
                ReportPropertyChanged("AttributeStatus");
                OnAttributeStatusChanged();
            }
        }
        private global::System.String _AttributeStatus;
        partial void OnAttributeStatusChanging(global::System.String value);
        partial void OnAttributeStatusChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__47DBAE45", "PetroSIM_Collections")]
        public global::NORVOTOR.Data.PSEntities.PetroSIM_Collections PetroSIM_Collections
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__47DBAE45", "PetroSIM_Collections").Value;
            }
            set
            {
                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__47DBAE45", "PetroSIM_Collections").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Collections> PetroSIM_CollectionsReference
        {
            get
            {
                return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__47DBAE45", "PetroSIM_Collections");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<global::NORVOTOR.Data.PSEntities.PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__47DBAE45", "PetroSIM_Collections", value);
                }
            }
        }

        #endregion

    }

    #endregion

    #endregion

}
