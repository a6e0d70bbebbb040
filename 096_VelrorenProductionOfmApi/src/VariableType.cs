namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the type of Variable.
    /// </summary>
    public enum VariableType
    {
        /// <summary>
        /// The Unknown Type indicates that it has not been determined which Type the Variable represents.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The Calculates Type indicates that the Varaible contains a calculations that is 
        /// executed to obtain the Result data represented by the Variable.
        /// </summary>
        Calculated = 0,

        /// <summary>
        /// The Input Type indicates that the Variable is a representation of the Values that 
        /// are stored with / assnociated with the Variable.  It doesn't neccessarily say
        /// where the data has come from or whether or not we've adjusted for data quality, etc.
        /// </summary>
        Input = 1,
    }
}
