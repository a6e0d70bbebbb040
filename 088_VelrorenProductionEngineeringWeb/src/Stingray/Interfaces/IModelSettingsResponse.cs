using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    /// <summary>
    /// Reads the model settings and applies PATCH changes to them.
    /// </summary>
    public interface IModelSettingsResponse
    {
        /// <summary>
        /// Handles a single operation/path/value part of a PATCH request. Apply one by one as they come in, then we return a settings resource
        /// Op should be ADD or REMOVE.
        /// Path should be the specific index of the setting in the array. Relies on index retrieved from Get
        /// Value is ignored. You add pair ids and remove them by id, so we only really need to know what to add and remove
        /// </summary>
        /// <param name="op">ADD or REMOVE</param>
        /// <param name="path">Specific index of the setting in the array</param>
        /// <param name="value">Value will be null in all cases</param>
        bool HandleOnePatch(string op, string path, string value, IStatus status);

        /// <summary>
        /// Encodes the current settings into a resource
        /// </summary>
        IFallibleOption<ModelSettingsResource> Get();
    }
}
