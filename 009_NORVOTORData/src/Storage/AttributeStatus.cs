namespace NORVOTOR.Data.Storage
{
    /// <summary>
    /// Describes how an attribute value came about.
    /// </summary>
    public enum AttributeStatus
    {
        /// <summary> Describes an attribute that is neither specified or engine-generated</summary>
        Default         =0,
        /// <summary> Describes an attribute that was specified through an input method (app/user)</summary>
        Specified       =1,
        /// <summary> Describes an attribute that was calculated during the run and is therefore read-only</summary>
        Calculated      =2,
        /// <summary> Describes an attribute that is an input feed of the run</summary>
        Feed            =3,
        /// <summary> Describes an attribute that is an output of the run and should be tractable through analysis</summary>
        Product         =4
    }
}
