/*
 * Builds an OLGA node of type CLOSED from a well head, from any named item, or as an unnamed dead
 * end. Each path sets the node's Type and Tag first, because the parameter block's Tag is built
 * from that Tag plus ".PARAMETERS." and a name part. It then appends a label and the node type
 * CLOSED to the parameter value lists. The lists are appended to and never cleared, so calling a
 * Generate method twice on one instance leaves two entries in each, and the log line still shows
 * the first label.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.Simulation.Olga
{
    public class OlgaClosed : OlgaNode
    {
        /// <summary>
        /// Created together with the node so that every Generate method can append to its lists
        /// directly; assigning null through the setter would make those methods throw a
        /// NullReferenceException.
        /// </summary>
        private OlgaClosedParameters _parameters = new OlgaClosedParameters();

        #region Accessors
        /// <summary>
        /// "Closed" specific Olga Node Parameters.
        /// </summary>
        public OlgaClosedParameters Parameters
        {
            get { return _parameters; }
            set { _parameters = value; }
        }
        #endregion

        #region Create from existing Pipesim 2 model
        /// <summary>
        /// This function populates the class based on an existing Pipesim 2 WellHead object.
        /// </summary>
        public void GenerateFrom(WellHead well, string wellString)
        {
            // Trailing spaces are trimmed from the well name before it is joined to wellString,
            // then the whole string is converted. For example, "W1  " and "A" become
            // ConvertToOlga("W1_A"), and the Tag then ends with ".Reservoir".
            string name = ConversionHelper.ConvertToOlga(well.Name.TrimEnd(' ') + "_" + wellString);
            // Non Parameters - i.e. Class related
            Type = "NODE";
            Tag = Type + "_" + name + ".Reservoir";
            ID = well.Id;
            // ID takes the well's Id, while AssociatedID takes the durable instance of the same
            // well.
            AssociatedID = well.DurableId.Instance;

            // Parameters
            Parameters.Type = "PARAMETERS";
            Parameters.Tag = Tag + "." + Parameters.Type + "." + name;
            // The label is the converted name plus "_Bottom_Hole", whereas the NamedItem overload
            // uses the raw trimmed name.
            Parameters.Label.Values.Add(name + "_Bottom_Hole");
            Parameters.NodeType.Values.Add("CLOSED");

            Logger.Write("Converted " + Parameters.Label.Values[0], MessageType.mtInfo);
        }

        /// <summary>
        /// This function populates the class based on an existing Pipesim 2 NamedItem object.
        /// </summary>
        public void GenerateFrom(object equipment)
        {
            // Any object that is not a NamedItem is ignored: no field is set and nothing is
            // logged.
            if (equipment is NamedItem)
            {
                NamedItem pipesimEquipment = equipment as NamedItem;

                // Non Parameters - i.e. Class related
                Type = "NODE";
                Tag = Type + "_" + ConversionHelper.ConvertToOlga(pipesimEquipment.Name.TrimEnd(' '));
                ID = pipesimEquipment.Id;
                // The cast throws an InvalidCastException for a NamedItem that does not derive
                // from OdtDomainObjectBase.
                AssociatedID = ((OdtDomainObjectBase)pipesimEquipment).DurableId.Instance;
                // Parameters
                Parameters.Type = "PARAMETERS";
                Parameters.Tag = Tag + "." + Parameters.Type + "." + ConversionHelper.ConvertToOlga(pipesimEquipment.Name.TrimEnd(' '));
                // The label keeps the trimmed but unconverted name, while both tags use the
                // converted form.
                Parameters.Label.Values.Add(pipesimEquipment.Name.TrimEnd(' '));
                Parameters.NodeType.Values.Add("CLOSED");

                Logger.Write("Converted " + Parameters.Label.Values[0], MessageType.mtInfo);
            }
            
        }
        #endregion

        #region Create from scratch
        /// <summary>
        /// Creates a dead end
        /// </summary>
        internal void GenerateNew()
        {

            // Non Parameters - i.e. Class related  
            Type = "NODE";
            // The dead end has a fixed Tag of "NODE_DeadEnd" and no ID or AssociatedID, so every
            // dead end built this way gets identical tags.
            Tag = Type + "_DeadEnd";

            // Parameters
            Parameters.Type = "PARAMETERS";
            Parameters.Tag = Tag + "." + Parameters.Type + ".DeadEnd";
            Parameters.Label.Values.Add("DeadEnd");
            Parameters.NodeType.Values.Add("CLOSED");
        }
        #endregion
    }
}
