/*
 * Creates view models by looking up a model's exact runtime type in a registry of model types and
 * their view model types, then instantiating the registered type through reflection. A model type
 * must be registered before CreateViewModel is called for it. Null models and unregistered types
 * yield null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.ViewModels
{
    public class OfmViewModelFactory
    {
        private readonly Dictionary<Type, Type> modelToViewModelTypeDict = new Dictionary<Type, Type>();

        public void RegisterTypeWithViewModel(Type modelType, Type vmType)
        {
            if (modelType != null)
            {
                if (vmType != null)
                {
                    if (!typeof(IOfmViewModel).IsAssignableFrom(vmType))
                    {
                        throw new ArgumentException("The viewmodel must be of Type IOfmViewModel");
                    }
                    // A second registration for the same model type is ignored, so replacing a
                    // mapping needs UnRegisterType first. Null arguments are skipped without
                    // error.
                    if (!this.modelToViewModelTypeDict.ContainsKey(modelType))
                    {
                        this.modelToViewModelTypeDict[modelType] = vmType;
                    }
                }
            }
        }

        public void UnRegisterType(Type modelType)
        {
            if (modelType != null)
            {
                this.modelToViewModelTypeDict.Remove(modelType);
            }
        }

        public IOfmViewModel CreateViewModel(object model)
        {
            IOfmViewModel vm = null;

            if (model != null)
            {
                Type vmType;
                // The lookup uses the exact runtime type, so a model of a type derived from a
                // registered type finds no entry.
                if (modelToViewModelTypeDict.TryGetValue(model.GetType(), out vmType))
                {
                    try
                    {
                        // The registered type needs a public constructor that takes the factory
                        // and then the model.
                        vm = (IOfmViewModel) Activator.CreateInstance(vmType, this, model);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("could not create instance of the viewmodel", ex.InnerException);
                    }
                }
                else
                {
                    // Only a trace line is written here, and the caller receives null.
                    Trace.WriteLine(
                        "!!!!!!!!!!!!!!!Can't find model-viewmodel registration!!!!!!!!!!!!!!!!!!!!!!!!!!!");
                }
            }

            return vm;
        }
    }
}
