namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// HT method code definitions
    /// </summary>
    public class PeHTMethodDefs
    {
        /// <summary>
        ///  method code for affine parametric
        /// </summary>
        public const int PE_HTMTH_AFFINE_PARAMETRIC = 119624;
        /// <summary>
        ///  method code for 2d projective parametric
        /// </summary>
        public const int PE_HTMTH_2D_PROJECTIVE_PARAMETRIC = 119625;
    }

}
