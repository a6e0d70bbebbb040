using System;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.PackMan.Internals;

namespace Velroren.Production.Common.PackMan
{
	/// <summary>
	/// Contains information about a component that can be instantiated from an AssemblyPackage.
	/// </summary>
	public class LoadedComponentInformation
	{
		internal LoadedComponentInformation(AssemblyHandler assemblyHandler)
		{
			this.AssemblyHandler = assemblyHandler;
		}

		internal AssemblyHandler AssemblyHandler {get;set;}

		internal void Initialize(PackageManager manager, ComponentMetadata metadata, IStatus status)
		{
			// Advances the whole assembly to Created, which runs every module's steps up to that
			// state before the type lookup.
			this.AssemblyHandler.AdvanceToState(ModuleState.Created, null, status);
			// Any earlier error on the shared status also stops initialization here, not only one
			// from this advance.
			if (status.HasErrors)
				return;

			this.ComponentType = this.AssemblyHandler.LookupType(metadata.ClassName, status);

			if (null == this.ComponentType)
				return;

			// Takes the first inherited or declared attribute that matches a registered component
			// attribute type, or null.
			this.PlugInAttribute = this.ComponentType.GetCustomAttributes(true).FirstOrDefault((object o) =>
				manager.PlugInAttributeTypes.ContainsComponentAttributeType(o.GetType())) as Attribute;
		}

		/// <summary>
		/// The Type of class contained in the package.
		/// </summary>
		public Type ComponentType { get; private set; }

		/// <summary>
		/// The PlugInAttribute identifying the component as supported and a plug-in.
		/// </summary>
		public Attribute PlugInAttribute { get; private set; }

		/// <summary>
		/// Invokes the default constructor of the component class.
		/// </summary>
		/// <returns>The resulting instance of ClassType.</returns>
		public object CreateInstance()
		{
			// Requires a public parameterless constructor; throws if Initialize did not find the
			// type.
			return Activator.CreateInstance(this.ComponentType);
		}

		public Uri ResolveResourceUri(string relativeUri)
		{
			if (String.IsNullOrEmpty(relativeUri))
				return null;

			return new Uri(this.AssemblyHandler.ResourceUri, relativeUri);
		}
	}
}
