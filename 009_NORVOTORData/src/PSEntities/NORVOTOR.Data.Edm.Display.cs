/*
 * Defines two change-tracked entity classes for the Entity Framework ObjectContext API. Every
 * scalar property keeps a private backing field, and each assignment runs a fixed chain: a partial
 * Changing hook, ReportPropertyChanging, StructuralObject.SetValidValue, ReportPropertyChanged,
 * then a partial Changed hook. That chain lets the context's state manager record the old and new
 * values, and lets other parts of the partial class react. Key setters run the chain only when the
 * value really changes. PetroSIM_Objects also reaches related entities through its
 * RelationshipManager: one collection reference, two ObjectData collections, and both ends of a
 * link from one object to another. The factory methods fill the key members of a new, detached
 * instance.
 */
namespace NORVOTOR.Data.PSEntities
{
    using System;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Data.Entity.Core;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    #region ObjectData
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_ObjectDataDisplay")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_ObjectDataDisplay : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_ObjectDataDisplay object.
        /// </summary>
        /// <param name="objectID">Initial value of the ObjectID property.</param>
        /// <param name="attribute">Initial value of the Attribute property.</param>
        public static PetroSIM_ObjectDataDisplay CreatePetroSIM_ObjectDataDisplay(global::System.Int64 objectID, global::System.String attribute)
        {
            // The instance starts detached from any context, so the key assignments below only
            // fire notifications and never hit a tracked entity's rule against changing key
            // values.
            PetroSIM_ObjectDataDisplay petroSIM_ObjectDataDisplay = new PetroSIM_ObjectDataDisplay();
            // ObjectID starts at 0. If objectID is 0, the setter's equality guard sees no change,
            // so no hooks or notifications run and the field simply stays 0.
            petroSIM_ObjectDataDisplay.ObjectID = objectID;
            // A fresh instance holds null here. Passing null therefore matches the current value,
            // the guard skips SetValidValue, and no exception is raised. Any non-null string,
            // including an empty one, goes through the full chain.
            petroSIM_ObjectDataDisplay.Attribute = attribute;
            return petroSIM_ObjectDataDisplay;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> CollectionID
        {
            get
            {
                return _CollectionID;
            }
            set
            {
                // This Changing hook runs before the tracker is told, so a partial implementation
                // sees the incoming value while the old one is still in the field.
                OnCollectionIDChanging(value);
                // This call must come before the field write, so the state manager can capture the
                // original value. Without it, a tracked entity would lose its record of what
                // changed.
                ReportPropertyChanging("CollectionID");
                // For a nullable long, SetValidValue returns the value as it is. Null passes,
                // which matches IsNullable=true on the attribute above.
                _CollectionID = StructuralObject.SetValidValue(value, "CollectionID");
                // This call comes after the write, so listeners and the state manager read the new
                // value. There is no equality check, so assigning the same value still raises both
                // notifications and both hooks.
                ReportPropertyChanged("CollectionID");
                OnCollectionIDChanged();
            }
        }
        /// <summary>
        /// Writing this field directly skips every notification. A tracked context would then never
        /// learn of the change, so code should go through the property.
        /// </summary>
        private global::System.Nullable<global::System.Int64> _CollectionID;
        /// <summary>
        /// When no other part of the partial class gives this method a body, the call in the setter
        /// does nothing at all. The same holds for every Changing and Changed pair in this file.
        /// </summary>
        partial void OnCollectionIDChanging(global::System.Nullable<global::System.Int64> value);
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
                // Unlike the non-key setters, this guard drops an assignment that matches the
                // current value. Re-assigning the same key therefore never reaches
                // ReportPropertyChanging, so it does not trip the tracker's refusal to change the
                // key of an attached entity.
                if (_ObjectID != value)
                {
                    OnObjectIDChanging(value);
                    ReportPropertyChanging("ObjectID");
                    // For a plain long, SetValidValue returns its input unchanged. The long type
                    // already rules out null.
                    _ObjectID = StructuralObject.SetValidValue(value, "ObjectID");
                    ReportPropertyChanged("ObjectID");
                    OnObjectIDChanged();
                }
            }
        }
        /// <summary>
        /// Together with _Attribute, this field forms the entity's key, because both properties
        /// carry EntityKeyProperty=true. A row is identified by the pair, so two rows may share an
        /// ObjectID if their Attribute differs.
        /// </summary>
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
                // String != compares the characters one by one, ordinally. For example, "Temp"
                // against "temp" counts as a change and runs the chain, while "Temp" against
                // "Temp" does nothing.
                if (_Attribute != value)
                {
                    OnAttributeChanging(value);
                    ReportPropertyChanging("Attribute");
                    // The false argument marks the value as non-nullable, so SetValidValue throws
                    // a ConstraintException for null. Because of the guard above, that only
                    // happens when the field currently holds a non-null string.
                    _Attribute = StructuralObject.SetValidValue(value, false, "Attribute");
                    ReportPropertyChanged("Attribute");
                    OnAttributeChanged();
                }
            }
        }
        /// <summary>
        /// This field is the second half of the composite key with _ObjectID. Once the entity is
        /// attached, it must not be changed to a different string.
        /// </summary>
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
                // There is no equality guard here, so every assignment raises notifications, even
                // one that repeats the current text.
                OnAttributeTypeChanging(value);
                ReportPropertyChanging("AttributeType");
                // The true argument allows null, so null and empty strings are both stored as
                // given. That is the pattern for every nullable string property in this file.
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
        public global::System.Nullable<global::System.Double> AttributeValue
        {
            get
            {
                return _AttributeValue;
            }
            set
            {
                // Nothing in this class links this numeric value to AttributeTextValue. Both may
                // be set, both may be null, or only one may be set.
                OnAttributeValueChanging(value);
                ReportPropertyChanging("AttributeValue");
                // For a nullable double, SetValidValue returns the value as it is, including null.
                _AttributeValue = StructuralObject.SetValidValue(value, "AttributeValue");
                ReportPropertyChanged("AttributeValue");
                OnAttributeValueChanged();
            }
        }
        private global::System.Nullable<global::System.Double> _AttributeValue;
        partial void OnAttributeValueChanging(global::System.Nullable<global::System.Double> value);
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
                // The text is stored exactly as assigned. Nothing here converts it to or from
                // AttributeValue.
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
                // This unit string is stored independently of UnitSetID and DisplayUnits. No code
                // in this class converts between them.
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
                // The status text is accepted without any check against a fixed set of values. Any
                // string or null is stored.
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
                // Only the name is kept here. This class holds no attachment content, just this
                // text and AttachmentType.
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
                // Like the other nullable strings, this stores null or any text unchanged and
                // always raises both notifications.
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
        public global::System.Nullable<global::System.Int64> OwnerObject
        {
            get
            {
                return _OwnerObject;
            }
            set
            {
                OnOwnerObjectChanging(value);
                ReportPropertyChanging("OwnerObject");
                // In this class the owner is only a nullable number. No navigation property here
                // turns it into a PetroSIM_Objects instance.
                _OwnerObject = StructuralObject.SetValidValue(value, "OwnerObject");
                ReportPropertyChanged("OwnerObject");
                OnOwnerObjectChanged();
            }
        }
        private global::System.Nullable<global::System.Int64> _OwnerObject;
        partial void OnOwnerObjectChanging(global::System.Nullable<global::System.Int64> value);
        partial void OnOwnerObjectChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> UnitSetID
        {
            get
            {
                return _UnitSetID;
            }
            set
            {
                OnUnitSetIDChanging(value);
                ReportPropertyChanging("UnitSetID");
                // This is a nullable 32-bit value, unlike the 64-bit identifiers around it.
                // SetValidValue returns it unchanged.
                _UnitSetID = StructuralObject.SetValidValue(value, "UnitSetID");
                ReportPropertyChanged("UnitSetID");
                OnUnitSetIDChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _UnitSetID;
        partial void OnUnitSetIDChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnUnitSetIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> DisplayValue
        {
            get
            {
                return _DisplayValue;
            }
            set
            {
                OnDisplayValueChanging(value);
                ReportPropertyChanging("DisplayValue");
                // This value is stored as assigned. Nothing in this class computes it from
                // AttributeValue, AttributeUOM or UnitSetID.
                _DisplayValue = StructuralObject.SetValidValue(value, "DisplayValue");
                ReportPropertyChanged("DisplayValue");
                OnDisplayValueChanged();
            }
        }
        private global::System.Nullable<global::System.Double> _DisplayValue;
        partial void OnDisplayValueChanging(global::System.Nullable<global::System.Double> value);
        partial void OnDisplayValueChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DisplayUnits
        {
            get
            {
                return _DisplayUnits;
            }
            set
            {
                OnDisplayUnitsChanging(value);
                ReportPropertyChanging("DisplayUnits");
                // The display units are kept apart from AttributeUOM, so the two can disagree. No
                // code here reconciles them.
                _DisplayUnits = StructuralObject.SetValidValue(value, true, "DisplayUnits");
                ReportPropertyChanged("DisplayUnits");
                OnDisplayUnitsChanged();
            }
        }
        private global::System.String _DisplayUnits;
        partial void OnDisplayUnitsChanging(global::System.String value);
        partial void OnDisplayUnitsChanged();

        #endregion

    }

    #endregion

    #region PetroSIM_Objects
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="NORVOTOR.Data", Name="PetroSIM_Objects")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class PetroSIM_Objects : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new PetroSIM_Objects object.
        /// </summary>
        /// <param name="objectID">Initial value of the ObjectID property.</param>
        public static PetroSIM_Objects CreatePetroSIM_Objects(global::System.Int64 objectID)
        {
            // The single key member is set on a detached instance, so the key-change rule of an
            // attached entity cannot apply here.
            PetroSIM_Objects petroSIM_Objects = new PetroSIM_Objects();
            // As with the other factory, an objectID of 0 equals the default field value. The
            // guard then skips the setter body, and no hooks fire.
            petroSIM_Objects.ObjectID = objectID;
            return petroSIM_Objects;
        }

        #endregion

        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> CollectionID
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
        private global::System.Nullable<global::System.Int64> _CollectionID;
        partial void OnCollectionIDChanging(global::System.Nullable<global::System.Int64> value);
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
                // This guard works like the one on PetroSIM_ObjectDataDisplay.ObjectID.
                // Re-assigning the same key is a no-op, and a different key reaches the tracker,
                // which refuses it on an attached entity.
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
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> Revision
        {
            get
            {
                return _Revision;
            }
            set
            {
                OnRevisionChanging(value);
                ReportPropertyChanging("Revision");
                // The revision is stored exactly as given. Nothing in this class increments it or
                // checks it against another value.
                _Revision = StructuralObject.SetValidValue(value, "Revision");
                ReportPropertyChanged("Revision");
                OnRevisionChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _Revision;
        partial void OnRevisionChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnRevisionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FlowsheetName
        {
            get
            {
                return _FlowsheetName;
            }
            set
            {
                OnFlowsheetNameChanging(value);
                ReportPropertyChanging("FlowsheetName");
                // Null and empty strings are both accepted for the flowsheet name, because the
                // true argument allows null.
                _FlowsheetName = StructuralObject.SetValidValue(value, true, "FlowsheetName");
                ReportPropertyChanged("FlowsheetName");
                OnFlowsheetNameChanged();
            }
        }
        private global::System.String _FlowsheetName;
        partial void OnFlowsheetNameChanging(global::System.String value);
        partial void OnFlowsheetNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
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
                // There is no equality guard, so repeating the same name still raises
                // notifications and both partial hooks.
                _ObjectName = StructuralObject.SetValidValue(value, true, "ObjectName");
                ReportPropertyChanged("ObjectName");
                OnObjectNameChanged();
            }
        }
        private global::System.String _ObjectName;
        partial void OnObjectNameChanging(global::System.String value);
        partial void OnObjectNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String TaggedName
        {
            get
            {
                return _TaggedName;
            }
            set
            {
                OnTaggedNameChanging(value);
                ReportPropertyChanging("TaggedName");
                // This value is stored independently of DBSourceTaggedName and ObjectName. No code
                // here derives one from another.
                _TaggedName = StructuralObject.SetValidValue(value, true, "TaggedName");
                ReportPropertyChanged("TaggedName");
                OnTaggedNameChanged();
            }
        }
        private global::System.String _TaggedName;
        partial void OnTaggedNameChanging(global::System.String value);
        partial void OnTaggedNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String DBSourceTaggedName
        {
            get
            {
                return _DBSourceTaggedName;
            }
            set
            {
                OnDBSourceTaggedNameChanging(value);
                ReportPropertyChanging("DBSourceTaggedName");
                // Like the other nullable strings, it is accepted and stored unchanged, null
                // included.
                _DBSourceTaggedName = StructuralObject.SetValidValue(value, true, "DBSourceTaggedName");
                ReportPropertyChanged("DBSourceTaggedName");
                OnDBSourceTaggedNameChanged();
            }
        }
        private global::System.String _DBSourceTaggedName;
        partial void OnDBSourceTaggedNameChanging(global::System.String value);
        partial void OnDBSourceTaggedNameChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnTypeChanging(value);
                ReportPropertyChanging("Type");
                // The type text is free-form here. Nothing in this class limits it to known
                // values.
                _Type = StructuralObject.SetValidValue(value, true, "Type");
                ReportPropertyChanged("Type");
                OnTypeChanged();
            }
        }
        private global::System.String _Type;
        partial void OnTypeChanging(global::System.String value);
        partial void OnTypeChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> ParentObject
        {
            get
            {
                return _ParentObject;
            }
            set
            {
                OnParentObjectChanging(value);
                ReportPropertyChanging("ParentObject");
                // This setter stores only the number. It does not read or write the association
                // behind PetroSIM_Objects2 and PetroSIM_Objects1.
                _ParentObject = StructuralObject.SetValidValue(value, "ParentObject");
                ReportPropertyChanged("ParentObject");
                OnParentObjectChanged();
            }
        }
        private global::System.Nullable<global::System.Int64> _ParentObject;
        partial void OnParentObjectChanging(global::System.Nullable<global::System.Int64> value);
        partial void OnParentObjectChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String FluidPackage
        {
            get
            {
                return _FluidPackage;
            }
            set
            {
                OnFluidPackageChanging(value);
                ReportPropertyChanging("FluidPackage");
                // The text is stored as given. Nothing here looks it up or checks it.
                _FluidPackage = StructuralObject.SetValidValue(value, true, "FluidPackage");
                ReportPropertyChanged("FluidPackage");
                OnFluidPackageChanged();
            }
        }
        private global::System.String _FluidPackage;
        partial void OnFluidPackageChanging(global::System.String value);
        partial void OnFluidPackageChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SubFlowsheet
        {
            get
            {
                return _SubFlowsheet;
            }
            set
            {
                OnSubFlowsheetChanging(value);
                ReportPropertyChanging("SubFlowsheet");
                // This is a plain string. Nothing in this class resolves it to another
                // PetroSIM_Objects entity.
                _SubFlowsheet = StructuralObject.SetValidValue(value, true, "SubFlowsheet");
                ReportPropertyChanged("SubFlowsheet");
                OnSubFlowsheetChanged();
            }
        }
        private global::System.String _SubFlowsheet;
        partial void OnSubFlowsheetChanging(global::System.String value);
        partial void OnSubFlowsheetChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int64> OwnerObject
        {
            get
            {
                return _OwnerObject;
            }
            set
            {
                OnOwnerObjectChanging(value);
                ReportPropertyChanging("OwnerObject");
                // This class also has an ObjectData collection reached through a separate owner
                // association, PetroSIM_ObjectData1. This setter does not update that collection.
                _OwnerObject = StructuralObject.SetValidValue(value, "OwnerObject");
                ReportPropertyChanged("OwnerObject");
                OnOwnerObjectChanged();
            }
        }
        private global::System.Nullable<global::System.Int64> _OwnerObject;
        partial void OnOwnerObjectChanging(global::System.Nullable<global::System.Int64> value);
        partial void OnOwnerObjectChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // The description accepts null or any text and always raises both notifications.
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Int32> ObjectStatus
        {
            get
            {
                return _ObjectStatus;
            }
            set
            {
                OnObjectStatusChanging(value);
                ReportPropertyChanging("ObjectStatus");
                // The status is a nullable integer, stored as given. Its values are not checked
                // here.
                _ObjectStatus = StructuralObject.SetValidValue(value, "ObjectStatus");
                ReportPropertyChanged("ObjectStatus");
                OnObjectStatusChanged();
            }
        }
        private global::System.Nullable<global::System.Int32> _ObjectStatus;
        partial void OnObjectStatusChanging(global::System.Nullable<global::System.Int32> value);
        partial void OnObjectStatusChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Colle__0519C6AF", "PetroSIM_Collections")]
        public PetroSIM_Collections PetroSIM_Collections
        {
            get
            {
                // EntityObject implements IEntityWithRelationships explicitly, so the cast is
                // needed to reach RelationshipManager. The relationship name passed here is the
                // namespace plus the attribute's name. The strings are only checked at run time,
                // so they must match the model exactly. Value is null when no related entity is
                // present.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__0519C6AF", "PetroSIM_Collections").Value;
            }
            // Setting Value replaces this end of the association. Assigning null removes the link,
            // and the state manager fixes up the other end's collection when both entities are
            // tracked.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__0519C6AF", "PetroSIM_Collections").Value = value;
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
                // This returns the reference object itself rather than its Value, so callers can
                // reach its loading methods and its EntityKey.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__0519C6AF", "PetroSIM_Collections");
            }
            set
            {
                // A null assignment is ignored and the existing reference stays. A non-null
                // reference is handed to the relationship manager as this end of the association.
                // This property carries DataMember without the XML and SOAP ignores, so it travels
                // in data-contract serialization.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Collections>("NORVOTOR.Data.FK__PetroSIM___Colle__0519C6AF", "PetroSIM_Collections", value);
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
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Objec__0BC6C43E", "PetroSIM_ObjectData")]
        public EntityCollection<PetroSIM_ObjectData> PetroSIM_ObjectData
        {
            get
            {
                // This collection and PetroSIM_ObjectData1 hold the same entity type through two
                // different associations. Adding an item here does not add it to the other
                // collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_ObjectData>("NORVOTOR.Data.FK__PetroSIM___Objec__0BC6C43E", "PetroSIM_ObjectData");
            }
            set
            {
                // A null assignment leaves the current collection in place. Only a non-null
                // collection is handed to the relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_ObjectData>("NORVOTOR.Data.FK__PetroSIM___Objec__0BC6C43E", "PetroSIM_ObjectData", value);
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
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Owner__0CBAE877", "PetroSIM_ObjectData")]
        public EntityCollection<PetroSIM_ObjectData> PetroSIM_ObjectData1
        {
            get
            {
                // The target role has the same name as in PetroSIM_ObjectData. It is the different
                // relationship name that makes this a separate collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_ObjectData>("NORVOTOR.Data.FK__PetroSIM___Owner__0CBAE877", "PetroSIM_ObjectData");
            }
            set
            {
                // This works like the PetroSIM_ObjectData setter: null is ignored, and a non-null
                // collection is handed to the relationship manager for this association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_ObjectData>("NORVOTOR.Data.FK__PetroSIM___Owner__0CBAE877", "PetroSIM_ObjectData", value);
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
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Paren__060DEAE8", "PetroSIM_Objects1")]
        public EntityCollection<PetroSIM_Objects> PetroSIM_Objects1
        {
            get
            {
                // This association links PetroSIM_Objects to PetroSIM_Objects. This collection is
                // its many end, under role PetroSIM_Objects1, and PetroSIM_Objects2 is the single
                // end of the same relationship. Adding an object here, when tracked, sets that
                // object's PetroSIM_Objects2 to this instance.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Paren__060DEAE8", "PetroSIM_Objects1");
            }
            set
            {
                // A null assignment does nothing. A non-null collection becomes this end of the
                // association between objects.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Paren__060DEAE8", "PetroSIM_Objects1", value);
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
        [EdmRelationshipNavigationPropertyAttribute("NORVOTOR.Data", "FK__PetroSIM___Paren__060DEAE8", "PetroSIM_Objects")]
        public PetroSIM_Objects PetroSIM_Objects2
        {
            get
            {
                // This reads the single end of the same association behind PetroSIM_Objects1,
                // under role PetroSIM_Objects. If it holds P, this instance appears in
                // P.PetroSIM_Objects1 once the state manager fixes up both ends.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Paren__060DEAE8", "PetroSIM_Objects").Value;
            }
            // Assigning a new instance moves this object from the old related collection to the
            // new one when tracked. Assigning null detaches it from any.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Paren__060DEAE8", "PetroSIM_Objects").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<PetroSIM_Objects> PetroSIM_Objects2Reference
        {
            get
            {
                // This returns the EntityReference for the single end of the association, which
                // exposes its EntityKey and loading methods rather than the entity.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Paren__060DEAE8", "PetroSIM_Objects");
            }
            set
            {
                // As with PetroSIM_CollectionsReference, null is ignored. A non-null reference is
                // handed to the relationship manager as this end of the association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<PetroSIM_Objects>("NORVOTOR.Data.FK__PetroSIM___Paren__060DEAE8", "PetroSIM_Objects", value);
                }
            }
        }

        #endregion

    }

    #endregion
}
