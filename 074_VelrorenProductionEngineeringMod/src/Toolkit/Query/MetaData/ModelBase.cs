/*
 * Holds entity definitions that are built lazily. A subclass registers a creator delegate per name
 * through AddEntityCreator, and the first lookup of that name runs the creator, which must call
 * AddEntity to store the definition. GetEntity then swaps any entity whose Parent is the "Assoc_"
 * entity for that parent. Models are compared and made equal by Name, then Version.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
	public class ModelBase : IModel, IComparable
	{
		#region Protected Constructors
		protected ModelBase(string name, string version)
		{
			m_Name = name;
			m_Version = version;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Returns null when neither a stored entity nor a creator exists for name.
		/// </summary>
		public IEntityDefinition GetEntity(string name)
		{
			var entity = GetEntityInternal(name);
			if (IsParentAssoc(entity))
			{
				return entity.Parent;
			}
			return entity;
		}

		public IEntityDefinition GetEntityInternal(string name)
		{
			IEntityDefinition entity;

			// Lookup and creation both run under the entity dictionary lock, so a creator runs at
			// most once per name even when threads race; AddEntity takes no lock of its own. The
			// locks nest dictionary first, then creators, so that order must be kept.
			lock (m_EntityDictionary)
			{
				if (m_EntityDictionary.TryGetValue(name, out entity))
				{
					return entity;
				}
				EntityDefinitionCreator creator;
                lock (m_EntityDefinitionCreators)
				{
					// The creator map uses the default case-sensitive comparer. If a creator is
					// registered as "Part", a lookup of "part" returns null until "Part" has been
					// created; after that the case-insensitive entity dictionary finds it.
					if (!m_EntityDefinitionCreators.TryGetValue(name, out creator))
						return null;
				}
				creator();    // calling creator will call AddEntity which sets entity in m_EntityDictionary
				// Throws KeyNotFoundException if the creator did not add an entity under this
				// name.
				entity = m_EntityDictionary[name];
			}

			return entity;
		}

		public IEntityGroup GetEntityGroup(string groupName)
		{
			throw new NotImplementedException();
		}

		public IRelationship[] GetRelationships()
		{
			throw new NotImplementedException();
		}

		public IRelationship[] GetRelationships(IEntityDefinition entity)
		{
			if (entity == null)
				throw new ArgumentNullException("entity");

			return entity.Relationships;
		}

		public IRelationship[] GetRelationships(string entityName)
		{
			if (entityName == null)
				throw new ArgumentNullException("entityName");

			return GetEntity(entityName).Relationships;
		}

		public IRelationship[] GetRelationships(IEntityDefinition sourceEntity, IEntityDefinition targetEntity)
		{
			throw new NotImplementedException();
		}

		public IRelationship[] GetRelationships(string sourceEntityName, string targetEntityName)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The array is built on the first read and then cached, so creators registered later are
		/// missing from it. Each name passes through GetEntity, so the "Assoc_" entity can appear
		/// once for each of its children.
		/// </summary>
		public IEntityDefinition[] Entities
		{
			get
			{
				if (m_Entities == null)
				{
					// Make an explicit copy of the keys because we iterate through the keys
					// in a framework method that iterates through the persisted objects.  The primary
					// issue is the persisted objects may reference another entity and the key collection
					// here must be loaded before the iteration.  Otherwise - it is enumerating over a collection
					// that is changing because 'GetEntity' drives an insert into the dictionary
					var localIndex = 0;
					string[] entityNames;

					lock (m_EntityDefinitionCreators)
					{
						entityNames = new string[m_EntityDefinitionCreators.Count];
						m_EntityDefinitionCreators.Keys.CopyTo(entityNames, localIndex);
					}

					var entities = new List<IEntityDefinition>(m_EntityDefinitionCreators.Count);
					foreach (var entityName in entityNames)
					{
						entities.Add(GetEntity(entityName));
					}

					m_Entities = entities.ToArray();
				}
				return m_Entities;
			}
		}

		public string[] EntityGroupNames
		{
			get { throw new NotImplementedException(); }
		}

		public IEntityGroup[] EntityGroups
		{
			get { throw new NotImplementedException(); }
		}

		public IIdentity[] EntityIdentities
		{
			get { throw new NotImplementedException(); }
		}

		public string Name
		{
			get { return m_Name; }
		}

		public string[] RelationshipNames
		{
			get { throw new NotImplementedException(); }
		}

		public string Version
		{
			get { return m_Version; }
		}

		public int CompareTo(object obj)
		{
			var model = obj as IModel;

			if (model == null)
			{
				throw new ArgumentException(ResourceHelper.Compare_InvalidKeyArgument(@"IModel"), "obj");
			}

			var result = Name.CompareTo(model.Name);
			// Sorts by Name, then by Version; for example, equal names with versions "1" and "2"
			// give a negative result.
			return result != 0 ? result : Version.CompareTo(model.Version);
		}

		public override bool Equals(object obj)
		{
			// A null or non-IModel argument is not equal; CompareTo would throw for it.
			return obj is IModel && CompareTo(obj) == 0;
		}

		/// <summary>
		/// Hashing on Name alone is consistent, because models that are equal share a Name.
		/// </summary>
		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}

		public static bool operator ==(ModelBase m1, ModelBase m2)
		{
			if (ReferenceEquals(m1, m2)) return true;
			if (ReferenceEquals(m1, null) || ReferenceEquals(m2, null)) return false;
			return (m1.CompareTo(m2) == 0 ? true : false);
		}

		public static bool operator !=(ModelBase m1, ModelBase m2)
		{
			return !(m1 == m2);
		}

		public static bool operator <(ModelBase m1, ModelBase m2)
		{
			if (m1 == null)
				throw new ArgumentNullException("m1");
			if (m2 == null)
				throw new ArgumentNullException("m2");
			return m1.CompareTo(m2) < 0;
		}

		public static bool operator >(ModelBase m1, ModelBase m2)
		{
			if (m1 == null)
				throw new ArgumentNullException("m1");
			if (m2 == null)
				throw new ArgumentNullException("m2");
			return m1.CompareTo(m2) > 0;
		}

		protected void AddEntityCreator(string entityName, EntityDefinitionCreator creator)
		{
            lock (m_EntityDefinitionCreators)
            {
                // Dictionary.Add throws ArgumentException for a name that is already registered.
                m_EntityDefinitionCreators.Add(entityName, creator);
            }
		}

		protected void AddEntity(string entityName, IEntityDefinition entity)
		{
			// Expected to be called from inside a creator while GetEntityInternal holds the
			// dictionary lock. A name that is already present, ignoring case, throws.
			m_EntityDictionary.Add(entityName, entity);
		}
		#endregion
		
		public delegate void EntityDefinitionCreator();		

		#region Private Data
		private string m_Name;
		private string m_Version;
		private IEntityDefinition[] m_Entities;
		
        private readonly Dictionary<string, EntityDefinitionCreator> m_EntityDefinitionCreators = new Dictionary<string, EntityDefinitionCreator>();
		private readonly Dictionary<string, IEntityDefinition> m_EntityDictionary = new Dictionary<string, IEntityDefinition>(StringComparer.OrdinalIgnoreCase);
		/// <summary>
		/// The "Assoc_" entity, stored on the first IsParentAssoc call.
		/// </summary>
		private IEntityDefinition m_AssocEntity;
		#endregion

		#region Accessors
		public IEntityDefinition this[string entityName]
		{
			get { return GetEntity(entityName); }
		}
		#endregion

		#region Private methods
		private bool IsParentAssoc(IEntityDefinition entity)
		{
			if (m_AssocEntity == null)
			{
				// CompareExchange stores the value only while the field is still null, so
				// concurrent first callers keep one value. If "Assoc_" does not exist, the field
				// stays null and the lookup repeats on every call.
				Interlocked.CompareExchange(ref m_AssocEntity, GetEntityInternal("Assoc_"), null);
			}

			// The operands are typed as interfaces, so == here compares references.
			return entity != null && entity.Parent != null && (entity.Parent == m_AssocEntity);
		}
		#endregion
	}
}
