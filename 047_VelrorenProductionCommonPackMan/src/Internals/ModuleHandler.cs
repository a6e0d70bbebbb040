namespace Velroren.Production.Common.PackMan.Internals {
    using Velroren.Production.Common.Diagnostics;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;



    /// <summary>
    /// Tracks one plug-in module through its lifecycle. Once IsFailed is set, every transition
    /// after it returns false, so a failed module is never advanced again.
    /// </summary>
    internal class ModuleHandler {
        public ModuleHandler(AssemblyHandler assemblyHandler, String className) {
            if (assemblyHandler == null) {
                throw new ArgumentNullException("assemblyHandler");
            }

            // A new handler starts in ModuleState.None, which AdvanceToState treats as below
            // Created, so the first advance always begins with creation.
            this.State = ModuleState.None;
            this.AssemblyHandler = assemblyHandler;
            this.ClassName = className;
            this.IsFailed = false;
        }

        public ModuleState State {
            get;
            protected set;
        }

        public AssemblyHandler AssemblyHandler {
            get;
            protected set;
        }

        public AssemblyMetadata Metadata {
            get {
                return AssemblyHandler.Metadata;
            }
        }

        public Uri AssemblyUri {
            get {
                return Metadata.AssemblyUri;
            }
        }

        public String ClassName {
            get;
            protected set;
        }

        public Boolean IsFailed {
            get;
            protected set;
        }

        #region State transition methods

        /// <summary>
        /// Transitions the component to the created state.
        /// </summary>
        /// <param name="status">The status to signal on.</param>
        /// <returns><see langword="true"/> if the transition was successful;
        /// <see langword="false"/> otherwise.</returns>
        protected Boolean AdvanceToCreated(IStatus status) {
            if (this.IsFailed) {
                return false;
            }

            if (status.HasErrors) {
                return false;
            }

            // Both a missing type and any exception from activation set IsFailed, so later
            // transitions for this module return false straight away.
            try {
                _loadedAssembly = this.AssemblyHandler.LoadedAssembly;

                // Find the module class
                Type moduleType = this.LookupType(this.ClassName, status);
                if (moduleType == null) {
                    status.SignalError("Can't locate the module class in assembly!");
                    this.IsFailed = true;

                    return false;
                }

                // Activator.CreateInstance needs a public parameterless constructor; without one
                // it throws, and the catch below records the failure.
                this._loadedModuleObject = Activator.CreateInstance(moduleType);

                // Non-public instance methods are included, so a module can keep its lifecycle
                // methods private or implement them explicitly.
                this._moduleMethods = this._loadedModuleObject.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                // Sort the methods so we will always locate the one with the most parameters if we are using duck-typing.
                this.SortModuleMethods();

                this.State = ModuleState.Created;
            } catch (Exception ex) {
                status.SignalException(ex);
                status.SignalError("Could not load module assembly \"{0}\" or create module \"{1}\"", this.AssemblyUri, this.ClassName);
                this.IsFailed = true;

                return false;
            }

            // This still returns false when status already carried errors, even though the state
            // has moved to Created.
            return !status.HasErrors;
        }

        /// <summary>
        /// Transitions the component to the initialized state.
        /// </summary>
        /// <param name="applicationObject">The application object to call back to if needed.</param>
        /// <param name="status">The status to signal on.</param>
        /// <returns><see langword="true"/> if the transition was successful;
        /// <see langword="false"/> otherwise.</returns>
        protected Boolean AdvanceToInitialized(Object applicationObject, IStatus status) {
            if (this.IsFailed) {
                return false;
            }

            if (status.HasErrors) {
                return false;
            }

            try {
                // A module that has no Initialize method still reaches Initialized, because
                // MakeDynamicModuleCall returns true when nothing matches.
                if (!this.MakeDynamicModuleCall("Initialize", applicationObject, status)) {
                    status.SignalError("Could not initialize module \"{0}\"", this.ClassName);
                }

                if (status.HasErrors) {
                    this.IsFailed = true;

                    return false;
                }

                this.State = ModuleState.Initialized;
            } catch (Exception ex) {
                status.SignalException(ex);
                status.SignalError("Could not initialize module \"{0}\"", this.ClassName);
                this.IsFailed = true;

                return false;
            }

            return !status.HasErrors;
        }

        /// <summary>
        /// Transitions the component to the integrated state.
        /// </summary>
        /// <param name="applicationObject">The application object to call back to if needed.</param>
        /// <param name="status">The status to signal on.</param>
        /// <returns><see langword="true"/> if the transition was successful;
        /// <see langword="false"/> otherwise.</returns>
        protected Boolean AdvanceToIntegrated(Object applicationObject, IStatus status) {
            if (this.IsFailed) {
                return false;
            }

            if (status.HasErrors) {
                return false;
            }

            try {
                if (!this.MakeDynamicModuleCall("Integrate", applicationObject, status)) {
                    status.SignalError("Could not integrate module \"{0}\"", this.ClassName);
                }

                if (status.HasErrors) {
                    this.IsFailed = true;

                    return false;
                }

                this.State = ModuleState.Integrated;
            } catch (Exception ex) {
                // Unlike the other transitions, this catch leaves IsFailed unset, so a later call
                // may try Integrate again.
                status.SignalException(ex);
                status.SignalError("Could not integrate module \"{0}\"", this.ClassName);

                return false;
            }

            return !status.HasErrors;
        }

        /// <summary>
        /// Transitions the component to the integrated presentation state.
        /// </summary>
        /// <param name="applicationObject">The application object to call back to if needed.</param>
        /// <param name="status">The status to signal on.</param>
        /// <returns><see langword="true"/> if the transition was successful;
        /// <see langword="false"/> otherwise.</returns>
        protected Boolean AdvanceToIntegratedPresentation(Object applicationObject, IStatus status) {
            if (this.IsFailed) {
                return false;
            }

            if (status.HasErrors) {
                return false;
            }

            try {
                if (!this.MakeDynamicModuleCall("IntegratePresentation", applicationObject, status)) {
                    status.SignalError("Could not integrate presentation in module \"{0}\"", this.ClassName);
                }

                if (status.HasErrors) {
                    this.IsFailed = true;

                    return false;
                }

                this.State = ModuleState.IntegratedPresentation;
            } catch (Exception ex) {
                status.SignalException(ex);
                status.SignalError("Could not integrate presentation in module \"{0}\"", this.ClassName);
                this.IsFailed = true;

                return false;
            }

            return !status.HasErrors;
        }

        /// <summary>
        /// Transitions the component to the disintegrated state.
        /// </summary>
        /// <param name="applicationObject">The application object to call back to if needed.</param>
        /// <param name="status">The status to signal on.</param>
        /// <returns><see langword="true"/> if the transition was successful;
        /// <see langword="false"/> otherwise.</returns>
        protected Boolean AdvanceToDisintegrated(Object applicationObject, IStatus status) {
            if (this.IsFailed) {
                return false;
            }

            if (status.HasErrors) {
                return false;
            }

            try {
                if (!this.MakeDynamicModuleCall("Disintegrate", applicationObject, status)) {
                    status.SignalError("Could not dis-integrate module \"{0}\"", this.ClassName);
                }

                if (status.HasErrors) {
                    this.IsFailed = true;

                    return false;
                }

                this.State = ModuleState.Disintegrated;
            } catch (Exception ex) {
                status.SignalException(ex);
                status.SignalError("Could not dis-integrate module \"{0}\"", this.ClassName);
                this.IsFailed = true;

                return false;
            }

            return !status.HasErrors;
        }

        /// <summary>
        /// Transitions the component to the disposed state.
        /// </summary>
        /// <param name="status">The status to signal on.</param>
        /// <returns><see langword="true"/> if the transition was successful;
        /// <see langword="false"/> otherwise.</returns>
        protected Boolean AdvanceToDisposed(IStatus status) {
            if (this.IsFailed) {
                return false;
            }

            if (status.HasErrors) {
                return false;
            }

            // The finally block moves the state to Disposed even when Dispose throws, so a second
            // advance never calls Dispose twice.
            try {
                try {
                    // If we are implementing IDisposable let's call Dispose.
                    IDisposable asDispose = this._loadedModuleObject as IDisposable;
                    if (asDispose != null) {
                        asDispose.Dispose();
                    }
                } catch (Exception ex) {
                    status.SignalException(ex);
                    status.SignalError("Could not dispose module \"{0}\"", this.ClassName);
                    this.IsFailed = true;
                }
            } finally {
                this.State = ModuleState.Disposed;
            }

            return !status.HasErrors;
        }

        #endregion

        /// <summary>
        /// Advances the component to the appropriate state.
        /// </summary>
        /// <param name="newState">The new state.</param>
        /// <param name="applicationObject">The application object that the module may need for context.</param>
        /// <param name="status">The status to signal on.</param>
        /// <returns><see langword="true"/> if the advance was successful;
        /// <see langword="false"/> otherwise.</returns>
        public Boolean AdvanceToState(ModuleState newState, Object applicationObject, IStatus status) {
            // A request for an earlier state is a no-op that reports success. Modules only move
            // forward through the enum order.
            if (newState < this.State) {
                return true;
            }

            ModuleState intermediateState;

            Boolean result = true;

            do {
                // For example, going from None to Integrated takes the steps Created, Initialized
                // and Integrated in turn. The loop stops at the first step that fails.
                intermediateState = ModuleHandler.NextState(this.State, newState);

                // These two states are identical, so let's exit the loop
                // so we do not cause an errant loop that does not exit.
                if (this.State == intermediateState) {
                    break;
                }

                switch (intermediateState) {
                    case ModuleState.Created:
                        // With &=, a single failed step keeps the result false. The while
                        // condition then ends the loop before any later step runs.
                        result &= this.AdvanceToCreated(status);
                        break;
                    case ModuleState.Initialized:
                        result &= this.AdvanceToInitialized(applicationObject, status);
                        break;
                    case ModuleState.Integrated:
                        result &= this.AdvanceToIntegrated(applicationObject, status);
                        break;
                    case ModuleState.IntegratedPresentation:
                        result &= this.AdvanceToIntegratedPresentation(applicationObject, status);
                        break;
                    case ModuleState.Disintegrated:
                        result &= this.AdvanceToDisintegrated(applicationObject, status);
                        break;
                    case ModuleState.Disposed:
                        result &= this.AdvanceToDisposed(status);
                        break;
                    default:
                        break;
                }
            } while (result && (intermediateState < newState));

            return result;
        }

        /// <summary>
        /// Loads a type by name from the already loaded assembly.
        /// </summary>
        /// <param name="className">The class name to load.</param>
        /// <param name="status">The status to signal on.</param>
        /// <returns>The type with the given class name or <see langword="null"/> if it cannot be found.</returns>
        public Type LookupType(String className, IStatus status) {
            return AssemblyHandler.LookupType(className, status);
        }

        /// <summary>
        /// Determines the next state that is reasonable for the module to move toward if it cannot
        /// reach a state in one transition.
        /// </summary>
        /// <param name="currentState">The current state.</param>
        /// <param name="destinationState">The destination state.</param>
        /// <returns>The best next destination state.</returns>
        public static ModuleState NextState(ModuleState currentState, ModuleState destinationState) {
            // If we are trying to reach a bottom-most state...
            if (destinationState == ModuleState.Disposed) {
                // If we are in an integrated state, we're going to juse disintegrate,because we can't
                // jump directly to disposed.
                if (currentState == ModuleState.Integrated || currentState == ModuleState.IntegratedPresentation) {
                    return ModuleState.Disintegrated;
                }

                // We aren't integrated, so let's let the cleanup path handle us.
                return ModuleState.Disposed;
            }

            // There is no path leading to the desintegrated state but through integrated or indifferent states.
            // Let the normal switch statement handle us.
            if (destinationState == ModuleState.Disintegrated) {
                // Disintegrated is returned directly from any state. The caller's loop stops once
                // the state matches or goes past it.
                return ModuleState.Disintegrated;
            }

            // If we're in an indifferent path, then punt to the current state because we're already where
            // we needed to be.  This implies that destinationState >= currentState
            if (destinationState <= currentState) {
                return currentState;
            }

            // Else step on up to the next state... we know that destinationState > (currentState + 1)
            return (ModuleState)(++currentState);
        }

        /// <summary>
        /// Sorts the identified module methods based on the number of arguments, such that we are more likely
        /// to find the correct method in the face of duck-typing.
        /// </summary>
        private void SortModuleMethods() {
            // The sort key is the name, then 99 minus the parameter count padded to two
            // characters, then the hash code. For example, Initialize with two parameters becomes
            // "Initialize97…" and with none becomes "Initialize99…", so within one name the
            // overloads with more parameters come first. The hash code keeps overloads with equal
            // counts from overwriting each other.
            SortedDictionary<String, MethodInfo> methodByName = new SortedDictionary<String, MethodInfo>();

            foreach (var method in this._moduleMethods) {
                var parameters = method.GetParameters();

                // 99 is an invented number that is waaay out of bounds on the number of parameters any
                // real method would have.
                var methodName = String.Format("{0}{1,2}{2}", 
                    method.Name,
                    99 - parameters.Length,
                    method.GetHashCode());

                methodByName[methodName] = method;
            }

            // The dictionary holds one entry per method, so copying its values back fills the same
            // array in sorted order.
            methodByName.Values.CopyTo(this._moduleMethods, 0);
        }

        /// <summary>
        /// Makes a module "duck-typed" call to the corresponding methods in the module using named parameters that are needed by the module.
        /// Method overloads are supported and consideration is given for which method to chose in the context of <see cref="IStatus"/> being available
        /// to the module.
        /// </summary>
        /// <param name="methodName">The method name to call.</param>
        /// <param name="candidateParameters">The candidate parameters that may be used to call the method.</param>
        /// <returns><see langword="true"/> if the method call was successful; <see langword="false"/> otherwise.</returns>
        private bool MakeDynamicModuleCall(String methodName, params Object[] candidateParameters) {
            // We'll early out if we have no module object.  This can happen if a module is in a failed state
            // yet we are told to deinitialize it.
            if (this._loadedModuleObject == null) {
                return false;
            }

            // The first non-null argument that implements IStatus is captured so that exceptions
            // can be reported. With no such argument, exceptions are swallowed silently.
            IStatus status = null;

            try {
                // Create a mini-dictionary that can be used to locate optimal  match based on the duck-typing
                // parameters that are available.
                Dictionary<Type, Object> miniInjectionDictionary = new Dictionary<Type, Object>();
                // Also populate out parameters that have <see cref="IStatus"/> objects in them since method
                // overloads that have these will be more preferable than those that don't
                foreach (var parameter in candidateParameters) {
                    if (parameter != null) {
                        // Arguments are keyed by their exact runtime type, so a later argument of
                        // the same type replaces an earlier one. Null arguments are never offered.
                        miniInjectionDictionary[parameter.GetType()] = parameter;

                        if (status == null) {
                            status = parameter as IStatus;
                        }
                    }
                }

                foreach (var method in this._moduleMethods) {
                    String currentMethodName = method.Name;

                    // Only consider simple method names and strip off the namespace;
                    // We don't want the implementing namespace to be necessary to invoke.
                    var lastNamespaceDot = currentMethodName.LastIndexOf('.');
                    if (lastNamespaceDot >= 0) {
                        currentMethodName = currentMethodName.Substring(lastNamespaceDot + 1);
                    }

                    // See if the method name matches at all, and if it does, see if it matches the list of
                    // optional parameters that have been provided.
                    if (currentMethodName == methodName) {
                        // Match the parameters the method takes that have been supplied.
                        var parameters = method.GetParameters();

                        Boolean candidateMethod = true;
                        // Look for an exact match so overloads can be respected.
                        foreach (var parameter in parameters) {
                            var parameterType = parameter.ParameterType;

                            if (miniInjectionDictionary.Keys.FirstOrDefault(candidateType => parameterType.IsAssignableFrom(candidateType)) == null) {
                                candidateMethod = false;
                                break;
                            }
                        }

                        if (candidateMethod) {
                            Object[] arguments = new Object[parameters.Length];
                            // Make a second pass to collect the parameter arguments
                            for (int i = 0; i < parameters.Length; ++i) {
                                var parameterType = parameters[i].ParameterType;

                                // Collect the matching argument
                                var matchedCandidateType = miniInjectionDictionary.Keys.FirstOrDefault(candidateType => parameterType.IsAssignableFrom(candidateType));

                                arguments[i] = miniInjectionDictionary[matchedCandidateType];
                            }

                            // Call the method.
                            Object result = method.Invoke(this._loadedModuleObject, arguments);

                            // A method returning bool reports its own result. Any other return
                            // type, including void, counts as success.
                            return (result is bool) ? (bool)result : true;
                        }
                    }
                }

                // The method was not found.
                // Ignore the condition and move on rather than failing the whole program
                // because a module does not implement this step.
            } catch (Exception ex) {
                // Signal a warning: the developer managed to write a method and got it to be called in the
                // module and it failed.
                if (status != null) {
                    status.SignalException(ex);
                    status.SignalWarning("Method {0} on module class {1} threw an exception.", methodName, this.ClassName);
                }

                return false;
            }

            // Reaching this point means no method matched, which counts as success so that
            // optional lifecycle steps can be left out.
            return true;
        }

        private Assembly _loadedAssembly;
        private Object _loadedModuleObject;
        private MethodInfo[] _moduleMethods;
    }
}
