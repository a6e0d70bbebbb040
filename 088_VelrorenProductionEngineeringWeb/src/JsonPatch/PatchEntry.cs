namespace Velroren.Production.Engineering.WebApi.JsonPatch
{
    using System;
    using System.Text.RegularExpressions;
    using System.Collections.Immutable;
    using System.Linq;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Engineering.WebApi.Properties;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Newtonsoft.Json.Linq;
    using Newtonsoft.Json;

    /// <summary>
    /// Corresponds to an incremental patch change that should be applied to an object maintained externally
    /// to the Service and transported to the Service as JsonPatch.
    /// </summary>
    public class PatchEntry
    {
        #region generics

        /// <summary>
        /// Reads key as T. A missing key gives defaultValue, an object is round-tripped through
        /// JSON text into T, and anything else goes through the explicit JToken cast, which throws
        /// on a mismatched type; the factory's catch reports that throw.
        /// </summary>
        private static T GetValue<T>(JToken jToken, string key, T defaultValue = default(T))
        {
            dynamic val = jToken[key];

            // handle null as undefined
            if (val == null)
            {
                return defaultValue;
            }

            // handle json object
            if (val is JObject)
            {
                return JsonConvert.DeserializeObject<T>(val.ToString());
            }

            // otherwise try the cast
            return (T) val;
        }

        #endregion generics

        #region factories

        /// <summary>
        /// Facory methods for Patch that knows how to construct a Jpatch.Patch and infers it's dynamic type
        /// at compile-time.
        /// </summary>
        /// <param name="jtoken">json node representing a patch entry</param>
        /// <param name="status">the status object collecting possible messages</param>
        /// <param name="acceptInvalidPath">optional arg for a special type of patch, where the path can be different than the navigable object</param>
        /// <param name="accepthInvalidValue">optional arg for a special type of patch, where the value can be different than the navigable path (ex. add concrete to element of collection)</param>
        /// <returns>A patch entry or null if an error has occured</returns>
        public static PatchEntry PatchEntryFactory(
                JToken jtoken,
                IStatus status,
                bool acceptInvalidPath = false,
                bool accepthInvalidValue = false)
        {
            try
            {
                string strOp = PatchEntry.GetValue<string>(jtoken, "op");
                PatchOperation op = PatchEntry.GetJsonOperation(strOp);
                // GetJsonOperation maps null and unknown names to none, so both fail here.
                // Matching is case-sensitive, so "Add" is rejected.
                if (strOp == null || op == PatchOperation.none)
                {
                    status.SignalError("Expected to see an operation token");
                    return null;
                }

                // An empty path is rejected here, so a pointer to the whole document ("") is never
                // accepted.
                string path = PatchEntry.GetValue<string>(jtoken, "path");
                if (String.IsNullOrEmpty(path))
                {
                    status.SignalError("Expected to see a path token");
                    return null;
                }

                // A missing flag leaves it false.
                bool ipvc = PatchEntry.GetValue<bool>(jtoken, "ignorePossibleValuesCheck");

                // IsPathValid runs first, so its error is signalled even when acceptInvalidPath
                // lets the entry continue.
                if (!PatchEntry.IsPathValid(status, path) && !acceptInvalidPath)
                {
                    return null;
                }

                PatchEntry patch = new PatchEntry();

                patch.Operation = op;
                patch.Path = path;
                patch.IgnorePossibleValuesCheck = ipvc;

                //check if value exist; an exact "value" key is taken before one in other casing
                JToken sentValue = ((JObject)jtoken).GetValue("value", StringComparison.OrdinalIgnoreCase);
                bool hasValue = sentValue != null;

                // Only test, replace and add need a value; remove, copy and move may omit it.
                if (!hasValue)
                {
                    if (op == PatchOperation.test || op == PatchOperation.replace || op == PatchOperation.add)
                    {
                        status.SignalError("Expected to see a value token");
                        return null;
                    }
                }

                // The value is always wrapped under a "value" key, so Value is never null, even
                // for operations that carry no value. For example,
                // {"op":"add","path":"/a","value":5} gives Value = {"value":5}.
                dynamic dynValue = sentValue;
                if (dynValue is JObject)
                {
                    patch.Value = new JObject();
                    patch.Value["value"] = dynValue as JObject;
                }
                else
                {
                    patch.Value = new JObject();
                    patch.Value["value"] = dynValue;
                }

                // some operations need a value to be provided
                if (!PatchEntry.IsReqValueDefinedForOperation(status, op, patch.Value) && !accepthInvalidValue)
                {
                    return null;
                }

                return patch;
            }
            catch (Exception e)
            {
                status.SignalException(e);
                status.SignalError(StringResources.ExceptionStr + e.Message);
                return null;
            }
        }

        /// <summary>
        /// The path must start with "/" and every segment must be non-empty ASCII letters or
        /// digits. "/a/b" splits into "", "a", "b" and passes. "/", "/a/", "a/b", "/a~1b" and "/-"
        /// all fail.
        /// </summary>
        private static Boolean IsPathValid(IStatus status, string path)
        {
            // first check if the string starts with a slash
            string[] splits = path.Split('/');
            if (splits[0] != string.Empty)
            {
                status.SignalError("The path is not valid");
                return false;
            }

            // check if each path segment contains only alpha-numeric values
            foreach (string pseg in splits.Skip(1))
            {
                Regex itemRegex = SafeRegex.Create("^[a-zA-Z0-9]+$");
                Match itemMatch = itemRegex.Match(pseg);
                if (!itemMatch.Success)
                {
                    status.SignalError("The path is not valid");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Uses the wrapped form built by the factory, reading value["value"].
        /// </summary>
        private static Boolean IsReqValueDefinedForOperation(IStatus status, PatchOperation op, JObject value)
        {
            if (op == PatchOperation.test || op == PatchOperation.replace || op == PatchOperation.add)
            {
                JToken jvalue = value["value"];
                if (!jvalue.IsEmpty())
                {
                    return true;
                }

                status.SignalError("The value can not be empty for " + op + " operation");
                return false;
            }
                
            return true;
        }

        #endregion factories

        #region props

        /// <summary>
        /// Gets the operation
        /// </summary>
        /// <value>patch operation</value>
        public PatchOperation Operation { get; set; }

        /// <summary>
        /// Should validation of the path against the value be ignored for specialized operations?
        /// </summary>
        public Boolean IgnorePossibleValuesCheck { get; set; }

        /// <summary>
        /// Gets the path within an external object that is to be changed as a result of the incremental patch
        /// </summary>
        /// <value>json path</value>
        public string Path { get; set; }

        /// <summary>
        /// Gets the new value to set subject to Path and Operation within the context o a patch representing an incremental
        /// change to an externally managed manipulated object.
        /// </summary>
        /// <value>json node</value>
        public JObject Value { get; set; }

        /// <summary>
        /// Get the operation string as a JPatchOperation enum value
        /// </summary>
        /// <param name="operation">operation string</param>
        /// <returns>operation enum value</returns>
        public static PatchOperation GetJsonOperation(string operation)
        {
            // Anything other than the six exact lowercase names, including null, stays none.
            PatchOperation op = PatchOperation.none;
            switch (operation)
            {
                case "test":
                    op = PatchOperation.test;
                    break;
                case "remove":
                    op = PatchOperation.remove;
                    break;
                case "add":
                    op = PatchOperation.add;
                    break;
                case "copy":
                    op = PatchOperation.copy;
                    break;
                case "move":
                    op = PatchOperation.move;
                    break;
                case "replace":
                    op = PatchOperation.replace;
                    break;
                default:
                    break;
            }

            return op;
        }

        #endregion props
    }
}
