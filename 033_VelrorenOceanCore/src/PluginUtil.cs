/*
 * Static helpers for the plug-in core: hex conversion of byte arrays, null-tolerant string and
 * list checks, cloning an assembly name with a new version, and validation of a plug-in's binding
 * redirects. The redirect validator feeds each redirect through a temporary BindingRedirectTable
 * and gathers every problem into one message instead of stopping at the first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;


namespace Velroren.Ocean.Core
{
    class PluginUtil
    {
        internal static string ByteArrayToHexString(byte[] bytes)
        {
            if (null == bytes)
            {
                return "";
            }

            // BitConverter yields upper-case pairs joined by dashes, e.g. {0x0A, 0xFF} gives
            // "0A-FF", which becomes "0aff"; a null array gives an empty string.
            string hex = System.BitConverter.ToString(bytes);
            return hex.Replace("-", "").ToLower(); 
        }

        internal static byte[] HexStringToByteArray(string hex)
        {
            if (null == hex)
            {
                return new byte[0];
            }

            int stringLength = hex.Length;
            // Each pair of characters becomes one byte, e.g. "0aff" gives {0x0a, 0xff}; with an
            // odd length the last Substring call throws, and a non-hex pair makes Convert.ToByte
            // throw.
            byte[] retBytes = new byte[stringLength / 2];
            for (int i = 0; i < stringLength; i += 2)
            {
                retBytes[i / 2] = System.Convert.ToByte(hex.Substring(i, 2), 16);
            }

            return retBytes;
        }

        internal static bool IsNullOrEmptyOrValue(string input, string value)
        {
            // True for null, empty, or an exact case-sensitive match with value.
            return string.IsNullOrEmpty(input) || input == value;
        }


        internal static AssemblyName CreateAssemblyName(AssemblyName oldName, string newVersion)
        {
            //creates the new assemblyname
            var clone = (AssemblyName) oldName.Clone();
            clone.Version = new System.Version(newVersion);
            return clone;
        }

        internal static bool IsInList(string[] list, string value)
        {
            if (null != list && null != value)
            {
                foreach (string item in list)
                {
                    // Comparison ignores case by lower-casing both sides; null entries are
                    // skipped, and a null list or value gives false.
                    if (null != item)
                        if (item.ToLower().Equals(value.ToLower()))
                        {
                            return true;
                        }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether an IEnumerable is null or has no elements.
        /// </summary>
        /// <typeparam name="T">Type of elements.</typeparam>
        /// <param name="enumerable">IEnumberable to check.</param>
        public static bool IsNullOrEmpty<T>(IEnumerable<T> enumerable)
        {
            if (enumerable == null)
            {
                return true;
            }
           
            // Any stops at the first element, so a lazy sequence is only partly enumerated here.
            return !enumerable.Any();
        }

        /// <summary>
        /// Validates the plugin's binding redirects.
        /// </summary>
        /// <param name="plugin">The plugin that owns the dependent assemblies.</param>
        /// <param name="dependentAssemblies">The dependent assebmly informations to be validated.</param>
        /// <returns>The error message describing the problems encountered.</returns>
        internal static string ValidateBindingRedirects(PluginRuntimeInformation plugin, IEnumerable<DependentAssemblyInformation> dependentAssemblies)
        {
            // Null inputs return null, the same result as a list without problems.
            if(null == plugin || null == dependentAssemblies)
            {
                return null;
            }

            var errorMessage = new StringBuilder();
            var tempResolver = new BindingRedirectTable();
            foreach(var dependentAssembly in dependentAssemblies)
            {
                try
                {
                    // A redirect that fails Validate skips the ownership, duplicate and conflict
                    // checks and is reported through the catch block instead.
                    dependentAssembly.Validate();

                    // Check if this dependent assembly is owned by current plugin.
                    if(!plugin.IsOwner(dependentAssembly.AssemblyIdentity))
                    {
                        errorMessage.Append(
                            string.Format("\nBinding redirect '{0}' is not owned by plugin '{1}'",
                                            dependentAssembly,
                                            plugin.Name));
                    }

                    // Check there are dependent assemblies identical to the current dependent assembly and report error.
                    if(tempResolver.IsAssemblyIdentityEnclosed(dependentAssembly.AssemblyIdentity))
                    {
                        errorMessage.Append(
                            string.Format("\nAssembly identity '{0}' is added more than once",
                                            dependentAssembly.AssemblyIdentity));
                    }

                    // Check there are dependent assemblies conflicted with current dependent assembly and report error.
                    if(tempResolver.IsVersionInConflict(dependentAssembly))
                    {
                        errorMessage.Append(
                            string.Format("\nBinding redirect '{0}' is already enclosed by other redirect",
                                            dependentAssembly));
                    }
                }
                catch(System.Exception ex)
                {
                    errorMessage.Append(
                        string.Format("\nBinding redirect '{0}' is not valid: {1}",
                                        dependentAssembly,
                                        ex.Message));
                }

                // Every redirect, even one that failed validation, is added after its checks, so
                // each redirect is compared only with those before it; e.g. two redirects with the
                // same identity report a duplicate on the second.
                tempResolver.AddBindingRedirect(dependentAssembly);
            }

            // Each message starts with a newline, so the result begins with one; null means no
            // problem was found.
            if(errorMessage.Length > 0)
            {
                return errorMessage.ToString();
            }

            return null;
        }
    }
}
