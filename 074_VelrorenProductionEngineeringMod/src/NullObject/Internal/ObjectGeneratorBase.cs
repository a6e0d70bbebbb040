namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
	using global::System;
	using global::System.Globalization;
	using global::System.Collections;
	using global::System.Collections.Specialized;
	using global::System.Reflection;
	using global::System.Reflection.Emit;
	using global::System.Threading;
	using global::System.Runtime.InteropServices;
	using global::System.ComponentModel;

	/// <summary>
	/// Holds one dynamic assembly and module per generator instance; every type it generates lives
	/// in that module.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never)]
	internal abstract class ObjectGeneratorBase
	{
		private AssemblyBuilder assemblyBuilder_;
		private ModuleBuilder moduleBuilder_;
		private string prefix_;
		public abstract Type GenerateType(Type interfaceType, Type baseType);


		/// <summary>
		/// Constructs a new ObjectGenerator. 
		/// </summary>
		/// <param name="assemblyName">The name that will be given to the assembly 
		/// that this ObjectGenerator will create.</param>
		/// <param name="classPrefix">The prefix that will be added to the generated 
		/// class names that are instantiated by NullFactory.</param>
		protected ObjectGeneratorBase(string assemblyName, string classPrefix)
		{
			init(assemblyName, classPrefix);
		}

		/// <summary>
		/// Constructs the AssemblyBuilder and ModuleBuilder for this ObjectGenerator
		/// </summary>
		/// <param name="assemblyName">The name that will be given to the assembly 
		/// that this ObjectGenerator will create.</param>
		/// <param name="classPrefix">The prefix that will be added to the generated 
		/// class names that are instantiated by NullFactory.</param>
		private void init(string assemblyName, string classPrefix)
		{	
			// The prefix is stored for naming generated types; the assembly name is used only
			// while building the assembly and module.
			prefix_ = classPrefix;

			// Initialize an AssemblyBuilder and a ModuleBuilder which are required to emit a type
			AssemblyName name = new AssemblyName();
			// Each generator defines its own dynamic assembly in the current AppDomain, so two
			// generators with the same name still produce separate assemblies.
			name.Name = assemblyName;

			// Create an assembly definition ie., create assemblyBuilder_
			assemblyBuilder_ = 
				Thread.GetDomain().DefineDynamicAssembly(name, AssemblyBuilderAccess.RunAndSave);

			// Define a dynamic module
			moduleBuilder_ = 
				assemblyBuilder_.DefineDynamicModule(assemblyName + "_module", assemblyName + "_module.dll", false);
		}

		/// <summary>
		/// Generates and returns a TypeBuilder for a class that inherits from baseType and
		/// implements interfaceType.
		/// </summary>
		/// <param name="interfaceType">The name of an interface that the returned TypeBuilder
		/// implements</param>
		/// <param name="baseType">The name of a base class that the returned TypeBuilder
		/// inherits from. For the MemberGenerator to implement the given interface, baseType
		/// must be null or the TypeBuilder returned by this method.</param>
		/// <returns>A TypeBuilder for a class that inherits from baseType and implements interfaceType</returns>
		protected TypeBuilder GenerateTypeBuilder(Type interfaceType, Type baseType)
		{
			// The GUID makes every generated type name unique within the module, so the same
			// interface can be generated more than once, for example Null_IFoo_<guid>.
			string name = String.Format(CultureInfo.InvariantCulture, "{0}_{1}_{2}",
				prefix_, interfaceType.Name, Guid.NewGuid().ToString());
				
			TypeBuilder type = moduleBuilder_.DefineType(name, 
				TypeAttributes.Public , baseType);

			// the generated class implements the interface
			type.AddInterfaceImplementation(interfaceType);
			return type;
		}	

		/// <summary>
		/// Returns the interface that the interfaceOrClassType is derived from.
		/// </summary>
		/// <param name="interfaceType">The interface for which to generate a class.</param>
		/// <param name="baseType">The base type for the generated null class to implement.</param>
		/// <returns>A list of all the interfaces implemented in the interfaceType derived from</returns>
		private static ICollection GetAllInterfaces(Type interfaceType, Type baseType)
		{
			ArrayList interfaces = new ArrayList();
			
			interfaces.Add(interfaceType);
			foreach(Type t in interfaceType.GetInterfaces())
			{
				// An inherited interface is skipped when baseType already implements it, so the
				// base class supplies those members. baseType must not be null here, or this line
				// throws.
				if(baseType.GetInterface(t.FullName) == null)
				{
					interfaces.Add(t);
				}
			}
			return interfaces;
		}

		/// <summary>
		/// Gets the list of properties in an interfaceType and its base classes
		/// </summary>
		/// <param name="interfaceType">The interface for which to generate a class.</param>
		/// <param name="baseType">The base type for the generated null class to implement.</param>
		/// <returns>A list of properties in an interfaceType and its base classes</returns>
		protected static ICollection GetPropertyList(Type interfaceType, Type baseType)
		{
			ArrayList properties = new ArrayList();
			foreach(Type t in GetAllInterfaces(interfaceType, baseType))
			{
                foreach(var property in t.GetProperties())
                {
                    properties.Add(property);
                }							
			}
			return properties;
		}

		/// <summary>
		/// SpecialName is set on property accessors and on event add and remove methods, so all of
		/// those are filtered out of the method list.
		/// </summary>
		private static bool IsPropertyMethod(MethodInfo method)
		{
			return ((method.Attributes & MethodAttributes.SpecialName) == MethodAttributes.SpecialName);
		}

		/// <summary>
		/// Gets the list of methods in an interfaceType and its base classes
		/// </summary>
		/// <param name="interfaceType">The interface for which to generate a class.</param>
		/// <param name="baseType">The base type for the generated null class to implement.</param>
		/// <returns>A list of methods in an interfaceType and its base classes</returns>
		protected static ICollection GetMethodList(Type interfaceType, Type baseType)
		{
			ArrayList methods = new ArrayList();

			foreach(Type t in GetAllInterfaces(interfaceType, baseType))
			{
                foreach(var method in t.GetMethods())
                {
                    if (!IsPropertyMethod(method))
                        methods.Add(method);
                }
					
			}
			return methods;
		}

		/// <summary>
		/// Gets the list of events in an interfaceType and its base classes
		/// </summary>
		/// <param name="interfaceType">The interface for which to generate a class.</param>
		/// <param name="baseType">The base type for the generated null class to implement.</param>
		/// <returns>A list of events in an interfaceType and its base classes</returns>
		protected static ICollection GetEventList(Type interfaceType, Type baseType)
		{
			// Keyed by name, so an event declared under the same name in several interfaces is
			// emitted once; the first one found wins.
			ListDictionary events = new ListDictionary();
			foreach(Type t in GetAllInterfaces(interfaceType, baseType))
			{
                foreach(var eventInfo in t.GetEvents())
                {
                    if (!events.Contains(eventInfo.Name))
                        events.Add(eventInfo.Name, eventInfo);
                }
			}
			return events.Values;
		}
	}
}
