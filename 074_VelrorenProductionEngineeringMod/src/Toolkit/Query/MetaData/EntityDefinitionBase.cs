#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
#endregion

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
    /// <summary>
    /// Filled in after construction through SetAttributes, SetKeys, SetRelationships and
    /// SetRestrictingRelationships, each accepted once. Attribute and relationship lookups need
    /// their setter to have run first.
    /// </summary>
    public class EntityDefinitionBase : IEntityDefinition, IComparable
    {
        /// <summary>
        /// Always contains a valid model reference.
        /// </summary>
        private IModel                  m_Model = null;
        // the base entity or null
        private IEntityDefinition       m_BaseEntity = null;
        /// <summary>
        /// Holds the local and inherited attributes keyed by name.
        /// </summary>
        private Dictionary<string, IAttributeDefinition> m_Attributes = null;
        /// <summary>
        /// Holds the locally defined attributes.
        /// </summary>
        private IAttributeDefinition[]  m_LocalAttributes = null;
        // true if a bulk entity
        private bool                    m_Bulk = false;
        // contains a human readable description
        private string                  m_Description = null;
        // foreign key stuff
        private IEntityKey[]            m_ForeignKeys = null;
        // primary key stuff
        private IEntityKey              m_PrimaryKey = null;
        // natural key stuff
        private IEntityKey[]            m_NaturalKeys = null;
        /// <summary>
        /// Holds the local and inherited relationships.
        /// </summary>
        private IRelationship[]         m_Relationships = null;
        /// <summary>
        /// Holds the locally defined relationships.
        /// </summary>
        private IRelationship[]         m_LocalRelationships = null;
        // entitity modifier
        private EntityModifier          m_Modifier = null;
        private string                  m_Name = null;
        // entitity scope
        private EntityScope             m_Scope;
        /// <summary>
        /// Cache all restricting relationships where this entity is the destination.
        /// Note that SetRestrictingRelationships can override this prior to first use
        /// to cut down on unnecessary calculations.
        /// </summary>
        private IRelationship[]         m_RestrictingRelationships = ms_NoRelationships;

        // helper variable to hold volatile attributes after a first iteration over the child object model so we can get the names most efficiently
        private HashSet<string> m_VolatileAttributes = null;

        /// <summary>
        /// Holds the non-association outgoing relationships.
        /// </summary>
        private IRelationship[] m_OutgoingRelationships;

        /// <summary>
        /// An empty array of relationships.
        /// </summary>
        private static IRelationship[] ms_NoRelationships = new IRelationship[ 0 ];

        //####################################################################//

        protected EntityDefinitionBase( IModel model, string name, IEntityDefinition baseEntity, bool bulk, string description, EntityModifier modifier, EntityScope scope )
        {
            this.m_Model = model;
            this.m_Name = name;
            this.m_BaseEntity = baseEntity;
            this.m_Bulk = bulk;
            this.m_Description = description;
            this.m_Modifier = modifier;
            this.m_Scope = scope;
        }

        /// <summary>
        /// Makes an entity-owned copy of each inherited attribute whose name is not in skipAttrs.
        /// For example, inherited {Id, Name} with skip {Name, Size} copies only Id. The capacity
        /// also covers the local attributes the caller appends afterwards. Each inherited attribute
        /// must be an AttributeDefinitionBase, or the cast throws.
        /// </summary>
        private List <IAttributeDefinition> CopyDownAttributes(IList <IAttributeDefinition> inheritedAttributes, IList <IAttributeDefinition> skipAttrs)
        {
            List <IAttributeDefinition> copiedDownAttrs = new List <IAttributeDefinition>(inheritedAttributes.Count + skipAttrs.Count);

            List <string> skipAttrNames = new List <string>(skipAttrs.Count);
            foreach (IAttributeDefinition o in skipAttrs) skipAttrNames.Add(o.Name);

            for (int i = 0; i < inheritedAttributes.Count; i ++)
            {
                AttributeDefinitionBase  inheritedAttr  = (AttributeDefinitionBase)inheritedAttributes[i];
                if (! skipAttrNames.Contains(inheritedAttr.Name))
                {
                    // The copy is owned by this entity, so its Entity, Equals and CompareTo differ
                    // from the base entity's attribute.
                    AttributeDefinitionBase copiedAttr = new AttributeDefinitionBase(this, inheritedAttr.Name, inheritedAttr.DataType, inheritedAttr.Optionality, inheritedAttr.Description);
                    // The copy shares the inherited attribute's property dictionary instead of
                    // getting its own.
                    copiedAttr.SetProperties(inheritedAttr.Properties);

                    copiedDownAttrs.Add(copiedAttr);
                }
            }

            return copiedDownAttrs;
        }

        /// <summary>
        /// Helper to initialize autonomous assets.
        /// </summary>
        /// <param name="localAttributes">One or more attribute definitions that are
        /// implemented by this entity alone.</param>
        /// <param name="inheritedAttributes">One or attribute definitions that are
        /// implemented by this entity and its base entity.</param>
        /// <exception cref="InvalidOperationException" />
        public void SetAttributes( IAttributeDefinition[] localAttributes, IAttributeDefinition[] inheritedAttributes )
        {
            // A second call throws, even with the same arrays.
            if ( this.m_LocalAttributes != null || this.m_Attributes != null )
                throw new InvalidOperationException( ResourceHelper.Exception_AlreadySet );

            this.m_LocalAttributes = localAttributes;

            // Locals are skipped during the copy and appended after it, so a local attribute
            // replaces an inherited one with the same name. Result: inherited {Id, Name} plus
            // local {Name, Size} gives Id, Name(local), Size.
            List <IAttributeDefinition> allAttributes = CopyDownAttributes(inheritedAttributes, localAttributes);
            allAttributes.AddRange(localAttributes);

            // Names are keyed case-sensitively. Two local attributes with the same name make
            // ToDictionary throw ArgumentException.
            this.m_Attributes = allAttributes.ToDictionary( x => x.Name );
        }

        /// <summary>
        /// Helper to initialize keyed assets.
        /// </summary>
        /// <param name="primaryKey">The primary key or null</param>
        /// <param name="naturalKeys">Zero or more natural keys or null</param>
        /// <param name="foreignKeys">Zero or more foreign keys or null</param>
        /// <exception cref="InvalidOperationException" />
        public void SetKeys( IEntityKey primaryKey, IEntityKey[] naturalKeys,
            IEntityKey[] foreignKeys )
        {
            // A call where all three arguments are null leaves the fields null, so a later call is
            // still accepted.
            if ( this.m_PrimaryKey != null
                || this.m_NaturalKeys != null
                || this.m_ForeignKeys != null )
                throw new InvalidOperationException( ResourceHelper.Exception_AlreadySet );

            this.m_PrimaryKey = primaryKey;
            this.m_NaturalKeys = naturalKeys;
            this.m_ForeignKeys = foreignKeys;
        }

        public void SetRelationships( IRelationship[] localRelationships, IRelationship[] inheritedRelationships )
        {
            if ( this.m_LocalRelationships != null || this.m_Relationships != null )
                throw new InvalidOperationException( ResourceHelper.Exception_AlreadySet );

            this.m_LocalRelationships = localRelationships;
            // Inherited relationships come first, then local ones. For example, 2 inherited plus 3
            // local gives 5, with the locals at indices 2 to 4.
            this.m_Relationships = new IRelationship[ localRelationships.Length + inheritedRelationships.Length ];
            inheritedRelationships.CopyTo( this.m_Relationships, 0 );
            localRelationships.CopyTo( this.m_Relationships, inheritedRelationships.Length );

            List<IRelationship> outgoingNonAssociations = new List<IRelationship>( this.m_Relationships.Length );
            foreach (IRelationship relation in this.m_Relationships)
            {
                // Keeps non-association relationships whose source is this entity or any ancestor
                // along the Parent chain.
                if (relation.RelationshipType != RelationshipType.ASSOCIATION)
                {
                    bool foundOutgoing = (this == relation.SourceEntity);
                    if (!foundOutgoing)
                    {
                        IEntityDefinition ed = this.Parent;
                        while (ed != null)
                        {
                            if (ed == relation.SourceEntity)
                            {
                                foundOutgoing = true;
                                break;
                            }
                            else
                            {
                                ed = ed.Parent;
                            }
                        }
                    }
                    if (foundOutgoing)
                    {
                        outgoingNonAssociations.Add(relation);
                    }
                }
            }

            this.m_OutgoingRelationships = outgoingNonAssociations.ToArray();

        }

        public void SetRestrictingRelationships( IRelationship[] restrictingRelationships )
        {
            // Accepted only while the field holds the shared empty default or null.
            if ( this.m_RestrictingRelationships != null && this.m_RestrictingRelationships != ms_NoRelationships )
                throw new InvalidOperationException( ResourceHelper.Exception_AlreadySet );

            this.m_RestrictingRelationships = restrictingRelationships;
        }

        /// <summary>
        /// Get the attribute that implements this entity whose name
        /// matches.  Local attributes take precedence over inherited
        /// attributes with the same name (the opposite of relationships).
        /// </summary>
        /// <param name="name"></param>
        /// <returns>Null if no attribute matches.</returns>
        public IAttributeDefinition GetAttribute( string name )
        {
            IAttributeDefinition tgt = null;
            // The match is exact and case-sensitive, unlike GetRelationship. A missing name
            // returns null.
            if (!this.m_Attributes.TryGetValue(name, out tgt))
            {
                return null;
            }

            return tgt;
        }

        public IRelationship GetRelationship( string name )
        {
            // Array.Find returns the first match, and inherited relationships come first, so an
            // inherited one wins over a local one with the same name. Names are compared
            // ordinally, ignoring case. A null array throws ArgumentNullException.
            return Array.Find( this.m_Relationships,
                delegate( IRelationship relation )
                {
                    return String.Compare( relation.Name, name, StringComparison.OrdinalIgnoreCase ) == 0;
                } );
        }

        public bool IsA( IEntityDefinition entityDef )
        {
            // entityDef is an interface type, so this is a reference comparison. The result is
            // true for this entity or any ancestor in the base chain.
            if ( this == entityDef )
                return true;

            return m_BaseEntity == null ? false : m_BaseEntity.IsA( entityDef );
        }

        //####################################################################//
        #region IEntityDefinition interface

        /// <summary>
        /// Returns all the attribute names associated with this entity including
        /// inherited and local attributes, the earliest inherited attributes first.
        /// </summary>
        public string[] AttributeNames
        {
            // Each read builds a new array, so changing it does not affect the entity.
            get { return this.m_Attributes.Keys.ToArray(); }
        }

        /// <summary>
        /// Returns all the attributes associated with this entity including
        /// inherited and local attributes, the earliest inherited attributes first.
        /// </summary>
        public IAttributeDefinition[] Attributes
        {
            get { return this.m_Attributes.Values.ToArray(); }
        }

        public bool Bulk
        {
            get 
            {
                return this.m_Bulk;    
            }
        }

        public string Description
        {
            get 
            {
                return this.m_Description;    
            }
        }

        public IEntityKey[] ForeignKeys
        {
            get 
            {
                return this.m_ForeignKeys;
            }
        }

        public string[] LocalAttributeNames
        {
            get
            {
                // This throws ArgumentNullException until SetAttributes has run.
                return Array.ConvertAll( this.m_LocalAttributes,
                    delegate( IAttributeDefinition attr ) { return attr.Name; } );
            }
        }

        public IAttributeDefinition[] LocalAttributes
        {
            get 
            {
                return this.m_LocalAttributes;    
            }
        }

        public IRelationship[] LocalRelationships
        {
            get
            {
                return m_LocalRelationships;
            }
        }

        public IRelationship[] RestrictingRelationships
        {
            get
            {
                return m_RestrictingRelationships;
            }
        }

        public IModel Model
        {
            get 
            {
                return this.m_Model;    
            }
        }

        public EntityModifier Modifier
        {
            get 
            {
                return this.m_Modifier;    
            }
        }

        public string Name
        {
            get 
            {
                return this.m_Name;    
            }
        }

        public IEntityKey[] NaturalKeys
        {
            get
            {
                return this.m_NaturalKeys;
            }
        }

        public IEntityDefinition Parent
        {
            get 
            {
                return this.m_BaseEntity;    
            }
        }

        public IEntityKey PrimaryKey
        {
            get
            {
                return this.m_PrimaryKey;
            }
        }

        public IDictionary Properties
        {
            get
            {
                // Entities keep no properties. Each read returns a new empty Hashtable, so values
                // written into it are lost.
                return new global::System.Collections.Hashtable();
            }
        }

        public IRelationship[] Relationships
        {
            get 
            {
                return this.m_Relationships;    
            }
        }

        public IRelationship[] NonAssocOutgoingRelationships
        {
            get
            {
                return m_OutgoingRelationships;
            }
        }

        /// <summary>
        /// Checks if an attribute of an entity is volatile.
        /// </summary>
        /// <param name="attributeName">Name of the attribute whose volatility should be checked</param>
        /// <returns>true if attribute is volatile; false, otherwise</returns>
        public bool IsVolatile(string attributeName)
        {
            // update the cached list of volatile attributes once if not done in the past
            if (this.m_VolatileAttributes == null)
            {
                // Concurrent first callers may each build a set, and the last one stored wins. The
                // sets all have the same contents. The set reflects the properties at the first
                // call, so later "Changeable" changes are not seen.
                Interlocked.Exchange(ref this.m_VolatileAttributes, new HashSet<string>(this.VolatileAttributes.Select(x => x.Name)));
            }

            return this.m_VolatileAttributes.Contains(attributeName);
        }

        public EntityScope Scope
        {
            get
            {
                return m_Scope;
            }
        }

        public bool IsUnionSubType
        {
            get
            {
                // An instantiable entity whose parent is FINAL is stored in the parent's table.
                // For example, INSTANTIABLE "Circle" under FINAL "Shape" gives TableName "Shape".
                return ( this.Modifier == EntityModifier.INSTANTIABLE
                    && this.Parent != null
                    && this.Parent.Modifier == EntityModifier.FINAL );
            }
        }

        public string TableName
        {
            get
            {
                if (this.IsUnionSubType)
                {
                    return this.Parent.TableName;
                }
                else
                {
                    return this.Name;
                }
            }
        }

        /// <summary>
        /// This property is deprecated and will disappear in the future.
        /// </summary>
        public string Version
        {
            get { return string.Empty; }
        }

        #endregion

        #region IComparable interface

        public int CompareTo( object obj )
        {
            IEntityDefinition e = obj as IEntityDefinition;
            if ( e != null )
            {
                // Entities are ordered by model, then by name. Equals relies on this, so equal
                // entities share both model and name.
                int result = this.Model.CompareTo( e.Model );
                return result == 0 ? this.Name.CompareTo( e.Name ) : result;
            }
            throw new ArgumentException( ResourceHelper.Compare_InvalidEntityArgument( obj.ToString() ) );
        }

        #endregion

        #region C# comparison operators

        public override bool Equals( object obj )
        {
            return obj is IEntityDefinition && this.CompareTo( obj ) == 0;
        }

        public override int GetHashCode()
        {
            // The hash uses the name only, which is consistent with Equals because equal entities
            // share a name.
            return Name.GetHashCode();
        }

        public static bool operator == ( EntityDefinitionBase e1, EntityDefinitionBase e2 )
        {
            // Both casts to object force reference comparison, which avoids recursing into this
            // operator.
            if ( (object) e1 == (object) e2 )
                return true;
            if ( (object) e1 == null || (object) e2 == null )
                return false;

            return e1.Equals( e2 );
        }

        public static bool operator != ( EntityDefinitionBase e1, EntityDefinitionBase e2 )
        {
            return ! ( e1 == e2 );
        }

        public static bool operator < ( EntityDefinitionBase e1, EntityDefinitionBase e2 )
        {
            if ( (object) e1 == null )
                throw new ArgumentNullException( "e1" );
            if ( (object) e2 == null )
                throw new ArgumentNullException( "e2" );

            return e1.CompareTo( e2 ) < 0;
        }

        public static bool operator > ( EntityDefinitionBase e1, EntityDefinitionBase e2 )
        {
            if ( (object) e1 == null )
                throw new ArgumentNullException( "e1" );
            if ( (object) e2 == null )
                throw new ArgumentNullException( "e2" );

            return e1.CompareTo( e2 ) > 0;
        }

        #endregion

        public IEntityKey GetKey( string name )
        {
            // The primary lookup ignores the name. Natural and foreign keys are searched only when
            // the entity has no primary key.
            IEntityKey k = GetKey(name, EntityKeyType.PRIMARY);
            if (k == null)
            {
                k = GetKey(name, EntityKeyType.NATURAL);
                if (k == null)
                {
                    k = GetKey(name, EntityKeyType.FOREIGN);
                }
            }
            return k;
        }

        public IEntityKey GetKey( string name, EntityKeyType keyType )
        {
            if ( name == null )
                throw new ArgumentNullException( "name" );
            if ( keyType == null )
                throw new ArgumentNullException( "keyType" );

            // The name is not checked against the primary key. Any non-null name returns it, or
            // returns null when none was set.
            if ( keyType == EntityKeyType.PRIMARY )
                return this.PrimaryKey;
            if ( keyType == EntityKeyType.FOREIGN )
                return this.ForeignKeys == null ? null : Array.Find( this.ForeignKeys, delegate( IEntityKey k ) { return k.Name == name; } );
            if ( keyType == EntityKeyType.NATURAL )
                return this.NaturalKeys == null ? null : Array.Find( this.NaturalKeys, delegate( IEntityKey k ) { return k.Name == name; } );

            throw new ArgumentException( ResourceHelper.Exception_InvalidKeyType( keyType.ToString() ), "keyType" );
        }

        /// <summary>
        /// Returns the volatile attributes of this entity efficiently by using an iterator
        /// </summary>
        private IEnumerable<IAttributeDefinition> VolatileAttributes
        {
            get
            {
                foreach (IAttributeDefinition attr in this.Attributes)
                {
                    // An attribute counts as volatile only if its entry is a ChangeableType equal
                    // to Volatile. A missing entry or a value of another type is skipped.
                    object vol = attr.Properties["Changeable"];
                    if (vol is ChangeableType && ((ChangeableType)vol) == ChangeableType.Volatile)
                    yield return attr;
                }
            }
        }
    }
}
