#region using

using System;
using NORVOTOR.Utilities;

#endregion

namespace NORVOTOR.Data.Reporting
{
    /** \class StatusInfo
     * This class describes the status information for a PsimDb object.
     * It contains the name of the object, a status condition (failure, error, warning, etc.) 
     * for the object, and a description or error message.
     * \date 06-16-2012
     */
    public class StatusInfo
    {
        #region methods

        /** 
         * What's the status information in packed string format? 
         */
        public override string ToString()
        {
            // This matches only the placeholder row added by the generator when it found no
            // statuses.
            if (Condition == StatusCondition.NoErrors && string.IsNullOrEmpty (Object) && string.IsNullOrEmpty (Description))
                return "No errors detected";

            string condition = String.Empty;

            // Display an empty string for the condition if the description is "Not Solved"
            if (StatusCondition.None != Condition)
            {
                string temp = EnumParser.GetDisplayName(Condition);
                if (!string.IsNullOrEmpty(temp))
                    condition = temp + ": ";

                // A "Not Solved" description drops the condition prefix even when a display name
                // exists.
                if (this.Description == "Not Solved")
                    condition = string.Empty;
            }

            // For example, "Warning: " + "E-100" + " - " + "Low flow" gives "Warning: E-100 - Low
            // flow".
            return condition + Object + " - " + Description;
        }

        #endregion

        #region properties

        /** 
         * The name of the persistence object containing the status information.
         */
        public string Object { get; set; }

        /**
         * What type of status is this?
         */
        public StatusCondition Condition { get; set; }

        /** 
         * What's the detailed description of this error, warning, etc.?
         */
        public string Description { get; set; }

        #endregion
    }
}
