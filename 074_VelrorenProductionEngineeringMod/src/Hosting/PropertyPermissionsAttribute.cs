/*
 * Attaches one PropertyPermissions value to a property. AllowMultiple false limits it to one per
 * property, and the value is only stored for whatever code reads the attribute through reflection.
 */
using System;

using Velroren.Production.Engineering.Model.Infrastructure.System;

namespace Velroren.Production.Engineering.Model.Infrastructure.Hosting
{
	/// <summary>
	/// Summary description for PermissionsAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
	public sealed class PropertyPermissionsAttribute : Attribute
	{
		public PropertyPermissionsAttribute(PropertyPermissions permission)
		{
			m_Permission = permission;
		}

		PropertyPermissions m_Permission; 
		public PropertyPermissions Permission
		{
			get 
			{ 
				return m_Permission;
			}
		}
	}
}
