/*
 * Builds an OLGA node of type INTERNAL from a bare junction name, a Junction object or a WellHead.
 * Each overload sets Type to "NODE" and the Tag to "NODE_" plus the converted name, then builds
 * the parameter Tag from it. It appends one label, one empty fluid entry and the node type
 * INTERNAL to the parameter lists and logs the result. Only the Junction and WellHead overloads
 * set ID and AssociatedID, so a node built from a name alone keeps whatever values those had.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using System;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaInternal : OlgaNode
    {
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        public OlgaInternal()
        {
            // Created here so the Generate overloads can append to the parameter lists without a
            // null check.
            Parameters = new OlgaInternalParameters();
        }
        #endregion

        #region Accessors
        /// <summary>
        /// "Internal" specific Olga Node Parameters
        /// </summary>
        public OlgaInternalParameters Parameters { get; set; }
        #endregion

        #region Create from scratch
        /// <summary>
        /// This function populates the class based on a junction name.
        /// </summary>
        public void GenerateFrom(string junctionName)
        {
            Type = "NODE";
            // The node Tag converts junctionName without trimming, while the parameter Tag trims
            // trailing spaces first, so the two name parts can differ for a padded name.
            Tag = Type + "_"  + ConversionHelper.ConvertToOlga(junctionName);

            Parameters.Type = "PARAMETERS";
            Parameters.Tag = Tag + "." + Parameters.Type + "." + ConversionHelper.ConvertToOlga(junctionName.TrimEnd(' '));
            Parameters.Label.Values.Add(junctionName);
            // An empty entry is appended so that Fluid holds one value alongside Label and
            // NodeType.
            Parameters.Fluid.Values.Add(string.Empty);
            Parameters.NodeType.Values.Add("INTERNAL");

            Logger.Write("Added OLGA Internal Node: " + junctionName, MessageType.mtInfo);
        }
        #endregion

        #region Create from existing Pipesim 2 model
        /// <summary>
        /// This function populates the class based on an existing Pipesim 2 Junction object.
        /// </summary>
        public void GenerateFrom(Junction junction)
        {
            Type = "NODE";
            Tag = Type + "_" + ConversionHelper.ConvertToOlga(junction.Name.TrimEnd(' '));
            ID = junction.Id;
            AssociatedID = junction.DurableId.Instance;

            Parameters.Type = "PARAMETERS";
            Parameters.Tag = Tag + "." + Parameters.Type + "." + ConversionHelper.ConvertToOlga(junction.Name.TrimEnd(' '));
            // The label keeps the junction name untrimmed and unconverted.
            Parameters.Label.Values.Add(junction.Name);
            Parameters.Fluid.Values.Add(string.Empty);
            Parameters.NodeType.Values.Add("INTERNAL");

            Logger.Write("Converted " + junction.Name + " to an OLGA Internal Node", MessageType.mtInfo);
        }

        /// <summary>
        /// Generate From WellHead.
        /// </summary>
        internal void GenerateFrom(WellHead well)
        {
            Type = "NODE";
            Tag = Type + "_" + ConversionHelper.ConvertToOlga(well.Name.TrimEnd(' '));
            ID = well.Id;
            // AssociatedID comes from the well's durable instance, in the same way as the Junction
            // overload.
            AssociatedID = well.DurableId.Instance;

            Parameters.Type = "PARAMETERS";
            Parameters.Tag = Tag + "." + Parameters.Type + "." + ConversionHelper.ConvertToOlga(well.Name.TrimEnd(' '));
            // The label is the raw well name with ".WellHead" appended, while the tags use the
            // trimmed, converted name without that suffix.
            Parameters.Label.Values.Add(well.Name + ".WellHead");
            Parameters.Fluid.Values.Add(string.Empty);
            Parameters.NodeType.Values.Add("INTERNAL");

            Logger.Write("Converted " + well.Name + "'s WellHead to an OLGA Internal Node", MessageType.mtInfo);
        }
        #endregion
    }
}
