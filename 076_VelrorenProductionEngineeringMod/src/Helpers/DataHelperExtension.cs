/*
 * Helpers built on the current production workspace: they read its name and model, turn a durable
 * id into a typed facade, and map flow regime numbers to display text. Resolve walks a chain:
 * current workspace, its default data source, the raw object the source returns for the id, the
 * implementation accessor registered with the domain object host, a new implementation object, and
 * finally the facade. A missing link anywhere in that chain ends the walk with the default value
 * instead of an exception. The two regime converters index into comma-separated resource strings.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.ImplBase;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
namespace Velroren.Production.Engineering.Model.StandardDomain.Helpers
{
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;

    public static class DataHelperExtension
    {
        public static string GetCurrentWorkspaceName()
        {
            // Gives an empty string rather than null when no workspace is current, so callers can
            // use the result without a null check.
            return ProductionWorkspace.CurrentWorkspace == null ? string.Empty : ProductionWorkspace.CurrentWorkspace.Name;
        }

        public static Model GetWorkspaceModel(IProductionWorkspace workspace)
        {
            // Null when either the workspace or its default root is missing.
            return workspace != null && workspace.DefaultWorkspaceRoot != null ? workspace.DefaultWorkspaceRoot.Model : null;
        }

        /// <summary>
        /// The function to resolve Model objects by the durable Id
        /// </summary>
        /// <typeparam name="TFacade">Type of consumer the Model</typeparam>
        /// <param name="droid">durable Id of that object</param>
        /// <returns>return a Model consumer object</returns>
        public static TFacade Resolve<TFacade>(DurableId droid) where TFacade : ModelItem
        {
            // A null id returns at once, before the current workspace is even read; for a
            // reference type the default is null.
            if (droid == null)
            {
                return default(TFacade);
            }

            ProductionWorkspace workspace = ProductionWorkspace.CurrentWorkspace;

            if (workspace != null)
            {
                INuDataSource source = workspace.DefaultSource;

                if (source != null)
                {
                    // The as-cast turns any object that is not an IDictionaryObjectEx into null,
                    // which is then handled the same as an id the source could not find.
                    IDictionaryObjectEx obj = source.Resolve(droid) as IDictionaryObjectEx;

                    if (obj != null)
                    {
                        IDomainObjectHost host = ServiceDirectory.GetService<IDomainObjectHost>();
                        // The accessor is always the one for ModelItemSeabedImpl, whatever TFacade
                        // is; the hard cast passes a null accessor through to the check below but
                        // throws if a different accessor type comes back.
                        ModelItemSeabedImplAccessor accessor = (ModelItemSeabedImplAccessor)host.Admin.GetImplAccessor(source, typeof(ModelItemSeabedImpl));
                        if (accessor != null)
                        {
                            IDomainObjectImpl impl = accessor.CreateImpl(obj);
                            if (impl != null)
                            {
                                // ToFacade wraps the new implementation object in the requested
                                // facade type.
                                return host.Admin.ToFacade<TFacade>(impl);
                            }
                        }
                    }
                }
            }

            return default(TFacade);
        }

        public static string ConvertFlowRegimeNumberGLToString(this int number)
        {
            string regimes = CoreStrings.FlowRegimes_GL;
            // The regime number is a zero-based position in the comma-separated list; for a list
            // of three entries, 0 to 2 pick an entry while -1 or 3 fall through to the undefined
            // text.
            string[] regimesArray = regimes.Split(',');
            if (number < 0 || number >= regimesArray.Length)
            {
                return CoreStrings.FlowRegimeUndefined;
            }

            return regimesArray[number];
        }

        public static string ConvertFlowRegimeNumberOWToString(this int number)
        {
            // Same lookup as the GL converter but over the OW list, with the same range rule and
            // the same fallback text.
            string regimes = CoreStrings.FlowRegimes_OW;
            string[] regimesArray = regimes.Split(',');
            if (number < 0 || number >= regimesArray.Length)
            {
                return CoreStrings.FlowRegimeUndefined;
            }

            return regimesArray[number];
        }
    }
}
