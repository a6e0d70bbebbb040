using System;
namespace Velroren.Production.Engineering.Model.Infrastructure
{
    /// <summary>
    /// Possible request OutputVariableType
    /// </summary>
    public enum OutputVariableType
    {
        /// <summary>
        /// System is a single system values, like the liquid flow rate for whole system.
        /// </summary>
        System = 1,

        /// <summary>
        /// Profile is the profile along the path for some variables, like flow rate at each cell.
        /// </summary>
        Profile = 2,

        /// <summary>
        /// Object is the variables for all the individual objects for this type of objects, like the pressure drop 
        /// of pipes, or topside facilities.
        /// </summary>
        Object = 3,

        /// <summary>
        /// Sensitivity: the variables reported per sensitivity case, like a node's inflow and outflow curves.
        /// </summary>
        Sensitivity,

        /// <summary>
        /// Perforation: the variables of each perforation, like its rate and pressure drop.
        /// </summary>
        Perforation,

        /// <summary>
        /// Node: the variables of a node, like the operating point's pressure and rate.
        /// </summary>
        Node,
        NodalVar,
        Results,
        UnitTransport,
        MiscFluidOutput,
        MainOutput,

        /// <summary>
        /// Input: the template's variables that a simulation reports of its inputs.
        /// </summary>
        Input,

        /// <summary>
        /// Output: the template's variables that a simulation reports of its results.
        /// </summary>
        Output,
        BranchResults = 14,
        Equipment = 15,
        NetworkPQ = 16,
    }

    /// <summary>
    /// Output variable and it's basic info.
    /// </summary>
    public interface IOutputVariable
    {
        /// <summary>
        /// Engine code
        /// </summary>
        string Code { get; }

        /// <summary>
        /// The name of the variable (in engine code format)
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The key of the variable, it is the combination of engine code and type code.
        /// </summary>
        string VariableKey { get; }

        /// <summary>
        /// The type of the variable, Profile, System or an individual object.
        /// </summary>
        OutputVariableType VariableType { get; }
    }
}
