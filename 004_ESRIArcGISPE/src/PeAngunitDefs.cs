namespace ESRI.ArcGIS.PE
{
    /**
     * Units related definitions.
     */
    public class PeAngunitDefs
    {
        /**
         * Milliarc-second code.
         */
        public const int PE_U_MILLIARCSECOND = 1031;

        /**
         * Radian code.
         */
        public const int PE_U_RADIAN = 9101;

        /**
         * Degree code.
         */
        public const int PE_U_DEGREE = 9102;

        /**
         * Minute code.
         */
        public const int PE_U_ARCMINUTE = 9103;
        /// <summary>
        /// PE_U_MINUTE is an alias for PE_U_ARCMINUTE, so both names give 9103 and must not be used
        /// to tell two units apart.
        /// </summary>
        public const int PE_U_MINUTE = PE_U_ARCMINUTE;

        /**
         * Second code.
         */
        public const int PE_U_ARCSECOND = 9104;
        /// <summary>
        /// PE_U_SECOND is an alias for PE_U_ARCSECOND, so both names give 9104.
        /// </summary>
        public const int PE_U_SECOND = PE_U_ARCSECOND;

        /**
         * Grad.
         */
        public const int PE_U_GRAD = 9105;

        /**
         * Gon.
         */
        public const int PE_U_GON = 9106;

        /**
         * Microradian code.
         */
        public const int PE_U_MICRORADIAN = 9109;

        /**
         * Minute centesimal code.
         */
        public const int PE_U_MINUTE_CENTESIMAL = 9112;

        /**
         * Second centesimal code.
         */
        public const int PE_U_SECOND_CENTESIMAL = 9113;

        /**
         * Mil code.
         */
        public const int PE_U_MIL_6400 = 9114;

    }
}
