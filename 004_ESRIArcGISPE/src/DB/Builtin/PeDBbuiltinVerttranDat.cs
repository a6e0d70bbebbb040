/*
 * Holds built-in vertical transformation data as static tables and hands them out through getters,
 * with no lookup or parsing done here. PeDBbuiltinVerttranDat keeps three tables: a list of
 * PeDBbuiltinVerttran records and two flat arrays, pcodes and pvalues, each 243 long. Read as a
 * start and a length, the last two constructor arguments of each record mark a run of slots in
 * those arrays. PeDBbuiltinVertcsChg keeps a separate list of two-element integer pairs. Static
 * initializers build every table once, and each getter returns the array itself rather than a
 * copy, so a caller that writes into one changes it for every later caller in the process.
 */
using ESRI.ArcGIS.PE;

namespace ESRI.ArcGIS.PE.DB.Builtin {
    //////////////////////////// PeDBbuiltinVerttranDat ///////////////////////////

    /// <summary> The builtin vertical transformation list and parameters.
    ///  </summary>   

    internal class PeDBbuiltinVerttranDat
    {

        // This table contains the builtin verttran data
        static private PeDBbuiltinVerttran[] list = {
        new PeDBbuiltinVerttran(4441,"NZVD2009_To_One_Tree_Point_1",0,4440,5767,129616,null,0,1),
        new PeDBbuiltinVerttran(4442,"NZVD2009_To_Auckland_1",0,4440,5759,129616,null,1,1),
        new PeDBbuiltinVerttran(4443,"NZVD2009_To_Moturiki_1",0,4440,5764,129616,null,2,1),
        new PeDBbuiltinVerttran(4444,"NZVD2009_To_Nelson_1",0,4440,5766,129616,null,3,1),
        new PeDBbuiltinVerttran(4445,"NZVD2009_To_Gisborne_1",0,4440,5762,129616,null,4,1),
        new PeDBbuiltinVerttran(4446,"NZVD2009_To_Napier_1",0,4440,5765,129616,null,5,1),
        new PeDBbuiltinVerttran(4447,"NZVD2009_To_Taranaki_1",0,4440,5769,129616,null,6,1),
        new PeDBbuiltinVerttran(4448,"NZVD2009_To_Wellington_1",0,4440,5770,129616,null,7,1),
        new PeDBbuiltinVerttran(4449,"NZVD2009_To_Lyttleton_1",0,4440,5763,129616,null,8,1),
        new PeDBbuiltinVerttran(4450,"NZVD2009_To_Dunedin_1",0,4440,5761,129616,null,9,1),
        new PeDBbuiltinVerttran(4451,"NZVD2009_To_Bluff_1",0,4440,5760,129616,null,10,1),
        new PeDBbuiltinVerttran(4452,"NZVD2009_To_Stewart_Island_1",0,4440,5772,129616,null,11,1),
        new PeDBbuiltinVerttran(4453,"NZVD2009_To_Dunedin_Bluff_1960_1",0,4440,4458,129616,null,12,1),
        new PeDBbuiltinVerttran(5196,"HVRS_1971_Height_To_EVRS_2000_Height_1",4258,5610,5730,129657,null,13,5),
        new PeDBbuiltinVerttran(5197,"HVRS_1971_Height_To_EVRF_2007_Height_1",4258,5610,5621,129657,null,18,5),
        new PeDBbuiltinVerttran(5198,"Oostende_Height_To_EVRS_2000_Height_1",4258,5710,5730,129657,null,23,5),
        new PeDBbuiltinVerttran(5199,"Oostende_Height_To_EVRF_2007_Height_1",4258,5710,5621,129657,null,28,5),
        new PeDBbuiltinVerttran(5200,"Baltic_1982_Height_To_EVRF_2007_Height_1",4258,5786,5621,129657,null,33,5),
        new PeDBbuiltinVerttran(5201,"Baltic_Height_To_EVRS_2000_Height_4",4258,5705,5730,129657,null,38,5),
        new PeDBbuiltinVerttran(5202,"Baltic_Height_To_EVRF_2007_Height_1",4258,5705,5621,129657,null,43,5),
        new PeDBbuiltinVerttran(5203,"Baltic_Height_To_EVRF_2007_Height_2",4258,5705,5621,129657,null,48,5),
        new PeDBbuiltinVerttran(5204,"Baltic_Height_To_EVRF_2007_Height_3",4258,5705,5621,129657,null,53,5),
        new PeDBbuiltinVerttran(5205,"Constanta_Height_To_EVRS_2000_Height_1",4258,5781,5730,129657,null,58,5),
        new PeDBbuiltinVerttran(5206,"Constanta_Height_To_EVRF_2007_Height_1",4258,5781,5621,129657,null,63,5),
        new PeDBbuiltinVerttran(5207,"LN_1902_Height_To_EVRF_2007_Height_1",4258,5728,5621,129657,null,68,5),
        new PeDBbuiltinVerttran(5208,"RH2000_Height_To_EVRF_2007_Height_1",4258,5613,5621,129657,null,73,5),
        new PeDBbuiltinVerttran(5209,"Baltic_Height_To_EVRS_2000_Height_5",4258,5705,5730,129657,null,78,5),
        new PeDBbuiltinVerttran(5210,"Baltic_Height_To_EVRF_2007_Height_4",4258,5705,5621,129657,null,83,5),
        new PeDBbuiltinVerttran(5211,"DHHN92_Height_To_EVRF_2007_Height_1",4258,5783,5621,129657,null,88,5),
        new PeDBbuiltinVerttran(5212,"DHHN85_Height_To_EVRF_2007_Height_1",4258,5784,5621,129657,null,93,5),
        new PeDBbuiltinVerttran(5213,"Genoa_Height_To_EVRS_2000_Height_1",4258,5214,5730,129657,null,98,5),
        new PeDBbuiltinVerttran(5215,"Genoa_Height_To_EVRF_2007_Height_1",4258,5214,5621,129657,null,103,5),
        new PeDBbuiltinVerttran(5216,"Genoa_Height_To_EVRS_2000_Height_2",4258,5214,5730,129657,null,108,5),
        new PeDBbuiltinVerttran(5217,"Genoa_Height_To_EVRF_2007_Height_2",4258,5214,5621,129657,null,113,5),
        new PeDBbuiltinVerttran(5400,"Baltic_To_Caspian_1",0,5705,5706,129616,null,118,1),
        new PeDBbuiltinVerttran(5402,"Baltic_To_AIOC95_Depth_1",0,5705,5734,129616,null,119,1),
        new PeDBbuiltinVerttran(5403,"AIOC95_Depth_To_Caspian_1",0,5734,5706,129616,null,120,1),
        new PeDBbuiltinVerttran(5404,"Baltic_To_Black_Sea_1",0,5705,5735,129616,null,121,1),
        new PeDBbuiltinVerttran(5405,"Hong_Kong_Principal_Height_To_Hong_Kong_Chart_Depth_1",0,5738,5739,129616,null,122,1),
        new PeDBbuiltinVerttran(5406,"Belfast_To_Malin_Head_1",0,5732,5731,129616,null,123,1),
        new PeDBbuiltinVerttran(5407,"Poolbeg_To_Malin_Head_1",0,5754,5731,129616,null,124,1),
        new PeDBbuiltinVerttran(5408,"Poolbeg_To_Belfast_1",0,5754,5732,129616,null,125,1),
        new PeDBbuiltinVerttran(5409,"NGVD29_To_NAVD88_NAD27_1_West",4267,5702,5703,129658,"Dataset_vertconw.94",0,0),
        new PeDBbuiltinVerttran(5410,"NGVD29_To_NAVD88_NAD27_2_Central",4267,5702,5703,129658,"Dataset_vertconc.94",0,0),
        new PeDBbuiltinVerttran(5411,"NGVD29_To_NAVD88_NAD27_3_East",4267,5702,5703,129658,"Dataset_vertcone.94",0,0),
        new PeDBbuiltinVerttran(5412,"KOC_CD_To_Kuwait_PWD_1",0,5790,5788,129616,null,126,1),
        new PeDBbuiltinVerttran(5413,"KOC_CD_To_KOC_WD_1",0,5790,5789,129616,null,127,1),
        new PeDBbuiltinVerttran(5414,"KOC_WD_To_Kuwait_PWD_1",0,5789,5788,129616,null,128,1),
        new PeDBbuiltinVerttran(5415,"GHA_To_EVRS_2000_1",4258,5778,5730,129657,null,129,5),
        new PeDBbuiltinVerttran(5416,"Baltic_1982_To_EVRS_2000_1",4258,5786,5730,129657,null,134,5),
        new PeDBbuiltinVerttran(5417,"DNN_To_EVRS_2000_1",4258,5733,5730,129657,null,139,5),
        new PeDBbuiltinVerttran(5418,"Baltic_To_EVRS_2000_1",4258,5705,5730,129657,null,144,5),
        new PeDBbuiltinVerttran(5419,"NGF_IGN69_To_EVRS_2000_1",0,5720,5730,129616,null,149,1),
        new PeDBbuiltinVerttran(5420,"DHHN92_To_EVRS_2000_1",4258,5783,5730,129657,null,150,5),
        new PeDBbuiltinVerttran(5421,"DHHN85_To_EVRS_2000_1",4258,5784,5730,129657,null,155,5),
        new PeDBbuiltinVerttran(5422,"SNN76_To_EVRS_2000_1",4258,5785,5730,129657,null,160,5),
        new PeDBbuiltinVerttran(5424,"EOMA_1980_To_EVRS_2000_1",4258,5787,5730,129657,null,165,5),
        new PeDBbuiltinVerttran(5425,"NAP_To_EVRS_2000_1",0,5709,5730,129616,null,170,1),
        new PeDBbuiltinVerttran(5426,"NN54_To_EVRS_2000_1",4258,5776,5730,129657,null,171,5),
        new PeDBbuiltinVerttran(5427,"Cascais_To_EVRS_2000_1",0,5780,5730,129616,null,176,1),
        new PeDBbuiltinVerttran(5428,"NVN99_To_EVRS_2000_1",4258,5779,5730,129657,null,177,5),
        new PeDBbuiltinVerttran(5429,"Alicante_To_EVRS_2000_1",4258,5782,5730,129657,null,182,5),
        new PeDBbuiltinVerttran(5430,"RH70_To_EVRS_2000_1",4258,5718,5730,129657,null,187,5),
        new PeDBbuiltinVerttran(5431,"LN02_To_EVRS_2000_1",4258,5728,5730,129657,null,192,5),
        new PeDBbuiltinVerttran(5432,"N60_To_EVRS_2000_1",0,5717,5730,129616,null,197,1),
        new PeDBbuiltinVerttran(5433,"Newlyn_To_EVRS_2000_1_incorrect_values",4258,5701,5730,129657,null,198,5),
        new PeDBbuiltinVerttran(5435,"Baltic_To_EVRS_2000_3",4258,5705,5730,129657,null,203,5),
        new PeDBbuiltinVerttran(5436,"Baltic_Height_To_EVRS_2000_Height_1",4258,5705,5730,129657,null,208,5),
        new PeDBbuiltinVerttran(5437,"Baltic_To_EVRS_2000_2",4258,5705,5730,129657,null,213,5),
        new PeDBbuiltinVerttran(5438,"Baltic_Height_To_Caspian_Height_1",0,5705,5611,129616,null,218,1),
        new PeDBbuiltinVerttran(5440,"Baltic_Depth_To_Caspian_Depth_1",0,5612,5706,129616,null,219,1),
        new PeDBbuiltinVerttran(5441,"Baltic_Depth_To_Caspian_Height_1",0,5612,5611,129616,null,220,1),
        new PeDBbuiltinVerttran(5442,"Baltic_Height_To_Baltic_Depth_1",0,5705,5612,129616,null,221,1),
        new PeDBbuiltinVerttran(5443,"Baltic_Height_To_AIOC95_Height_1",0,5705,5797,129616,null,222,1),
        new PeDBbuiltinVerttran(5445,"Baltic_Depth_To_AIOC95_Depth_1",0,5612,5734,129616,null,223,1),
        new PeDBbuiltinVerttran(5446,"Baltic_Depth_To_AIOC95_Height_1",0,5612,5797,129616,null,224,1),
        new PeDBbuiltinVerttran(5447,"Baltic_Height_To_Black_Sea_Height_1",0,5705,5735,129616,null,225,1),
        new PeDBbuiltinVerttran(5448,"Poolbeg_Height_To_Malin_Head_Height_1",0,5754,5731,129616,null,226,1),
        new PeDBbuiltinVerttran(5449,"Poolbeg_Height_To_Belfast_Height_1",0,5754,5732,129616,null,227,1),
        new PeDBbuiltinVerttran(5450,"KOC_CD_Height_To_Kuwait_PWD_Height_1",0,5790,5788,129616,null,228,1),
        new PeDBbuiltinVerttran(5452,"Belfast_Height_To_Malin_Head_Height_1",0,5732,5731,129616,null,229,1),
        new PeDBbuiltinVerttran(5453,"KOC_CD_Height_To_Kuwait_WD_Depth_Ft_Intl_1",0,5790,5614,129616,null,230,1),
        new PeDBbuiltinVerttran(5454,"HKPD_Height_To_HKCD_Depth_1",0,5738,5739,129616,null,231,1),
        new PeDBbuiltinVerttran(5455,"KOC_WD_Depth_To_Kuwait_PWD_Height_1",0,5789,5788,129616,null,232,1),
        new PeDBbuiltinVerttran(5557,"GHA_To_EVRF_2007_height_1",4258,5778,5621,129657,null,233,5),
        new PeDBbuiltinVerttran(110007,"WGS_1984_To_EGM_1996_Geoid_1",4326,115700,5773,129661,"Dataset_egm96.grd",0,0),
        new PeDBbuiltinVerttran(110008,"WGS_1984_To_EGM_1984_Geoid_1",4326,115700,5798,129861,"Dataset_egm84.grd",0,0),
        new PeDBbuiltinVerttran(110009,"NGVD29_To_NAVD88_NAD27_ECW",4267,5702,5703,129658,"Dataset_vertconecw.94",0,0),
        new PeDBbuiltinVerttran(110010,"NGVD29_To_NAVD88_NAD83_East",4269,5702,5703,129658,"Dataset_vertcone.94",0,0),
        new PeDBbuiltinVerttran(110011,"NGVD29_To_NAVD88_NAD83_ECW",4269,5702,5703,129658,"Dataset_vertconecw.94",0,0),
        new PeDBbuiltinVerttran(110012,"NGVD29_To_NAVD88_NAD83_Central",4269,5702,5703,129658,"Dataset_vertconc.94",0,0),
        new PeDBbuiltinVerttran(110013,"NGVD29_To_NAVD88_NAD83_West",4269,5702,5703,129658,"Dataset_vertconw.94",0,0),
        new PeDBbuiltinVerttran(110014,"NGVD29_To_NAVD88_HARN_East",4152,5702,5703,129658,"Dataset_vertcone.94",0,0),
        new PeDBbuiltinVerttran(110015,"NGVD29_To_NAVD88_HARN_ECW",4152,5702,5703,129658,"Dataset_vertconecw.94",0,0),
        new PeDBbuiltinVerttran(110016,"NGVD29_To_NAVD88_HARN_Central",4152,5702,5703,129658,"Dataset_vertconc.94",0,0),
        new PeDBbuiltinVerttran(110017,"NGVD29_To_NAVD88_HARN_West",4152,5702,5703,129658,"Dataset_vertconw.94",0,0),
        new PeDBbuiltinVerttran(110083,"Newlyn_To_EVRS_2000_1",4258,5701,5730,129657,null,238,5),
        new PeDBbuiltinVerttran(110084,"WGS_1984_To_EGM_1996_Geoid_2",4326,115700,5773,129761,"Dataset_egm96.grd",0,0),
        new PeDBbuiltinVerttran(110085,"WGS_1984_To_EGM_1984_Geoid_2",4326,115700,5798,129961,"Dataset_egm84.grd",0,0)
        };

