using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    ///  Coordinate notation conversion tools
    /// </summary>
    public class PeNotationUsng
    {
        /// <summary>
        /// The flag bits are ORed together. The USNG value and the spaces value share no set bits,
        /// so both survive the OR.
        /// </summary>
        private const int NOTATION_FLAG_USNG = 16640;
        private const int NOTATION_FLAG_USE_SPACES = 32768;

        /// <summary>
        /// Every member is static; an instance carries no state.
        /// </summary>
        public PeNotationUsng()
        {
        }
        /// <summary>
        /// This code function produces UTM coordinates from geographic coordinates. If the UTM array is
        /// longer than 15 characters, the extra characters are unused and are left undisturbed. If the
        /// output array is shorter than 15 characters, too bad. The dimension n is how many grid
        /// references to output, presumed to be in a dense packed array, like the C index convention
        /// for storing 2D arrays.
        ///
        /// Num_digits sets the precision to which the coordinates are desired. It also determines the
        /// amount of padding that is needed for the coordinates. For example, if Num_digits = 5,
        /// five padding spaces are needed before the easting as well as five more additional spaces
        /// before the northing.
        ///
        /// If Numerical_Rounding is TRUE, then the coordinates are rounded, rather than truncate.
        /// Truncation is the default.
        /// </summary>
        /// <param name="geogcs">Geographic coordinate system.</param>
        /// <param name="n">Number of coordinates to convert.</param>
        /// <param name="coord">An array of (2 * n) coordinates to convert. Each coordinate is ordered by longitude and latitude.</param>
        /// <param name="num_digits"> The number of digits to be converted.</param>
        /// <param name="numeric_rounding">A boolean flag determining if numeric roundoff or truncation 
        /// is used when calculating the grid reference. If 0 is passed numeric truncation of the coordinate 
        /// is used, otherwise numeric rounding is used.</param>
        /// <param name="add_spaces"> A boolean flag determining whether or not to put in spaces between
        /// the grid zone designator, the 100Km square identification letters, and 
        /// the easting and northing strings.
        /// Pass in 0 to leave out spaces; otherwise spaces are included.</param>
        /// <param name="str"> An array of (n * length) to store the output usng coordinate in.
        /// </param>
        /// <returns>Always returns n.</returns>
        /// <exception cref="T:ESRI.ArcGIS.PE.PeException">See ESRI.ArcGIS.PE.PeException for a list of error constants.</exception>
        /// <since>2.0</since>
        /// <example>
        /// <code>
        /// double[] geo = {0,0,0,1,-3,2,-2,3,4,4};
        /// string[] str = new string[5];
        /// int num_digits = 5;
        /// int add_space = 1;
        /// PeGeogcs g = new PeGeogcs("NAD27");
        /// 
        /// PeNotationUsng.geog_to_usng(g, 5, geog, num_digits, false, true, str);
        /// console.Write("===> Calling PeNotationUsng.geog_to_usng...\n");
        /// console.Write("   With parameters: 10ResolutionBit USNG in, 10Resolvedbit USNG out\n");
        /// console.Write("   n = {0}\n", 5);
        /// for(int i=0;i&lt;5;++i)
        ///		console.Write("   Coords: {0} {1}\n", geog[i*2], geog[i*2 +1]);
        /// 
        /// console.Write("   num_digits = {0}\n", num_digits);		
        /// console.Write("   num_rounding = {0}\n", 0);
        /// 
        /// console.Write("   add_spaces = {0}\n", add_spaces);
        /// console.Write("In String format\n");
        /// for(int i=0;i&lt;5;++i)
        ///	console.Write(" {0} {1}\n",geog[i*2], geog[i*2 +1]);
        /// 
        /// console.Write("The input coordinate are truncated:\n");
        /// console.Write("The Out USNG strings returns are: {0}\n",str[0]);
        /// for(int i = 1; i &lt; str.Length; ++i)
        ///		console.Write("	     {0}\n",str[i]);
        /// 
        /// num_digits = 0;
        /// PeNotationUsng.geog_to_usng(g, 5, geog, num_digits, true, true, str);
        /// console.Write("Now call geog_to_usng with num_digits = {0} numeric rounding = {1}\n", num_digits, 1);
        /// for(int i=0;i&lt;5;++i)
        ///		console.Write("   Coords: {0} {1}\n", geog[i*2], geog[i*2 +1]);
        /// console.Write("   The input coordinate are roundoff:\n");
        /// console.Write("   The Out USNG string returns are: {0}\n",str[0]);
        /// for(int i = 1; i &lt; str.Length; ++i)
        ///		console.Write("         {0}\n",str[i]);
        /// 
        /// console.Write("Now call geog_to_usng with add_spaces = {0}\n", add_spaces);
        /// PeNotationUsng.geog_to_usng(g, 5, geog, num_digits, true, false, str);
        /// for(int i=0;i&lt;5;++i)
        ///		console.Write("   Coords: {0} {1}\n", geog[i*2], geog[i*2 +1]);
        /// console.Write("   The out USNG string without spaces returns are: {0}\n",str[0]);
        /// for(int i = 1; i &lt; str.Length; ++i)
        ///		console.Write("         {0}\n",str[i]);
        /// </code>
        /// </example>
        public static int geog_to_usng(PeGeogcs geogcs, int n, double[,] coord, int num_digits, bool numeric_rounding, bool add_spaces, 
            string[] str)
        {
            // The flags are rebuilt on every call, starting from USNG only, so the spaces bit is
            // never carried over from an earlier call.
            int flags = NOTATION_FLAG_USNG;

            if (add_spaces)
                flags |= NOTATION_FLAG_USE_SPACES;

            // The formatting, the errors and the returned count all come from the MGRS routine.
            // This method only chooses the flags and passes the result through unchanged.
            return PeNotationMgrs.geog_to_mgrs_extended(geogcs, n, coord, num_digits, numeric_rounding, flags, str);
        }
        /// <summary>
        /// This function takes an array of USNG coordinate strings of
        /// length str[] of length <paramref name="n">n</paramref> and produces an array of
        /// coordinate pairs in Geographic coordinates of the center of the
        /// respective USNG grid references. No error correction or
        /// fixing is done for badly formed coordinates. The input USNG
        /// arrays must be dense packed using the c indexing model.
        /// </summary>
        /// <para>
        /// Trailing blanks are not a problem. The conversion stops at
        /// the first character encountered that is not part of a properly
        /// formed USNG coordinate.
        /// </para>
        /// <para> 
        /// The default accepted format for USNG coordinates is with encoded spaces
        /// separating the different parts of the coordinates. Either form
        /// ("47RQS 24788 98061" or "47RQS2478898061") is acceptable as valid
        /// input. The output arrays are allowed to be longer than required.
        /// </para>
        /// <para>
        /// The extra characters in the geographic coordinate array will not be altered.
        /// </para>
        /// <param name="geogcs">Geographic coordinate system.</param>
        /// <param name="n"> An number that indicates the number of elements in str[], the number of coordinate strings
        /// to convert. This is also the number of output geographic coordinate pairs
        /// that can be put into coord[].</param>
        /// <param name="coord"> An array of (2 * n) to store the output geographic coordinates in. Each
        /// (easting, northing) pair is in double precision and is in units of meters. </param>
        /// <param name="str"> An input array of length <paramref name="n"/> of strings containing the coordinate strings. Each USNG coordinate 
        /// string must be no longer than 15 characters else you'll get unpredictable results.
        /// Imbedded blanks are allowed--just as long as the characters are not longer than 15 characters.
        /// </param>
        /// <returns>Returns the number of valid coordinates converted.</returns>
        /// <exception cref="T:ESRI.ArcGIS.PE.PeException">See ESRI.ArcGIS.PE.PeException for a list of error constants.</exception>
        /// <since>2.0</since>
        /// <example>
        /// <code>
        /// PeGeogcs g = new PeGeogcs("NAD27");
        /// double[,] out_coord = {{1,2},{-3,-2},{2,3},{-2,4},{4,5}};
        /// string[] in_usng = {"47RQS 24567 78911", "46RQT2458878912", "49#RQT 12343 6789 3"};
        /// 
        /// PeNotationUsng.usng_to_geog(g, 5, in_usng, out_coord);
        /// console.Write("===> Calling PeNotationUsng.usng_to_geog...\n");
        /// console.Write("   With parameters: 15ResolutionBit USNG in, 15Resolvedbit USNG out\n");
        /// console.Write("   n = {0}\n", in_usng.Length);
        /// console.Write("   str {0}\n", in_usng[0]);
        /// for(int i = 1; i &lt; in_usng.Length; ++i)
        ///		console.Write("         {0}\n",in_usng[i]);
        /// console.Write("In dense packed 1D array format and should return to geographic degrees\n");
        /// for(int i = 0; i &lt; 5; ++i)
        ///		console.Write("   {0} {1}\n", out_coord[i, 0], out_coord[i, 1]);
        /// </code>
        /// </example>
        public static int usng_to_geog(PeGeogcs geogcs, int n, string[] str, double[,] coord)
        {
            // Parsing passes only the USNG flag; the spaces bit is never set on this path.
            int flags = NOTATION_FLAG_USNG;

            // The return value is passed through unchanged from the MGRS parser.
            return PeNotationMgrs.mgrs_to_geog_extended(geogcs, n, str, flags, coord);
        }
        /// <summary>
        /// This code function produces usng coordinates from geographic coordinates. If the usng array is
        /// longer than 15 characters, the extra characters are unused and are left undisturbed. If the
        /// output array is shorter than 15 characters, too bad. The dimension n is how many grid
        /// references to output, presumed to be in a dense packed array, like the C index convention
        /// for storing 2D arrays.
        ///
        /// Num_digits sets the precision to which the coordinates are desired. It also determines the
        /// amount of padding that is needed for the coordinates. For example, if Num_digits = 5,
        /// five padding spaces are needed before the easting as well as five more additional spaces
        /// before the northing.
        ///
        /// If Numerical_Rounding is TRUE, then the coordinates are rounded, rather than truncate.
        /// Truncation is the default.
        /// </summary>
        /// <param name="geogcs">Geographic coordinate system.</param>
        /// <param name="n">Number of coordinates to convert.</param>
        /// <param name="coord">An array of (2 * n) coordinates to convert. Each coordinate is ordered by longitude and latitude.</param>
        /// <param name="num_digits"> The number of digits to be converted.</param>
        /// <param name="numeric_rounding">A boolean flag determining if numeric roundoff or truncation 
        /// is used when calculating the grid reference. If 0 is passed numeric truncation of the coordinate 
        /// is used, otherwise numeric rounding is used.</param>
        /// <param name="add_spaces"> A boolean flag determining whether or not to put in spaces between
        /// the grid zone designator, the 100Km square identification letters, and 
        /// the easting and northing strings.
        /// Pass in 0 to leave out spaces; otherwise spaces are included.</param>
        /// <param name="str"> An array of (n * length) to store the output usng coordinate in.
        /// </param>
        /// <returns>Always returns n.</returns>
        /// <exception cref="T:ESRI.ArcGIS.PE.PeException">See ESRI.ArcGIS.PE.PeException for a list of error constants.</exception>
        /// <since>2.0</since>
        /// <example>
        /// <code>
        /// double[] geo = {0,0,0,1,-3,2,-2,3,4,4};
        /// string[] str = new string[5];
        /// int num_digits = 5;
        /// int add_space = 1;
        /// PeGeogcs g = new PeGeogcs("NAD27");
        /// 
        /// PeNotationUsng.geog_to_usng(g, 5, geog, num_digits, false, true, str);
        /// console.Write("===> Calling PeNotationUsng.geog_to_usng...\n");
        /// console.Write("   With parameters: 10ResolutionBit USNG in, 10Resolvedbit USNG out\n");
        /// console.Write("   n = {0}\n", 5);
        /// for(int i=0;i&lt;5;++i)
        ///		console.Write("   Coords: {0} {1}\n", geog[i*2], geog[i*2 +1]);
        /// 
        /// console.Write("   num_digits = {0}\n", num_digits);		
        /// console.Write("   num_rounding = {0}\n", 0);
        /// 
        /// console.Write("   add_spaces = {0}\n", add_spaces);
        /// console.Write("In String format\n");
        /// for(int i=0;i&lt;5;++i)
        ///	console.Write(" {0} {1}\n",geog[i*2], geog[i*2 +1]);
        /// 
        /// console.Write("The input coordinate are truncated:\n");
        /// console.Write("The Out USNG strings returns are: {0}\n",str[0]);
        /// for(int i = 1; i &lt; str.Length; ++i)
        ///		console.Write("	     {0}\n",str[i]);
        /// 
        /// num_digits = 0;
        /// PeNotationUsng.geog_to_usng(g, 5, geog, num_digits, true, true, str);
        /// console.Write("Now call geog_to_usng with num_digits = {0} numeric rounding = {1}\n", num_digits, 1);
        /// for(int i=0;i&lt;5;++i)
        ///		console.Write("   Coords: {0} {1}\n", geog[i*2], geog[i*2 +1]);
        /// console.Write("   The input coordinate are roundoff:\n");
        /// console.Write("   The Out USNG string returns are: {0}\n",str[0]);
        /// for(int i = 1; i &lt; str.Length; ++i)
        ///		console.Write("         {0}\n",str[i]);
        /// 
        /// console.Write("Now call geog_to_usng with add_spaces = {0}\n", add_spaces);
        /// PeNotationUsng.geog_to_usng(g, 5, geog, num_digits, true, false, str);
        /// for(int i=0;i&lt;5;++i)
        ///		console.Write("   Coords: {0} {1}\n", geog[i*2], geog[i*2 +1]);
        /// console.Write("   The out USNG string without spaces returns are: {0}\n",str[0]);
        /// for(int i = 1; i &lt; str.Length; ++i)
        ///		console.Write("         {0}\n",str[i]);
        /// </code>
        /// </example>
        public static int geog_to_usng(PeGeogcs geogcs, int n, double[] coord, int num_digits, bool numeric_rounding, bool add_spaces, 
            string[] str)
        {
            // Same flags as the two-dimensional overload; only the layout of coord differs, and
            // the callee takes care of it.
            int flags = NOTATION_FLAG_USNG;

            if (add_spaces)
                flags |= NOTATION_FLAG_USE_SPACES;

            return PeNotationMgrs.geog_to_mgrs_extended(geogcs, n, coord, num_digits, numeric_rounding, flags, str);
        }
        /// <summary>
        /// This function takes an array of USNG coordinate strings of
        /// length str[] of length <paramref name="n"/>and produces an array of
        /// coordinate pairs in Geographic coordinates of the center of the
        /// respective USNG grid references. No error correction or
        /// fixing is done for badly formed coordinates. The input USNG
        /// arrays must be dense packed using the c indexing model.
        /// </summary>
        /// <para>
        /// Trailing blanks are not a problem. The conversion stops at
        /// the first character encountered that is not part of a properly
        /// formed USNG coordinate.
        /// </para>
        /// The default accepted format for USNG coordinates is with encoded spaces
        /// separating the different parts of the coordinates. Either form
        /// ("47RQS 24788 98061" or "47RQS2478898061") is acceptable as valid
        /// input. The output arrays are allowed to be longer than required.
        /// <para>
        /// The extra characters in the geographic coordinate array will not be altered.
        /// </para>
        /// <param name="geogcs">Geographic coordinate system.</param>
        /// <param name="n"> An number that indicates the number of elements in str[], the number of coordinate strings
        /// to convert. This is also the number of output geographic coordinate pairs
        /// that can be put into coord[].</param>
        /// <param name="coord"> An array of (2 * n) to store the output geographic coordinates in. Each
        /// (easting, northing) pair is in double precision and is in units of meters. </param>
        /// <param name="str"> An input array of length n of strings containing the coordinate strings. Each USNG coordinate 
        /// string must be no longer than 15 characters else you'll get unpredictable results.
        /// Imbedded blanks are allowed--just as long as the characters are not longer than 15 characters.
        /// </param>
        /// <returns>Returns the number of valid coordinates converted.</returns>
        /// <exception cref="T:ESRI.ArcGIS.PE.PeException">See ESRI.ArcGIS.PE.PeException for a list of error constants.</exception>
        /// <since>2.0</since>
        /// <example>
        /// <code>
        /// PeGeogcs g = new PeGeogcs("NAD27");
        /// double[,] out_coord = {{1,2},{-3,-2},{2,3},{-2,4},{4,5}};
        /// string[] in_usng = {"47RQS 24567 78911", "46RQT2458878912", "49#RQT 12343 6789 3"};
        /// 
        /// PeNotationUsng.usng_to_geog(g, 5, in_usng, out_coord);
        /// console.Write("===> Calling PeNotationUsng.usng_to_geog...\n");
        /// console.Write("   With parameters: 15ResolutionBit USNG in, 15Resolvedbit USNG out\n");
        /// console.Write("   n = {0}\n", in_usng.Length);
        /// console.Write("   str {0}\n", in_usng[0]);
        /// for(int i = 1; i &lt; in_usng.Length; ++i)
        ///		console.Write("         {0}\n",in_usng[i]);
        /// console.Write("In dense packed 1D array format and should return to geographic degrees\n");
        /// for(int i = 0; i &lt; 5; ++i)
        ///		console.Write("   {0} {1}\n", out_coord[i, 0], out_coord[i, 1]);
        /// </code>
        /// </example>
        public static int usng_to_geog(PeGeogcs geogcs, int n, string[] str, double[] coord)
        {
            // Flat-array form of the parser; it uses the same flag as the two-dimensional
            // overload.
            int flags = NOTATION_FLAG_USNG;

            return PeNotationMgrs.mgrs_to_geog_extended(geogcs, n, str, flags, coord);
        }
    }
}
