using System.Data.Entity.Core.Objects.DataClasses;

namespace NORVOTOR.Data.PSEntities
{

#region Entities

	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_PFD")]
	public partial class PetroSIM_PFD: global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
	    #region Factory Method
	
	    /// <summary>
	    /// Create a new PetroSIM_PFD object.
	    /// </summary>
	    /// <param name="id">Initial value of the ID property.</param>
	    public static PetroSIM_PFD CreatePetroSIM_PFD(long id)
	    {
	        PetroSIM_PFD petroSIM_PFD = new PetroSIM_PFD();
	        petroSIM_PFD.ID = id;
	        return petroSIM_PFD;
	    }

	    #endregion

	    #region Primitive Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<long> CollectionID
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
	    private global::System.Nullable<long> _CollectionID;
	    partial void OnCollectionIDChanging(global::System.Nullable<long> value);
	    partial void OnCollectionIDChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<long> OwnerID
	    {
	        get
	        {
	            return _OwnerID;
	        }
	        set
	        {
	            OnOwnerIDChanging(value);
	            ReportPropertyChanging("OwnerID");
	            _OwnerID = StructuralObject.SetValidValue(value, "OwnerID");
	            ReportPropertyChanged("OwnerID");
	            OnOwnerIDChanged();
	        }
	    }
	    private global::System.Nullable<long> _OwnerID;
	    partial void OnOwnerIDChanging(global::System.Nullable<long> value);
	    partial void OnOwnerIDChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<long> ParentID
	    {
	        get
	        {
	            return _ParentID;
	        }
	        set
	        {
	            OnParentIDChanging(value);
	            ReportPropertyChanging("ParentID");
	            _ParentID = StructuralObject.SetValidValue(value, "ParentID");
	            ReportPropertyChanged("ParentID");
	            OnParentIDChanged();
	        }
	    }
	    private global::System.Nullable<long> _ParentID;
	    partial void OnParentIDChanging(global::System.Nullable<long> value);
	    partial void OnParentIDChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public long ID
	    {
	        get
	        {
	            return _ID;
	        }
	        set
	        {
	            if (_ID != value)
	            {
	                OnIDChanging(value);
	                ReportPropertyChanging("ID");
	                _ID = StructuralObject.SetValidValue(value, "ID");
	                ReportPropertyChanged("ID");
	                OnIDChanged();
	            }
	        }
	    }
	    private long _ID;
	    partial void OnIDChanging(long value);
	    partial void OnIDChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string Property
	    {
	        get
	        {
	            return _Property;
	        }
	        set
	        {
	            OnPropertyChanging(value);
	            ReportPropertyChanging("Property");
	            _Property = StructuralObject.SetValidValue(value, true, "Property");
	            ReportPropertyChanged("Property");
	            OnPropertyChanged();
	        }
	    }
	    private string _Property;
	    partial void OnPropertyChanging(string value);
	    partial void OnPropertyChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<double> NumValue
	    {
	        get
	        {
	            return _NumValue;
	        }
	        set
	        {
	            OnNumValueChanging(value);
	            ReportPropertyChanging("NumValue");
	            _NumValue = StructuralObject.SetValidValue(value, "NumValue");
	            ReportPropertyChanged("NumValue");
	            OnNumValueChanged();
	        }
	    }
	    private global::System.Nullable<double> _NumValue;
	    partial void OnNumValueChanging(global::System.Nullable<double> value);
	    partial void OnNumValueChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string TextValue
	    {
	        get
	        {
	            return _TextValue;
	        }
	        set
	        {
	            OnTextValueChanging(value);
	            ReportPropertyChanging("TextValue");
	            _TextValue = StructuralObject.SetValidValue(value, true, "TextValue");
	            ReportPropertyChanged("TextValue");
	            OnTextValueChanged();
	        }
	    }
	    private string _TextValue;
	    partial void OnTextValueChanging(string value);
	    partial void OnTextValueChanged();

	    #endregion

