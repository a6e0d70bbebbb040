/*
 * Represents a named key built from an ordered array of attribute definitions and a key type.
 * Equality checks the name, the key type and each attribute in position, while ordering and
 * hashing look at the name alone. The mandatory flag is worked out once, in the constructor.
 */
using System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.MetaData
{
	public class EntityKeyBase : IEntityKey, IComparable
	{
		#region  Protected Constructors
		protected EntityKeyBase(string name, EntityKeyType entityKeyType, IAttributeDefinition[] attributes)
		{
			m_Name = name;
			m_EntityKeyType = entityKeyType;
			m_Attributes = attributes;

			// The key counts as mandatory if at least one attribute is MANDATORY and has no
			// "DefaultValue" property. The loop stops at the first such attribute, and an empty
			// array leaves the flag false.
			foreach (var attrDefn in attributes)
			{
				// Optionality mandatory and default value not set
				if (attrDefn.Optionality == Optionality.MANDATORY && !attrDefn.Properties.Contains("DefaultValue"))
				{
					m_IsMandatory = true;
					break;
				}
			}
		}
		#endregion  Protected Constructors

		#region Public Methods
		public EntityKeyType EntityKeyType()
		{
			return m_EntityKeyType;
		}
		#endregion Public Methods


		#region Public Properties
		public IAttributeDefinition[] Attributes
		{
			get { return m_Attributes; }
		}
		public string Name
		{
			get { return m_Name; }
		}
		public bool IsMandatory
		{
			get { return m_IsMandatory; }
		}
		#endregion

		/// <summary>
		/// Only Name is compared, so two keys with the same name but different types or attributes
		/// compare as 0 even though Equals returns false for them.
		/// </summary>
		public int CompareTo(object obj)
		{
			IEntityKey entityKey = obj as IEntityKey;

			if (obj == null)
				throw new ArgumentNullException("obj");

			if (entityKey != null)
			{
				return Name.CompareTo(entityKey.Name);
			}
			else
			{
				throw new ArgumentException(ResourceHelper.Compare_InvalidKeyArgument(obj.ToString()));
			}
		}

		/// <summary>
		/// Hashing on Name alone stays consistent with Equals, because keys that are equal always
		/// share a Name.
		/// </summary>
		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			IEntityKey eKey = obj as IEntityKey;
			if (eKey == null)
			{
				return false;
			}

			if (Name != eKey.Name)
			{
				return false;
			}

			if (this.EntityKeyType() != eKey.EntityKeyType())
			{
				return false;
			}

			if (Attributes.Length != eKey.Attributes.Length)
			{
				return false;
			}
			// Attributes are matched position by position, so the same attributes in a different
			// order make the keys unequal.
			for (int i = 0; i < Attributes.Length; i++)
			{
				if (!Attributes[i].Equals(eKey.Attributes[i]))
				{
					return false;
				}
			}
			return true;
		}

		public static bool operator ==(EntityKeyBase ek1, EntityKeyBase ek2)
		{
			// ReferenceEquals is used instead of == so the null checks don't call back into this
			// operator.
			if (ReferenceEquals(ek1, ek2)) return true;
			if (ReferenceEquals(ek1, null) || ReferenceEquals(ek2, null)) return false;
			return ek1.Equals(ek2);
		}

		public static bool operator !=(EntityKeyBase ek1, EntityKeyBase ek2)
		{
			return !(ek1 == ek2);
		}

		public static bool operator <(EntityKeyBase ek1, EntityKeyBase ek2)
		{
			// A null operand throws here instead of being ordered first.
			if (ek1 == null)
				throw new ArgumentNullException("ek1");
			if (ek2 == null)
				throw new ArgumentNullException("ek2");
			return ek1.Name.CompareTo(ek2.Name) < 0;
		}

		public static bool operator >(EntityKeyBase ek1, EntityKeyBase ek2)
		{
			if (ek1 == null)
				throw new ArgumentNullException("ek1");
			if (ek2 == null)
				throw new ArgumentNullException("ek2");
			return ek1.Name.CompareTo(ek2.Name) > 0;

		}

		#region Privarte fields
		private IAttributeDefinition[] m_Attributes;
		private EntityKeyType m_EntityKeyType;
		private string m_Name;
		private bool m_IsMandatory;
		#endregion
	}
}