        /// <summary>
        /// Flat table of 243 integers that the list records address with their last two arguments:
        /// a record with start s and length n covers slots s through s+n-1. A record with length 1
        /// covers one slot, and that slot holds 100060; for example, 4441 covers slot 0 and 4442
        /// covers slot 1. A record with length 5 covers a run that reads 100061, 100062, 100060,
        /// 100063, 100064 in that order; for example, 5196 covers slots 13 to 17. Inserting or
        /// removing an entry here shifts every later slot, so the start values in list must be
        /// renumbered at the same time.
        /// </summary>
        static private int[] pcodes = {
        100060, 100060, 100060, 100060, 100060, 100060, 100060, 100060, 100060, 100060,
        100060, 100060, 100060, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100060, 100060,
        100060, 100060, 100060, 100060, 100060, 100060, 100060, 100060, 100060, 100061,
        100062, 100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061,
        100062, 100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100060,
        100061, 100062, 100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064,
        100061, 100062, 100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064,
        100060, 100061, 100062, 100060, 100063, 100064, 100060, 100061, 100062, 100060,
        100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062, 100060,
        100063, 100064, 100061, 100062, 100060, 100063, 100064, 100060, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064, 100061, 100062, 100060, 100063, 100064, 100060, 100060,
        100060, 100060, 100060, 100060, 100060, 100060, 100060, 100060, 100060, 100060,
        100060, 100060, 100060, 100061, 100062, 100060, 100063, 100064, 100061, 100062,
        100060, 100063, 100064
        };

