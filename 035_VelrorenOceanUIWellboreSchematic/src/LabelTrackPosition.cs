namespace Velroren.Ocean.UI.WellboreSchematic
{
    using System;

    /// <summary>
    /// Represents label verbiage.
    /// </summary>
    [Serializable]
	public enum LabelTrackPosition
    {
        /// <summary>
        /// Label to the right of the wellbore.
        /// </summary>
        RightOfWellbore,

        /// <summary>
        /// Lable to the left of the wellbore.
        /// </summary>
        LeftOfWellbore
    }
}
