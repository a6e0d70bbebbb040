/*
 * Stores an object under a string key and later returns it by that key as a JSON object.
 */
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.WebApi.Json
{
    public interface IJsonStash
    {
        void Stash(string key, object o, IStatus status);
        JObject Unstash(string key, IStatus status);
    }
}
