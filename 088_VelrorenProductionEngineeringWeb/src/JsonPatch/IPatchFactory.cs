/*
 * Builds an IPatch from the raw PATCH request body text, alongside a status and a server response
 * bundle.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.JsonPatch
{
    public interface IPatchFactory
    {
        IPatch PatchFactory(string patchRequestBody, IStatus status, IServerResponseBundle serverResponseBundle);
    }
}