        /// <summary>
        /// Read alongside pcodes slot for slot, so this array must stay exactly 243 long and in the
        /// same order. The first source row gives the 13 single slots 0 to 12 used by 4441 through
        /// 4453. Each following row of five fills one length-5 record, so 5196 reads slots 13 to
        /// 17, 45.35 through -0.016. The rows of 11 and 15 values are not one record each: they
        /// pack the consecutive single-slot records at starts 118 to 128 and 218 to 232. A lone
        /// value such as -0.486 sits at slot 149 and belongs to the single-slot record 5419.
        /// </summary>
        static private double[] pvalues = {
	     0.06,  0.34,  0.24,  0.29,  0.34,  0.2,  0.32,  0.44,  0.47,  0.49,  0.36,  0.39,  0.38,
	    45.35, 16.36666666666667, -0.343, -0.007, -0.016,
	    45.35, 16.36666666666667, -0.313, -0.016, -0.018,
	    50.71666666666667, 4.766666666666667, -2.311, -0.016, 0.0,
	    50.71666666666667, 4.766666666666667, -2.317, -0.031, 0.0,
	    42.625, 25.37666666666667, 0.228, -0.009, -0.003,
	    49.91666666666666, 15.25, 0.116, 0.036, 0.0,
	    49.91666666666666, 15.25, 0.13, 0.026, 0.0,
	    58.7, 25.86666666666667, 0.195, 0.009, -0.013,
	    55.3, 24.01666666666667, 0.121, 0.053, 0.0,
	    46.01666666666667, 24.81666666666667, 0.028, 0.002, 0.002,
	    46.01666666666667, 24.81666666666667, 0.062, -0.005, 0.008,
	    46.91666666666666, 8.183333333333334, -0.225, -0.221, -0.033,
	    61.9, 15.8, -0.008, -0.0006, -0.0003,
	    56.96666666666667, 24.88333333333333, 0.105, 0.0, 0.004,
	    56.96666666666667, 24.88333333333333, 0.154, 0.016, -0.012,
	    51.05, 10.21666666666667, 0.015, -0.01, 0.002,
	    51.05, 8.666666666666666, 0.017, -0.011, 0.005,
	    42.58333333333334, 12.96666666666667, -0.309, -0.03, 0.0,
	    42.58333333333334, 12.96666666666667, -0.259, -0.036, 0.0,
	    37.5, 14.3, -0.402, -0.079, 0.0,
	    37.5, 14.3, -0.333, -0.051, 0.0,
	    -28.0, -26.3, -1.7, 0.4, -0.146, -0.037, -2.7, -2.7, -0.49, 4.74, 4.25,
	    47.53333333333333, 14.45, -0.356, -0.057, -0.058,
	    42.625, 25.37666666666667, 0.182, 0.001, -0.004,
	    56.03333333333333, 9.233333333333333, 0.011, 0.003, 0.011,
	    58.7, 25.86666666666667, 0.133, -0.013, 0.005,
	    -0.486,
	    51.05, 10.21666666666667, 0.014, -0.001, 0.0,
	    51.05, 8.666666666666666, 0.017, -0.002, 0.003,
	    52.53333333333333, 13.16666666666667, 0.157, 0.007, 0.005,
	    46.98333333333333, 19.58333333333333, 0.14, 0.008, -0.002,
	    -0.005,
	    62.93333333333333, 11.16666666666667, -0.001, -0.01, 0.034,
	    -0.315,
	    46.0, 15.0, -0.411, -0.033, 0.008,
	    40.77222222222222, -3.659722222222222, -0.486, -0.003, 0.006,
	    64.0, 16.23333333333333, 0.005, -0.012, 0.0,
	    46.91666666666666, 8.183333333333334, -0.245, -0.21, -0.032,
	    0.213,
	    54.58333333333334, 2.25, 0.081, -0.056, -0.023,
	    48.63333333333333, 19.25, 0.122, 0.02, 0.0,
	    58.7, 25.86666666666667, 0.133, -0.014, 0.005,
	    55.3, 24.01666666666667, 0.102, 0.0, 0.002,
	    28.0, -28.0, 28.0, 0.0, 26.3, -26.3, 26.3, 0.4, -2.7, -2.7, -0.49, -0.037, 15.55, -0.146, 4.25,
	    47.53333333333333, 14.45, -0.335, -0.065, -0.06,
	    54.58333333333334, -2.25, 0.07, 0.044, 0.0
        };

