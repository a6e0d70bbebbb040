namespace Velroren.Ocean.UI.WellboreSchematic
{
    /// <summary>
    /// Tubing joint where a dual string goes over into a single string, or back. Its string is
    /// offset for the dual part: with CentralizeAbove the offset grows from zero at the joint's top
    /// to full at its bottom (single to dual), else it shrinks back to zero (dual to single).
    /// </summary>
    public class DualToSingleJoint : Tubing, IDualStringCentralizer
    {
        public bool CentralizeAbove { get; set; }
    }
}
