namespace Velroren.Production.Engineering.Model.Infrastructure.NullObject.Internal
{
	using global::System;
	using global::System.Globalization;
	using global::System.Collections;
	using global::System.Reflection;
	using global::System.Reflection.Emit;
	using global::System.ComponentModel; 

	/// <summary>
	/// This is the object generator for Null Class Factory Engine. It
	/// generates an instance of a type that implements the given interface
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class ObjectGenerator : ObjectGeneratorBase
	{
		/// <summary>
		/// These three delegates are built once per generator and reused for every type produced
		/// through the two-argument GenerateType overload.
		/// </summary>
		private NullObjectCallback defaultGetCallback_;
		private NullObjectCallback defaultSetCallback_;
		private NullObjectCallback defaultMethodCallback_;

		/// <summary>
		/// Constructs a new ObjectGenerator. 
		/// </summary>
		/// <param name="assemblyName">The name that will be given to the assembly 
		/// that this ObjectGenerator will create.</param>
		/// <param name="classPrefix">The prefix that will be added to the generated 
		/// class names that are instantiated by NullFactory.</param>
		public ObjectGenerator(string assemblyName, string classPrefix)
			: base(assemblyName, classPrefix)
		{
			defaultGetCallback_ = new NullObjectCallback(PrivateNullObjectCallbackImplementations.DefaultGetCallback);
			defaultSetCallback_ = new NullObjectCallback(PrivateNullObjectCallbackImplementations.DefaultSetCallback);
			defaultMethodCallback_ = new NullObjectCallback(PrivateNullObjectCallbackImplementations.DefaultMethodCallback);
		}

        /// <summary>
        /// Constructs a new ObjectGenerator. 
        /// </summary>
        /// <param name="assemblyName">The name that will be given to the assembly 
        /// that this ObjectGenerator will create.</param>
        public ObjectGenerator(string assemblyName)
            : base(assemblyName, "Null_")
        {
            // Same defaults as the other constructor; only the class prefix differs, fixed here to
            // "Null_".
            defaultGetCallback_ = new NullObjectCallback(PrivateNullObjectCallbackImplementations.DefaultGetCallback);
            defaultSetCallback_ = new NullObjectCallback(PrivateNullObjectCallbackImplementations.DefaultSetCallback);
            defaultMethodCallback_ = new NullObjectCallback(PrivateNullObjectCallbackImplementations.DefaultMethodCallback);
        }

		/// <summary>
		/// Generates a null class that implements the given interface.
		/// </summary>
		/// <param name="interfaceType">The interface for which to generate a class.</param> 
		/// <param name="baseType">The base type for the generated null class to inherit from.</param>
		/// <returns>A SerializableType (a type that has serializable attribute, is public and can be instantiated)
		/// that inherits from baseType and implements interfaceType</returns>
		public override Type GenerateType(Type interfaceType, Type baseType)
		{	
			// Uses the default callbacks, so generated members behave the same for every type made
			// through this overload.
			return GenerateType(interfaceType, baseType, defaultGetCallback_, defaultSetCallback_, defaultMethodCallback_);
		}
		
		/// <summary>
		/// Generates a null class that implements the given interface.
		/// </summary>
		/// <param name="interfaceType">The interface for which to generate a class.</param> 
		/// <param name="baseType">The base type for the generated null class to inherit from.</param>
		/// <param name="customGetCallback">The callback that will get invoked when a property
		/// is accessed on this interface. This should not be null, nor what NullObjectHelper.ForwardNullCalls
		/// points to. This defaults to NullObjectHelper.DefaultGetCallback.</param>
		/// <param name="customSetCallback">The callback that will get invoked when a property
		/// is assigned on this interface. This should not be null or what NullObjectHelper.ForwardNullCalls
		/// points to. This defaults to NullObjectHelper.DefaultSetCallback.</param>
		/// <param name="customMethodCallback">The callback that will get invoked when a function
		/// is called on this interface. This should not be null, nor what NullObjectHelper.ForwardNullCalls
		/// points to. This defaults to NullObjectHelper.DefaultMethodCallback.</param>
		/// <returns>A SerializableType (a type that has serializable attribute, is public and can be instantiated)
		/// that inherits from baseType and implements interfaceType</returns>
		public Type GenerateType(Type interfaceType, Type baseType, NullObjectCallback customGetCallback, NullObjectCallback customSetCallback, NullObjectCallback customMethodCallback) 
		{
			// The type builder must exist before members are emitted into it, and CreateType must
			// come after all members, because a TypeBuilder cannot be changed once created.
			TypeBuilder type = GenerateTypeBuilder(interfaceType, baseType);

			// Interfaces the base type already implements are left out of these lists, so their
			// members come from the base class and are not emitted twice.
			ICollection properties = GetPropertyList(interfaceType, baseType);
			ICollection methods = GetMethodList(interfaceType, baseType);
			ICollection events = GetEventList(interfaceType, baseType);
			// Every property, method and event of the interface must be emitted here; CreateType
			// fails if any interface member is left without an implementation.
			GenerateMembers(type, properties, methods, events, customGetCallback, customSetCallback, customMethodCallback);   
			
			try 
			{
				// build and return the type
				return type.CreateType();
			} 
			catch(Exception e) 
			{
				// Any failure from CreateType is wrapped so callers see a NullFactoryException
				// that names both the interface and the base type, with the original error kept as
				// the inner exception.
				throw new NullFactoryException(string.Format(CultureInfo.InvariantCulture, ResourceStrings.FailedToGenerateImplementation, interfaceType, baseType), e);
			}
		}

 
		/// <summary>
		/// Generates a class implementation. This is a private helper function that delegates to MemberGenerator
		/// </summary>
        private static void GenerateMembers(TypeBuilder type, ICollection properties, ICollection methods,
            ICollection events, NullObjectCallback getCallback, NullObjectCallback setCallback,
            NullObjectCallback methodCallback)
        {
            // Properties are emitted first, and their accessors are left out of the method list,
            // so each get_ and set_ is defined only once.
            foreach (var propertyInfo in properties)
                MemberGenerator.GenerateProperty(type, (PropertyInfo) propertyInfo,getCallback, setCallback);

            foreach (var methodInfo in methods)
                MemberGenerator.GenerateMethod(type, (MethodInfo) methodInfo, methodCallback);

		    // Events get no callback; only properties and methods route through the callbacks.
		    foreach(EventInfo item in events)
				MemberGenerator.GenerateEvent(type, item);
		}
	}
}