        //
        // Public.
        //
        internal static PeDBbuiltinVerttran[] getList()  {
            // Returns the shared static array, not a copy. Record starts climb in list order, from
            // 0 for 4441 to 238 for 110083, with no gaps between one run and the next. A record
            // that carries a dataset string has 0 and 0 as its last two arguments and covers no
            // slots, as with 5409 or 110007. Several records share one dataset string and differ
            // in their third argument; for example, the vertconw.94 string appears with 4267 in
            // 5409, 4269 in 110013 and 4152 in 110017.
            return list; }

        /// <summary>
        /// Returns the live pcodes array, the same one on every call. Record 5557 (start 233,
        /// length 5) ends at slot 237, and 110083 (start 238, length 5) ends at slot 242, the last
        /// index, so the table has no spare slots past the final record. A record with length 0
        /// covers nothing even though its start reads 0, because slot 0 already belongs to 4441.
        /// </summary>
        internal static int[] getPcodes()  {
            return pcodes; }

        /// <summary>
        /// Returns the live pvalues array, the same one on every call. Because it is read alongside
        /// pcodes, both arrays must keep the same length and slot order. For record 5196, a caller
        /// that reads slot 13 here and slot 13 of pcodes gets 45.35 and 100061.
        /// </summary>
        internal static double[] getPvalues()  {
            return pvalues; }
    }

    ///////////////////////////// PeDBbuiltinVertcsChg /////////////////////////////



    /// <summary>
    /// vertcs wkid changes in exising vertcs defintions.
    ///  </summary>   

    internal class PeDBbuiltinVertcsChg
    {

        // This table contains chagnes to the vertcs wkid.
        static private int[][] list = {
            new int[] {5704, 5736},
            new int[] {105701, 5799},
            new int[] {105702, 5613},
            new int[] {105790, 3855},
            new int[] {105791, 3886},
            new int[] {105792, 4440},
            new int[] {105793, 3900},
            new int[] {105794, 4458}
        };

        //
        // Public.
        //
        internal static int[][] getList()  {
    	    // Returns the pair table as it stands: the list has eight inner arrays of two ints
    	    // each. Several second entries also appear in the builtin verttran list. 4440, paired
    	    // with 105792, is the fourth argument of 4441 through 4453. 4458, paired with 105794,
    	    // is the fifth argument of 4453. 5613, paired with 105702, is the fourth argument of
    	    // 5208. The outer array and its inner arrays are returned directly, so a write through
    	    // any of them changes the table for all callers.
    	    return list; }
    }

}
