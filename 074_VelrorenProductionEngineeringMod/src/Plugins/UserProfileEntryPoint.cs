/*
 * Describes a user profile entry point of a plugin and builds the engine input lines for it. Each
 * parameter gets a fixed engine slot name: RA to RJ for parameters whose default is a double, and
 * IA to IJ for int or Option defaults. The slot is chosen by the parameter's position among
 * parameters of its kind. GenerateUserProfileOptionInputLines joins the slot assignments into one
 * USERPROFILE line. Both line builders require Plugin to be set first. Equality adds the entry
 * point type to the base comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.Runtime.Serialization;
using System.Diagnostics;


namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(UserProfileEntryPointType))]
    [KnownType(typeof(UserProfileEntryPoint))]
    [DebuggerDisplay("[Plugin.Name = {Plugin.DisplayName}], [Plugin.DisplayName = {Plugin.DisplayName}], Name = {Name}, DisplayName = {DisplayName}")]
    [KnownType(typeof(Dictionary<string, string>))] 
     
    public class UserProfileEntryPoint : EntryPoint
    { 
        /// <summary>
        /// holds the Engine parameter names 
        /// </summary>
        public static readonly string[] ParameterEngineRealNames =
                new string[] {"RA", "RB", "RC", "RD", "RE", "RF", "RG", "RH", "RI", "RJ"};
        public static readonly string[] ParameterEngineIntegerNames =
                new string[] {"IA", "IB", "IC", "ID", "IE", "IF", "IG", "IH", "II", "IJ"};

        
        [DataMember]
        public UserProfileEntryPointType EntryPointType { get; set; }

        [DataMember]
        public bool IsSelected { get; set; }

        /// <summary>Whether the profile's plugin is no longer there; such a profile is shown read-only and not selected.</summary>
        [DataMember]
        public bool IsOrphaned { get; set; }

        /// <summary>
        /// Slots are assigned by order. For example, with defaults 1.0, 3 and 2.5, the third
        /// parameter maps to RB and the second to IA. Only ten slots exist for each kind.
        /// </summary>
        public static string GetParameterEngineName(string parameterName, ICollection<Parameter> parameters)
        {
            var doubleParameters = parameters.Where(x => x.DefaultValue is double).ToList();
            int indexOfName = doubleParameters.FindIndex(x => x.Name == parameterName);
            if (indexOfName > -1)
            {
                return ParameterEngineRealNames[indexOfName];
            }

            var integerParameters = parameters.Where(x => ((x.DefaultValue is int)|| (x.DefaultValue is Option))).ToList();
            int indexOfInt = integerParameters.FindIndex(x => x.Name == parameterName);
            if (indexOfInt > -1)
            {
                return ParameterEngineIntegerNames[indexOfInt];
            }
            // A name that is not found, or a parameter whose default is neither kind, yields an
            // empty string.
            return string.Empty;
        }
          
        public string GetParameterEngineName(string parameterName)
        {
            // Slot positions follow the order of the base class's Parameters collection.
            return GetParameterEngineName(parameterName, base.Parameters);
        }

        /// <summary>
        /// This method will write the lines required in drsin.inp for this plugin
        /// </summary>
        /// <returns>the input lines to be written to the drsin.inp</returns>
        public string GenerateInputLines(string uniquePSName)
        {
            // Both line builders check Plugin first, because GetPluginFileName and the value
            // lookup use it.
            if (this.Plugin == null)
            {
                throw new global::System.InvalidOperationException("Plugin property is not set yet.");
            }

            StringBuilder inBuilder = new StringBuilder();

            // sdesc takes at most the first eight characters of Name, so "Compressor" becomes
            // "Compress".
            string sDesc = this.Name.Substring(0, this.Name.Length >= 8 ? 8 : this.Name.Length);          

            // LinkageInfo is written as its integer value. The line ends with a space, like the
            // other generated lines.
            inBuilder.Append(string.Format("UserDll filename = '{0}' psname = '{1}' epname = '{2}' linktype = {3} eptype = {4} title = '{5}' sdesc = '{6}' " , 
                            GetPluginFileName(), uniquePSName, FunctionName, (int)LinkageInfo, 
                            this.EntryPointType, DisplayName, sDesc));

            return inBuilder.ToString();
        }

        public string GenerateUserProfileOptionInputLines(string uniquePSName)
        {
            if (this.Plugin == null)
            {
                throw new global::System.InvalidOperationException("Plugin property is not set yet.");
            }

            StringBuilder inBuilder = new StringBuilder();
            StringBuilder parameterStringBuilder = new StringBuilder();

            foreach (Parameter parameter in Parameters)
            {
                StringBuilder parameterString = new StringBuilder();
                
                // Looks up the slot by the parameter's internal Name.
                string parameterEngineName = this.GetParameterEngineName(parameter.Name); 
                // The written value comes from GetActualValue. DefaultValue only decides which
                // slot the parameter uses.
                object parameterValue = parameter.GetActualValue(); 
                    
                string valueString = GetParameterValueString(this.Plugin, parameter.Measurement, parameterValue);
                // The slot name is joined into the format text, so an unmapped parameter produces
                // " = value ".
                parameterString.Append(string.Format(parameterEngineName + " = {0} ", valueString));

                if (parameterString.ToString().Contains("?"))
                {
                    string parameterString1 = parameterString.ToString();

                    // Everything from the first space after the first "?" is cut off. For example,
                    // "RA = 5?x y " becomes "RA = 5?x". The format's trailing space guarantees
                    // that such a space exists.
                    int index = parameterString1.IndexOf(" ",parameterString1.IndexOf("?", global::System.StringComparison.InvariantCulture), global::System.StringComparison.InvariantCulture); 
                                   
                    parameterString.Remove(index, parameterString.Length - index);
                }
                // Adds a separator after each entry, so untruncated entries end with two spaces
                // and truncated ones with one.
                parameterString.Append(" "); 
                parameterStringBuilder.Append(parameterString); 
            }

            //This will fix the dodgy epTypes we have to currently use
            inBuilder.Append(string.Format("{0}\tpsname = '{1}' ", "USERPROFILE", uniquePSName.ToLower()));
            // With no parameters, only the USERPROFILE keyword and psname are emitted.
            if (parameterStringBuilder.Length > 0)
            {
                // Drops the final trailing space of the joined assignments and adds one leading
                // space after the psname text.
                inBuilder.Append(string.Format(" " + parameterStringBuilder.ToString(0, parameterStringBuilder.Length - 1)));
            }

            return inBuilder.ToString();
        }

        public string GetPluginFileName()
        {
            // Reads Plugin without a null check; the line builders check it before they call this.
            return this.Plugin.FileName;
        }

        /// <summary>
        /// Overridden Equals method
        /// </summary>
        /// <param name="obj">holds the object to compare</param>
        /// <returns>true if objects are equal.false otherwise</returns>
        public override bool Equals(object obj)
        {
            // The same reference returns true without running the base comparison.
            if (this == obj)
            {
                return true;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            var entryPoint = obj as UserProfileEntryPoint;
            if (null == entryPoint)
            {
                return false;
            }

            // Instances that are equal by the base rules still differ when their entry point types
            // differ.
            return this.EntryPointType == entryPoint.EntryPointType;
        }

        /// <summary>
        /// Overridden GetHashCode method
        /// </summary>
        /// <returns>the computed hash code</returns>
        public override int GetHashCode()
        {
            // Adds together the hashes of the same two parts that Equals compares.
            return base.GetHashCode() + this.EntryPointType.GetHashCode();
        }   
    }
}
