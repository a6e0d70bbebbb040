namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.Config {
    using global::Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using global::System;
    using global::System.Configuration;
    using global::System.Reflection;
    using global::System.ComponentModel;
    using global::System.IO;
    using global::System.Collections.Generic;

    /// <summary>
    /// Allows to build an object from a ConfigurationData object.
    /// </summary>
    /// <remarks>
    /// TypeBuilder cannot be constructed.
    /// </remarks>
    public static class TypeBuilder {
        /// <summary>
        /// The parameters.
        /// </summary>
        /// <param name="targetName">
        /// The target name.
        /// </param>
        /// <param name="role">
        /// The role.
        /// </param>
        /// <param name="parameters">
        /// The parameters.
        /// </param>
        /// <returns>
        /// </returns>
        private static ParameterElementCollection GetParameters(string targetName, string role, ParameterElementCollection parameters) {
            // Keeps the order the parameters have in the source collection. Constructor arguments
            // depend on that order.
            ParameterElementCollection outParameters = new ParameterElementCollection();

            foreach (ParameterElement config in parameters) {
                if (config.Target == targetName && config.Role == role) {
                    outParameters.Add(config);
                }
            }

            return outParameters;
        }

        private static ParameterElementCollection GetConstructorParameters(string targetName, ParameterElementCollection parameters) {
            return GetParameters(targetName, "ConstructorParameter", parameters);
        }

        private static ParameterElementCollection GetPropertyValues(string targetName, ParameterElementCollection parameters) {
            return GetParameters(targetName, "Property", parameters);
        }

        private static object[] GetConstructorArguments(string targetName, ParameterElementCollection parameters) {
            ParameterElementCollection ctorParams = GetConstructorParameters(targetName, parameters);
            // Each argument keeps the position of its parameter in the configuration. A parameter
            // with neither a type nor a value leaves a null in its slot.
            object[] objParams = new object[ctorParams.Count];

            for (int i = 0; i < ctorParams.Count; i++) {
                ParameterElement p = ctorParams[i];
                if (p.Type != string.Empty) {
                    // A parameter with a type is built recursively. Its own children are looked up
                    // with the parameter name as their target.
                    objParams[i] = Build<object>(p.Type, p.Name, p.Parameters);
                } else if (p.Value != null) {
                    objParams[i] = p.Value;
                }
            }

            return objParams;
        }

        private static ConstructorInfo GetConstructor(Type type, object[] arguments) {
            //find constructors that match the number of arguments passed
            //and the runtime types of the values passed as arguments.
            Type[] argumentTypes = Array.ConvertAll<object, Type>(arguments, delegate(object arg) { return arg != null ? arg.GetType() : typeof(object); });
            ConstructorInfo[] constructors = type.GetConstructors();
            List<ConstructorInfo> matches = new List<ConstructorInfo>(constructors.Length);
            foreach (ConstructorInfo ctor in constructors) {
                ParameterInfo[] parameters = ctor.GetParameters();
                if (parameters.Length != argumentTypes.Length) {
                    continue;
                }

                bool allParametersMatch = true;
                // Matching uses runtime types and assignability alone. Configuration values arrive
                // as strings, so a constructor parameter typed int or similar never matches a
                // plain value.
                for (int i = 0; i < parameters.Length; i++) {
                    ParameterInfo paramInfo = parameters[i];
                    if (!paramInfo.ParameterType.IsAssignableFrom(argumentTypes[i])) {
                        allParametersMatch = false;
                    }
                }

                if (!allParametersMatch) {
                    continue;
                }

                matches.Add(ctor);
            }
            if (matches.Count == 0) {
                throw new ConfigurationErrorsException(ResourceHelper.Exception_UninstantiableType(type.Name));
            }

            // Exactly one match is required. Zero matches and several matches both raise the same
            // uninstantiable-type error.
            if (matches.Count == 1) {
                return matches[0];
            }

            //We don't support the case where there are multiple matching constructors. In that case we don't know what to do,
            //and we foribly prevent the configuation file from expressing this case.
            throw new ConfigurationErrorsException(ResourceHelper.Exception_UninstantiableType(type.Name));
        }

        /// <summary>
        /// The set properties.
        /// </summary>
        /// <param name="obj">
        /// The obj.
        /// </param>
        /// <param name="propertyValues">
        /// The property values.
        /// </param>
        public static void SetProperties(object obj, ParameterElementCollection propertyValues) {
            if (obj == null) {
                throw new ArgumentNullException("obj");
            }
            if (propertyValues == null) {
                throw new ArgumentNullException("propertyValues");
            }

            Type type = obj.GetType();

            foreach (ParameterElement property in propertyValues) {
                // The lookup is case-sensitive and covers public properties only. An unknown name
                // stops the whole assignment with an error.
                PropertyInfo propertyInfo = type.GetProperty(property.Name);

                if (propertyInfo != null) {
                    SetProperty(obj, propertyInfo, property);
                } else {
                    throw new ConfigurationErrorsException(ResourceHelper.Exception_UndefinedProperty(property.Name, type.Name));
                }
            }
        }

        private static void SetProperty(object obj, PropertyInfo propertyInfo, ParameterElement property) {
            // A literal value takes precedence over building an object. An explicit type only
            // picks the converter. The property type is used when no type is given.
            if (property.Value != null) {
                string typeName = property.Type;
                Type type;

                if (typeName != string.Empty) {
                    // This lookup passes no throw flag. An unresolvable type name yields null
                    // here, and the converter call then fails.
                    type = Type.GetType(typeName);
                } else {
                    type = propertyInfo.PropertyType;
                }

                propertyInfo.SetValue(obj, TypeDescriptor.GetConverter(type).ConvertFromString(property.Value), null);
            } else if (property.Type != string.Empty) {
                propertyInfo.SetValue(obj, Build<object>(property.Type, property.Name, property.Parameters), null);
            }
        }

        /// <summary>
        /// Builds an instance of a given type.
        /// </summary>
        /// <typeparam name="ObjectType">The type the built object must be assignable to.</typeparam>
        /// <param name="typeName">
        /// Fully specified typename, including the assembly if the type is not to be
        /// loaded from the same assembly as the calling code.
        /// </param>
        /// <param name="targetName">  The target Name. </param>
        /// <param name="parameters">  The parameters. </param>
        /// <returns> an object of type implementing ObjectType built from the configuration </returns>
        /// <exception cref="ConfigurationErrorsException">
        /// The instantiated object does not derive from ObjectType
        /// or the ConfigurationData specification is incorrect.
        /// </exception>
        public static ObjectType Build<ObjectType>(string typeName, string targetName, ParameterElementCollection parameters) {
            try {
                Type type = Type.GetType(typeName, false);
                if (type != null) {
                    // Constructor arguments are resolved before the constructor is chosen, because
                    // the choice depends on their runtime types.
                    object[] ctorArguments = GetConstructorArguments(targetName, parameters);
                    ConstructorInfo ctor = GetConstructor(type, ctorArguments);
                    object newOne = ctor.Invoke(ctorArguments);
                    if (newOne is ObjectType) {
                        ParameterElementCollection propertyValues = GetPropertyValues(targetName, parameters);
                        // Properties are set only after the instance passes the type check, so an
                        // instance of the wrong type is never configured.
                        SetProperties(newOne, propertyValues);

                        // Cast the built configuration object to the helper type. We do not know
                        // what that is at compile time, so we need to cast it.
                        return (ObjectType)newOne;
                    } else {
                        // Cannot cast new object to type
                        throw new ConfigurationErrorsException(ResourceHelper.Exception_WrongType(typeName, newOne.GetType().Name));
                    }
                } else {
                    // A type name that cannot be resolved returns the default value, such as null,
                    // instead of throwing. Callers must check the result.
                    return default(ObjectType);
                }
            } catch (ReflectionTypeLoadException typeLoad) {
                // Load failures are rethrown as configuration errors. Exceptions thrown by the
                // invoked constructor or by a setter pass through unchanged.
                throw new ConfigurationErrorsException(ResourceHelper.Exception_UninstantiableType(typeName), typeLoad);
            } catch (TypeLoadException typeLoad) {
                throw new ConfigurationErrorsException(ResourceHelper.Exception_UninstantiableType(typeName), typeLoad);
            } catch (FileLoadException fileLoad) {
                throw new ConfigurationErrorsException(ResourceHelper.Exception_UninstantiableType(typeName), fileLoad);
            } catch (FileNotFoundException fnf) {
                throw new ConfigurationErrorsException(ResourceHelper.Exception_UninstantiableType(typeName), fnf);
            }
        }
    }
}