	    #region Navigation Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
	    [global::System.Xml.Serialization.SoapIgnoreAttribute()]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    [global::System.ComponentModel.BrowsableAttribute(false)]
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__117F9D94", "PetroSIM_Collections")]
	    public PetroSIM_Collections PetroSIM_Collections
	    {
	        get
	        {
	            return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__117F9D94", "PetroSIM_Collections").Value;
	        }
	        set
	        {
	            ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__117F9D94", "PetroSIM_Collections").Value = value;
	        }
	    }
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    [global::System.ComponentModel.BrowsableAttribute(false)]
	    public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<PetroSIM_Collections> PetroSIM_CollectionsReference
	    {
	        get
	        {
	            return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__117F9D94", "PetroSIM_Collections");
	        }
	        set
	        {
	            if ((value != null))
	            {
	                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__117F9D94", "PetroSIM_Collections", value);
	            }
	        }
	    }

	    #endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_PropAttributes")]
	public partial class PetroSIM_PropAttributes: global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
	    #region Factory Method
	
	    /// <summary>
	    /// Create a new PetroSIM_PropAttributes object.
	    /// </summary>
	    /// <param name="propertyID">Initial value of the PropertyID property.</param>
	    /// <param name="attribute">Initial value of the Attribute property.</param>
	    public static PetroSIM_PropAttributes CreatePetroSIM_PropAttributes(int propertyID, string attribute)
	    {
	        PetroSIM_PropAttributes petroSIM_PropAttributes = new PetroSIM_PropAttributes();
	        petroSIM_PropAttributes.PropertyID = propertyID;
	        petroSIM_PropAttributes.Attribute = attribute;
	        return petroSIM_PropAttributes;
	    }

	    #endregion

