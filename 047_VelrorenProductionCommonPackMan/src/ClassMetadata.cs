/*
 * Describes a plug-in class for serialization. NamedMetadata carries the Name and Description data
 * members. ClassMetadata adds the class's full name and a link to its owning AssemblyMetadata, and
 * that link is not serialized. The internal constructor fills these from an attribute already
 * bound to the class; its GetName and GetDescription apply fallbacks and report problems to
 * status.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.PackMan.Internals;

namespace Velroren.Production.Common.PackMan
{
	[ DataContract ]
	public class NamedMetadata
	{
		protected NamedMetadata() { }

		[ DataMember ]
		public string Name { get; internal set; }

		[ DataMember ]
		public string Description { get; internal set; }
	}

	/// <summary>
	/// Metadata about a single type to be loaded from an assembly.
	/// </summary>
	[ DataContract ]
	public class ClassMetadata : NamedMetadata
	{
		protected ClassMetadata() { }

		internal ClassMetadata(AssemblyMetadata parent, BoundAttributeTypeInformation attributeInformation, IStatus status)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");

			this.Parent = parent;
			this.ClassName = attributeInformation.TargetType.FullName;
			this.Name = attributeInformation.GetName(status);
			this.Description = attributeInformation.GetDescription(status);
		}

		public AssemblyMetadata Parent { get; internal set; }

		[ DataMember ]
		public string ClassName { get; internal set; }
	}
} 
