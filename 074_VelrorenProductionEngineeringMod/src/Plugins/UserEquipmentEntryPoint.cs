using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
    [Serializable]
    [DataContract]
    [KnownType(typeof(UserEquipmentEntryPointType))]
    [KnownType(typeof(Dictionary<string, string>))] 

    public class UserEquipmentEntryPoint : EntryPoint
    {
        /// <summary>
        /// Holds the Engine parameter names 
        /// </summary>
        public static readonly string[] ParameterEngineRealNames = 
                new string[]{"RA", "RB", "RC", "RD", "RE", "RF", "RG", "RH", "RI", "RJ"};
        /// <summary>
        /// Engine slot names for integer and Option parameters, also limited to ten.
        /// </summary>
        public static readonly string[] ParameterEngineIntegerNames = 
                new string[]{"IA", "IB", "IC", "ID", "IE", "IF", "IG", "IH", "II", "IJ"};

        [DataMember]
        public UserEquipmentEntryPointType EntryPointType { get; set; }
        [DataMember]
        public bool IsFluidRequired { get; set; }

        /// <summary>
        /// Maps a parameter to a slot by its position among parameters of the same kind, in
        /// collection order. For example, with [a: double, b: int, c: double], c maps to RB and b
        /// maps to IA. Reordering the collection changes the slots.
        /// </summary>
        public static string GetParameterEngineName(string parameterName, ICollection<Parameter> parameters)
        {
            // The kind is decided by the runtime type of DefaultValue, not Value. A parameter with
            // a null default never gets a slot.
            var doubleParameters = parameters.Where(x => x.DefaultValue is double).ToList();
            int indexOfName = doubleParameters.FindIndex(x => x.Name == parameterName);
            if (indexOfName > -1)
            {
                // An eleventh double parameter would index past the ten names and throw.
                return ParameterEngineRealNames[indexOfName];
            }

            var integerParameters = parameters.Where(x => ((x.DefaultValue is int) || (x.DefaultValue is Option))).ToList();
            int indexOfInt = integerParameters.FindIndex(x => x.Name == parameterName);
            if (indexOfInt > -1)
            {
                return ParameterEngineIntegerNames[indexOfInt];
            }
            // Returned for unknown names and for parameters of any other kind.
            return string.Empty;
        }

        /// <summary>
        /// This method will write the lines required in drsin.inp for this user plugin.
        /// </summary>
        /// <returns>String to be written into the input file drsin.inp</returns>
        public string GenerateDllInputLines()
        {
            StringBuilder inBuilder = new StringBuilder();

            //Notice the extra space at the end
            //Yes this is weird but that's what the engine expects
            {

                // Example: plug-in "Gas Lift" with entry point "Flow" gives "Gas Lift_Flow", which
                // becomes "Gas_Lift_Flow".
                string psname = this.Plugin.Name + "_" + Name;
                psname = psname.Replace(' ', '_');  // gets rid of the space
                // The engine expects the trailing space inside the format string, so keep it.
                // linktype is written as the enum's integer value.
                inBuilder.AppendLine(string.Format("UserDll filename = '{0}' psname = '{1}' epname = {2} linktype = {3} eptype = equipment title = '{4}' " ,
                            this.Plugin.FileName,psname,FunctionName,(int)LinkageInfo,DisplayName));
            }
            return inBuilder.ToString();
        }
 
        public string GetParameterEngineName(string parameterName)
        {
            return GetParameterEngineName(parameterName, base.Parameters);
        }

        /// <summary>
        /// Overridden Equals method
        /// </summary>
        /// <param name="obj">holds the object to compare</param>
        /// <returns>true if objects are equal.false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Base equality is checked first. Two entry points are equal only if that passes and
            // EntryPointType also matches.
            if (!base.Equals(obj))
            {
                return false;
            }
            var entryPoint = obj as UserEquipmentEntryPoint;
            if (null == entryPoint)
            {
                return false;
            }

            return this.EntryPointType == entryPoint.EntryPointType;
        }

        /// <summary>
        /// Overridden GetHashCode method
        /// </summary>
        /// <returns>the computed hash code</returns>
        public override int GetHashCode()
        {
            // Combines the same state that Equals compares, so equal objects get equal hashes.
            return base.GetHashCode() + this.EntryPointType.GetHashCode();
        }
    }
}
