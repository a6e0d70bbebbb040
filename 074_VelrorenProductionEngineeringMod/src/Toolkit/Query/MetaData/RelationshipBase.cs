/*
 * Holds the metadata of one relationship between a source and a target entity definition, with
 * each cardinality and key. The constructors come in two pairs: one form receives the target
 * entity and key as objects, the other receives only their names and leaves the objects null. In
 * the name form, the TargetEntity getter looks the entity up through the model on first read and
 * caches it, and TargetEntityKey then resolves the key on that entity. Both getters resolve and
 * cache on first read without any locking.
 */
using System.Collections;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
  /// <summary>
  /// represents a soft relationship between entities
  /// </summary>
  public class RelationshipBase : IRelationship, ISeabedRelationship
  {
    #region Constructors
    /// <summary>
    /// Object form: the target entity and key are stored as given. The target names stay null, and
    /// IsCascade and IsControl stay false.
    /// </summary>
    protected RelationshipBase(IModel model
          , string name
          , bool associative
          , string description
          , RelationshipType relationshipType
          , Cardinality sourceCardinality
          , IEntityDefinition sourceEntity
          , IEntityKey sourceEntityKey
          , Cardinality targetCardinality
          , IEntityDefinition targetEntity
          , IEntityKey targetEntityKey)
    {
      m_Model = model;
      m_Name = name;
      m_Associative = associative;
      m_Description = description;
      m_RelationshipType = relationshipType;
      m_SourceCardinality = sourceCardinality;
      m_SourceEntity = sourceEntity;
      m_SourceEntityKey = sourceEntityKey;
      m_TargetCardinality = targetCardinality;
      m_TargetEntity = targetEntity;
      m_TargetEntityKey = targetEntityKey;
    }
    /// <summary>
    /// Name form: m_TargetEntity and m_TargetEntityKey stay null, so the first read of TargetEntity
    /// or TargetEntityKey resolves them through model. The model must therefore be non-null by the
    /// time either getter is called.
    /// </summary>
    protected RelationshipBase(IModel model
          , string name
          , bool associative
          , string description
          , RelationshipType relationshipType
          , Cardinality sourceCardinality
          , IEntityDefinition sourceEntity
          , IEntityKey sourceEntityKey
          , Cardinality targetCardinality
          , string targetEntityName
          , string targetKeyName)
    {
      m_Model = model;
      m_Name = name;
      m_Associative = associative;
      m_Description = description;
      m_RelationshipType = relationshipType;
      m_SourceCardinality = sourceCardinality;
      m_SourceEntity = sourceEntity;
      m_SourceEntityKey = sourceEntityKey;
      m_TargetCardinality = targetCardinality;
      m_TargetEntityName = targetEntityName;
      m_TargetKeyName = targetKeyName;
    }
    /// <summary>
    /// Same as the first object form, but also sets the cascade and control flags that the shorter
    /// overloads leave false.
    /// </summary>
    protected RelationshipBase(IModel model
        , string name
        , bool associative
        , string description
        , RelationshipType relationshipType
        , Cardinality sourceCardinality
        , IEntityDefinition sourceEntity
        , IEntityKey sourceEntityKey
        , Cardinality targetCardinality
        , IEntityDefinition targetEntity
        , IEntityKey targetEntityKey
        , bool isCascade
        , bool isControl)
    {
      m_Model = model;
      m_Name = name;
      m_Associative = associative;
      m_Description = description;
      m_RelationshipType = relationshipType;
      m_SourceCardinality = sourceCardinality;
      m_SourceEntity = sourceEntity;
      m_SourceEntityKey = sourceEntityKey;
      m_TargetCardinality = targetCardinality;
      m_TargetEntity = targetEntity;
      m_TargetEntityKey = targetEntityKey;
      m_IsCascade = isCascade;
      m_IsControl = isControl;
    }
    /// <summary>
    /// Same as the name form, but also sets the cascade and control flags.
    /// </summary>
    protected RelationshipBase(IModel model
        , string name
        , bool associative
        , string description
        , RelationshipType relationshipType
        , Cardinality sourceCardinality
        , IEntityDefinition sourceEntity
        , IEntityKey sourceEntityKey
        , Cardinality targetCardinality
        , string targetEntityName
        , string targetKeyName
        , bool isCascade
        , bool isControl)
    {
      m_Model = model;
      m_Name = name;
      m_Associative = associative;
      m_Description = description;
      m_RelationshipType = relationshipType;
      m_SourceCardinality = sourceCardinality;
      m_SourceEntity = sourceEntity;
      m_SourceEntityKey = sourceEntityKey;
      m_TargetCardinality = targetCardinality;
      m_TargetEntityName = targetEntityName;
      m_TargetKeyName = targetKeyName;
      m_IsCascade = isCascade;
      m_IsControl = isControl;
    }
    #endregion

    #region IRelationshipDefinition Members

    public bool Associative // read-only
    {
      get
      {
        return m_Associative;
      }
    }

    public string Description // read-only
    {
      get
      {
        return m_Description;
      }
    }

    /// <summary>
    /// Returns the same stored name as Name, because no separate inverse name is kept.
    /// </summary>
    public string InverseRelationshipName // read-only
    {
      get
      {
        return m_Name;
      }
    }

    public IModel Model // read-only
    {
      get
      {
        return m_Model;
      }
    }

    public string Name // read-only
    {
      get
      {
        return m_Name;
      }
    }

    public IDictionary Properties // read-only
    {
      get
      {
        // Builds a new empty Hashtable on every read, so entries a caller adds to the returned
        // dictionary are not kept between calls.
        return new global::System.Collections.Hashtable();
      }
    }

    public RelationshipType RelationshipType // read-only
    {
      get
      {
        return m_RelationshipType;
      }
    }

    public Cardinality SourceCardinality // read-only
    {
      get
      {
        return m_SourceCardinality;
      }
    }

    public IEntityDefinition SourceEntity // read-only
    {
      get
      {
        return m_SourceEntity;
      }
    }

    public IEntityKey SourceEntityKey // read-only
    {
      get
      {
        return m_SourceEntityKey;
      }
    }

    public Cardinality TargetCardinality // read-only
    {
      get
      {
        return m_TargetCardinality;
      }
    }

    public IEntityDefinition TargetEntity // read-only
    {
      get
      {
        // The lookup runs only while the cached field is null. A name form whose model returns
        // null for the name therefore repeats the lookup on every read.
        if (m_TargetEntity == null)
          m_TargetEntity = m_Model.GetEntity(m_TargetEntityName);
        return m_TargetEntity;
      }
    }

    public IEntityKey TargetEntityKey // read-only
    {
      get
      {
        // Reads TargetEntity first, so a name-form instance may resolve both the entity and then
        // the key in one call. The cast requires the resolved entity to derive from
        // EntityDefinitionBase; otherwise an InvalidCastException is thrown. The key found by
        // m_TargetKeyName is cached like the entity.
        if (m_TargetEntityKey == null)
          m_TargetEntityKey = ((EntityDefinitionBase)TargetEntity).GetKey(m_TargetKeyName);
        return m_TargetEntityKey;
      }
    }

    #endregion

    #region RelationshipDefinition Property and Methods
    /// <summary>
    /// This property holds the Cascaded flag information of the relation ship 
    /// </summary>
    public bool IsCascade
    {
      // Only the two constructors that take isCascade and isControl set these flags; instances
      // built any other way report false.
      get { return m_IsCascade; }
    }
    /// <summary>
    /// This property holds the IsControl flag information of the relation ship 
    /// </summary>
    public bool IsControl
    {
      get { return m_IsControl; }
    }
    #endregion RelationshipDefinition Property and Methods  

    #region Member Variables

    private IModel m_Model;
    private string m_Name;
    private bool m_Associative;
    private string m_Description;
    private RelationshipType m_RelationshipType;
    private Cardinality m_SourceCardinality;
    private IEntityKey m_SourceEntityKey;
    private IEntityDefinition m_SourceEntity;
    private Cardinality m_TargetCardinality;
    /// <summary>
    /// These two cache fields are set either by the object-form constructors or lazily by their
    /// getters in the name form.
    /// </summary>
    private IEntityKey m_TargetEntityKey;
    private IEntityDefinition m_TargetEntity;
    /// <summary>
    /// These names are read only when the matching object field is still null, that is, in the
    /// name-form constructors.
    /// </summary>
    private string m_TargetEntityName;
    private string m_TargetKeyName;
    private bool m_IsCascade;
    private bool m_IsControl;
    #endregion

  }

}
