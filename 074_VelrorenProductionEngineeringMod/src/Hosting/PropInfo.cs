/*
 * Describes one property: its name and type are fixed at construction, while its description and
 * permission can be changed later by code in this assembly.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	/// <summary>
	/// Property information
	/// </summary>
	public sealed class PropInfo
	{
		#region Members
		private PropertyPermissions m_Permission;
		private readonly string m_Name;
		private string m_Description;
		private readonly Type m_Type;
		#endregion

		#region constructor
		internal PropInfo(string name, string description, 
			Type type,
			PropertyPermissions permission)
		{
			m_Name = name;
			m_Description = description;
			m_Permission = permission;
			m_Type = type;
		}

        /// <summary>
        /// Starts with an empty description and Unknown permission, to be filled in later through
        /// SetDescription and SetPermission.
        /// </summary>
        internal PropInfo(string name,
            Type type)
            : this(name, string.Empty, type, PropertyPermissions.Unknown)
        {
            // Empty
        }
		#endregion

		#region properties
		public PropertyPermissions Permission
		{
			get 
			{ 
				return m_Permission;
			}
		}

		/// <summary>
		/// Internal setter, so public callers see Permission as read-only while the assembly can
		/// still update it after construction.
		/// </summary>
		internal void SetPermission(PropertyPermissions permission)
		{
			m_Permission = permission;
		}
		internal void SetDescription(string description)
		{
			m_Description = description;
		}
		public string Name
		{
			get 
			{ 
				return m_Name;
			}
		}
		public string Description
		{
			get 
			{ 
				return m_Description;
			}
		}

		public Type Type
		{
			get
			{
				return m_Type;
			}
		}
		#endregion
	}
}
