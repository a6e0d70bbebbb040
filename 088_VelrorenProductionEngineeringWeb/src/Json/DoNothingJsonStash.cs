/*
 * Implements IJsonStash with no storage: Stash discards its arguments, and Unstash returns null
 * for any key.
 */
using Newtonsoft.Json.Linq;
using Velroren.Production.Common.Diagnostics;

namespace Velroren.Production.Engineering.WebApi.Json
{
    public class DoNothingJsonStash : IJsonStash
    {
        public void Stash(string key, object o, IStatus status) { }

        public JObject Unstash(string key, IStatus status)
        {
            return null;
        }
    }
}
