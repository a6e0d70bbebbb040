using System.Text;
using Newtonsoft.Json.Linq;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// Written for the build: the option line of an operation's input that carries its options as
    /// JSON (the number of cases the operation runs).
    /// </summary>
    internal static class JsonOptionWriter
    {
        public static void Append(Model model, StringBuilder sb, int numCases)
        {
            var options = new JObject { ["cases"] = numCases };
            sb.AppendLine("JSONOPTIONS " + options.ToString(Newtonsoft.Json.Formatting.None));
        }
    }
}