	    #region Primitive Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public int PropertyID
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
	                _PropertyID = StructuralObject.SetValidValue(value, "PropertyID");
	                ReportPropertyChanged("PropertyID");
	                OnPropertyIDChanged();
	            }
	        }
	    }
	    private int _PropertyID;
	    partial void OnPropertyIDChanging(int value);
	    partial void OnPropertyIDChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string Attribute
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
	    private string _Attribute;
	    partial void OnAttributeChanging(string value);
	    partial void OnAttributeChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string AttributeType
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
	    private string _AttributeType;
	    partial void OnAttributeTypeChanging(string value);
	    partial void OnAttributeTypeChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<double> AttributeValue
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
	    private global::System.Nullable<double> _AttributeValue;
	    partial void OnAttributeValueChanging(global::System.Nullable<double> value);
	    partial void OnAttributeValueChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string AttributeTextValue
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
	    private string _AttributeTextValue;
	    partial void OnAttributeTextValueChanging(string value);
	    partial void OnAttributeTextValueChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string AttributeUOM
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
	    private string _AttributeUOM;
	    partial void OnAttributeUOMChanging(string value);
	    partial void OnAttributeUOMChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<int> OwnerObject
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
	    private global::System.Nullable<int> _OwnerObject;
	    partial void OnOwnerObjectChanging(global::System.Nullable<int> value);
	    partial void OnOwnerObjectChanged();

	    #endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_Revisions")]
	public partial class PetroSIM_Revisions: global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
	    #region Factory Method
	
	    /// <summary>
	    /// Create a new PetroSIM_Revisions object.
	    /// </summary>
	    /// <param name="item">Initial value of the Item property.</param>
	    public static PetroSIM_Revisions CreatePetroSIM_Revisions(string item)
	    {
	        PetroSIM_Revisions petroSIM_Revisions = new PetroSIM_Revisions();
	        petroSIM_Revisions.Item = item;
	        return petroSIM_Revisions;
	    }

	    #endregion

	    #region Primitive Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string Item
	    {
	        get
	        {
	            return _Item;
	        }
	        set
	        {
	            if (_Item != value)
	            {
	                OnItemChanging(value);
	                ReportPropertyChanging("Item");
	                _Item = StructuralObject.SetValidValue(value, false, "Item");
	                ReportPropertyChanged("Item");
	                OnItemChanged();
	            }
	        }
	    }
	    private string _Item;
	    partial void OnItemChanging(string value);
	    partial void OnItemChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<long> Revision
	    {
	        get
	        {
	            return _Revision;
	        }
	        set
	        {
	            OnRevisionChanging(value);
	            ReportPropertyChanging("Revision");
	            _Revision = StructuralObject.SetValidValue(value, "Revision");
	            ReportPropertyChanged("Revision");
	            OnRevisionChanged();
	        }
	    }
	    private global::System.Nullable<long> _Revision;
	    partial void OnRevisionChanging(global::System.Nullable<long> value);
	    partial void OnRevisionChanged();

	    #endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_Units")]
	public partial class PetroSIM_Units: global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
	    #region Factory Method
	
	    /// <summary>
	    /// Create a new PetroSIM_Units object.
	    /// </summary>
	    /// <param name="unitSetID">Initial value of the UnitSetID property.</param>
	    /// <param name="variableType">Initial value of the VariableType property.</param>
	    public static PetroSIM_Units CreatePetroSIM_Units(int unitSetID, string variableType)
	    {
	        PetroSIM_Units petroSIM_Units = new PetroSIM_Units();
	        petroSIM_Units.UnitSetID = unitSetID;
	        petroSIM_Units.VariableType = variableType;
	        return petroSIM_Units;
	    }

	    #endregion

	    #region Primitive Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public int UnitSetID
	    {
	        get
	        {
	            return _UnitSetID;
	        }
	        set
	        {
	            if (_UnitSetID != value)
	            {
	                OnUnitSetIDChanging(value);
	                ReportPropertyChanging("UnitSetID");
	                _UnitSetID = StructuralObject.SetValidValue(value, "UnitSetID");
	                ReportPropertyChanged("UnitSetID");
	                OnUnitSetIDChanged();
	            }
	        }
	    }
	    private int _UnitSetID;
	    partial void OnUnitSetIDChanging(int value);
	    partial void OnUnitSetIDChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string VariableType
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
	    private string _VariableType;
	    partial void OnVariableTypeChanging(string value);
	    partial void OnVariableTypeChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string UnitString
	    {
	        get
	        {
	            return _UnitString;
	        }
	        set
	        {
	            OnUnitStringChanging(value);
	            ReportPropertyChanging("UnitString");
	            _UnitString = StructuralObject.SetValidValue(value, true, "UnitString");
	            ReportPropertyChanged("UnitString");
	            OnUnitStringChanged();
	        }
	    }
	    private string _UnitString;
	    partial void OnUnitStringChanging(string value);
	    partial void OnUnitStringChanged();

	    #endregion

	    #region Navigation Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
	    [global::System.Xml.Serialization.SoapIgnoreAttribute()]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    [global::System.ComponentModel.BrowsableAttribute(false)]
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___UnitS__2F10007B", "PetroSIM_UnitSets")]
	    public PetroSIM_UnitSets PetroSIM_UnitSets
	    {
	        get
	        {
	            return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_UnitSets>("NORVOTOR.Data.FK__PetroSIM___UnitS__2F10007B", "PetroSIM_UnitSets").Value;
	        }
	        set
	        {
	            ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_UnitSets>("NORVOTOR.Data.FK__PetroSIM___UnitS__2F10007B", "PetroSIM_UnitSets").Value = value;
	        }
	    }
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    [global::System.ComponentModel.BrowsableAttribute(false)]
	    public global::System.Data.Entity.Core.Objects.DataClasses.EntityReference<PetroSIM_UnitSets> PetroSIM_UnitSetsReference
	    {
	        get
	        {
	            return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_UnitSets>("NORVOTOR.Data.FK__PetroSIM___UnitS__2F10007B", "PetroSIM_UnitSets");
	        }
	        set
	        {
	            if ((value != null))
	            {
	                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_UnitSets>("NORVOTOR.Data.FK__PetroSIM___UnitS__2F10007B", "PetroSIM_UnitSets", value);
	            }
	        }
	    }

	    #endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_UnitSets")]
	public partial class PetroSIM_UnitSets: global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
	    #region Factory Method
	
	    /// <summary>
	    /// Create a new PetroSIM_UnitSets object.
	    /// </summary>
	    /// <param name="unitSetID">Initial value of the UnitSetID property.</param>
	    public static PetroSIM_UnitSets CreatePetroSIM_UnitSets(int unitSetID)
	    {
	        PetroSIM_UnitSets petroSIM_UnitSets = new PetroSIM_UnitSets();
	        petroSIM_UnitSets.UnitSetID = unitSetID;
	        return petroSIM_UnitSets;
	    }

	    #endregion

	    #region Primitive Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public int UnitSetID
	    {
	        get
	        {
	            return _UnitSetID;
	        }
	        set
	        {
	            if (_UnitSetID != value)
	            {
	                OnUnitSetIDChanging(value);
	                ReportPropertyChanging("UnitSetID");
	                _UnitSetID = StructuralObject.SetValidValue(value, "UnitSetID");
	                ReportPropertyChanged("UnitSetID");
	                OnUnitSetIDChanged();
	            }
	        }
	    }
	    private int _UnitSetID;
	    partial void OnUnitSetIDChanging(int value);
	    partial void OnUnitSetIDChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string TheDate
	    {
	        get
	        {
	            return _TheDate;
	        }
	        set
	        {
	            OnTheDateChanging(value);
	            ReportPropertyChanging("TheDate");
	            _TheDate = StructuralObject.SetValidValue(value, true, "TheDate");
	            ReportPropertyChanged("TheDate");
	            OnTheDateChanged();
	        }
	    }
	    private string _TheDate;
	    partial void OnTheDateChanging(string value);
	    partial void OnTheDateChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string Notes
	    {
	        get
	        {
	            return _Notes;
	        }
	        set
	        {
	            OnNotesChanging(value);
	            ReportPropertyChanging("Notes");
	            _Notes = StructuralObject.SetValidValue(value, true, "Notes");
	            ReportPropertyChanged("Notes");
	            OnNotesChanged();
	        }
	    }
	    private string _Notes;
	    partial void OnNotesChanging(string value);
	    partial void OnNotesChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string UnitSetName
	    {
	        get
	        {
	            return _UnitSetName;
	        }
	        set
	        {
	            OnUnitSetNameChanging(value);
	            ReportPropertyChanging("UnitSetName");
	            _UnitSetName = StructuralObject.SetValidValue(value, true, "UnitSetName");
	            ReportPropertyChanged("UnitSetName");
	            OnUnitSetNameChanged();
	        }
	    }
	    private string _UnitSetName;
	    partial void OnUnitSetNameChanging(string value);
	    partial void OnUnitSetNameChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<int> UserID
	    {
	        get
	        {
	            return _UserID;
	        }
	        set
	        {
	            OnUserIDChanging(value);
	            ReportPropertyChanging("UserID");
	            _UserID = StructuralObject.SetValidValue(value, "UserID");
	            ReportPropertyChanged("UserID");
	            OnUserIDChanged();
	        }
	    }
	    private global::System.Nullable<int> _UserID;
	    partial void OnUserIDChanging(global::System.Nullable<int> value);
	    partial void OnUserIDChanged();

	    #endregion

	    #region Navigation Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
	    [global::System.Xml.Serialization.SoapIgnoreAttribute()]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    [global::System.ComponentModel.BrowsableAttribute(false)]
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___UnitS__2F10007B", "PetroSIM_Units")]
	    public global::System.Data.Entity.Core.Objects.DataClasses.EntityCollection<PetroSIM_Units> PetroSIM_Units
	    {
	        get
	        {
	            return ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_Units>("NORVOTOR.Data.FK__PetroSIM___UnitS__2F10007B", "PetroSIM_Units");
	        }
	        set
	        {
	            if ((value != null))
	            {
	                ((global::System.Data.Entity.Core.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_Units>("NORVOTOR.Data.FK__PetroSIM___UnitS__2F10007B", "PetroSIM_Units", value);
	            }
	        }
	    }

	    #endregion

	}
	
	/// <summary>
	/// No Metadata Documentation available.
	/// </summary>
	[global::System.Serializable()]
	[global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
	[global::System.Data.Entity.Core.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_UOMs")]
	public partial class PetroSIM_UOMs: global::System.Data.Entity.Core.Objects.DataClasses.EntityObject
	{
	    #region Factory Method
	
	    /// <summary>
	    /// Create a new PetroSIM_UOMs object.
	    /// </summary>
	    /// <param name="variableType">Initial value of the VariableType property.</param>
	    /// <param name="unitString">Initial value of the UnitString property.</param>
	    public static PetroSIM_UOMs CreatePetroSIM_UOMs(string variableType, string unitString)
	    {
	        PetroSIM_UOMs petroSIM_UOMs = new PetroSIM_UOMs();
	        petroSIM_UOMs.VariableType = variableType;
	        petroSIM_UOMs.UnitString = unitString;
	        return petroSIM_UOMs;
	    }

	    #endregion

	    #region Primitive Properties
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string VariableType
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
	    private string _VariableType;
	    partial void OnVariableTypeChanging(string value);
	    partial void OnVariableTypeChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public string UnitString
	    {
	        get
	        {
	            return _UnitString;
	        }
	        set
	        {
	            if (_UnitString != value)
	            {
	                OnUnitStringChanging(value);
	                ReportPropertyChanging("UnitString");
	                _UnitString = StructuralObject.SetValidValue(value, false, "UnitString");
	                ReportPropertyChanged("UnitString");
	                OnUnitStringChanged();
	            }
	        }
	    }
	    private string _UnitString;
	    partial void OnUnitStringChanging(string value);
	    partial void OnUnitStringChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<int> RuleType
	    {
	        get
	        {
	            return _RuleType;
	        }
	        set
	        {
	            OnRuleTypeChanging(value);
	            ReportPropertyChanging("RuleType");
	            _RuleType = StructuralObject.SetValidValue(value, "RuleType");
	            ReportPropertyChanged("RuleType");
	            OnRuleTypeChanged();
	        }
	    }
	    private global::System.Nullable<int> _RuleType;
	    partial void OnRuleTypeChanging(global::System.Nullable<int> value);
	    partial void OnRuleTypeChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<double> FactorA
	    {
	        get
	        {
	            return _FactorA;
	        }
	        set
	        {
	            OnFactorAChanging(value);
	            ReportPropertyChanging("FactorA");
	            _FactorA = StructuralObject.SetValidValue(value, "FactorA");
	            ReportPropertyChanged("FactorA");
	            OnFactorAChanged();
	        }
	    }
	    private global::System.Nullable<double> _FactorA;
	    partial void OnFactorAChanging(global::System.Nullable<double> value);
	    partial void OnFactorAChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<double> FactorB
	    {
	        get
	        {
	            return _FactorB;
	        }
	        set
	        {
	            OnFactorBChanging(value);
	            ReportPropertyChanging("FactorB");
	            _FactorB = StructuralObject.SetValidValue(value, "FactorB");
	            ReportPropertyChanged("FactorB");
	            OnFactorBChanged();
	        }
	    }
	    private global::System.Nullable<double> _FactorB;
	    partial void OnFactorBChanging(global::System.Nullable<double> value);
	    partial void OnFactorBChanged();
	
	    /// <summary>
	    /// No Metadata Documentation available.
	    /// </summary>
	    [global::System.Data.Entity.Core.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
	    [global::System.Runtime.Serialization.DataMemberAttribute()]
	    public global::System.Nullable<int> IsDefaultUnit
	    {
	        get
	        {
	            return _IsDefaultUnit;
	        }
	        set
	        {
	            OnIsDefaultUnitChanging(value);
	            ReportPropertyChanging("IsDefaultUnit");
	            _IsDefaultUnit = StructuralObject.SetValidValue(value, "IsDefaultUnit");
	            ReportPropertyChanged("IsDefaultUnit");
	            OnIsDefaultUnitChanged();
	        }
	    }
	    private global::System.Nullable<int> _IsDefaultUnit;
	    partial void OnIsDefaultUnitChanging(global::System.Nullable<int> value);
	    partial void OnIsDefaultUnitChanged();

	    #endregion

	}

#endregion
    
}
