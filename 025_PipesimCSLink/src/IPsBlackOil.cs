using System.Text;
using System.Runtime.InteropServices;
using System;

namespace PipesimCSLink
{
	/// <summary>
	/// Every call reports through a status argument passed by ref, so the caller must check status
	/// after each call; an out value is only meaningful when status reports success.
	/// </summary>
	interface IPsBlackOil
	{
		/**
         * Get a real value from name
         * @param cname[in] object name in fluid structure
         * @param fvalue[out] value to be returned
         * @param status[out] status to the call
         */
		void boc_get_r8(string name, out double fvalue, ref Int32 status);

		/**
         * Set real number
         * @param cname[in] object name in fluid structure
         * @param fvalue[in] value to be set
         * @param status[out] status to the call
         */
		void boc_set_r8(string name, double fvalue, ref Int32 status);

		/**
         * Get vector of reals
         * @param cname[in] object name in fluid structure
         * @param ada[out] value to be returned
         * @param ada_length[out] asking for 0, returns length.
         * @param status[out] status to the call
         */
		void boc_get_v8(string name, double[] ada, out Int32 ada_ln, ref Int32 status);

		/**
         * Get the length of a vector of reals
         * @param cname[in] object name in fluid structure
         * @param ada_length[out] value to be returned, length of double vector
         * @param status[out] status to the call
         */
		void boc_get_v8_length(string name, out Int32 ada_ln, ref Int32 status);

		/**
         * Set vector of reals
         * @param cname[in] object name in fluid structure
         * @param dvalue[in] value to be set
         * @param dvalue_length[out] Length of real vector returned.
         * @param status[out] status to the call
         */
		void boc_set_v8(string name, double[] dvalue, out Int32 dvalue_length, ref Int32 status);

		/**
         * Get a integer value from name
         * @param ivalue[out] value to be returned
         * @param status[out] status to the call
         */
		void boc_get_i4(string name, out Int32 ivalue, ref Int32 status);

		/**
         * Set integer value
         * @param ivalue[in] value to be set
         * @param status[out] status to the call
         */
		void boc_set_i4(string name, Int32 ivalue, ref Int32 status);

		/**
         * Get vector of integers
         * @param cname[in] object name in fluid structure
         * @param ivalue[out] value to be returned
         * @param ilen[out] asking for 0, returns length.
         * @param status[out] status to the call
         */
		void boc_get_ia(string name, Int32[] ivalue, out Int32 ilen, ref Int32 status);

		/**
         * Get the length of a vector of integers
         * @param cname[in] object name in fluid structure
         * @param ilen[out] value to be returned, length of integer vector
         * @param status[out] status to the call
         */
		void boc_get_ia_length(string name, out Int32 ilen, ref Int32 status);

		/**
         * Set vector of integers
         * @param cname[in] object name in fluid structure
         * @param ivalue[in] value to be set
         * @param ilen[out] Length of integer vector returned.
         * @param status[out] status to the call
         */
		void boc_set_ia(string name, Int32[] ivalue, out Int32 ilen, ref Int32 status);

		/**
         * Get a logical value from name
         * @param cname[in] object name in fluid structure
         * @param bvalue[out] value to be returned
         * @param status[out] status to the call
         */
		void boc_get_l4(string name, out bool bvalue, ref Int32 status);

		/**
         * Set a logical value from name
         * @param cname[in] object name in fluid structure
         * @param bvalue[in] value to be set
         * @param status[out] status to the call
         */
		void boc_set_l4(string name, bool bvalue, ref Int32 status);

		/**
         * Get a string value from name
         * @param cname[in] object name in fluid structure
         * @param cvalue[out] value to be returned
         * @param val_ln[out] Multipurpose. Asking for for 0, returns length.
         * @param status[out] status to the call
         */
		void boc_get_c(string name, StringBuilder cvalue, out Int32 val_ln, ref Int32 status);

		/**
         * Set string value from name
         * @param cname[in] object name in fluid structure
         * @param cvalue[in] value to be set
         * @param status[out] status to the call
         */
		void boc_set_c(string name, string cvalue, ref Int32 status);

		/**
         * Set 
         * @param action[in] for Setting
         *          1 : BOC_SET_PARAMETER
         *          2 : BOC_REQUEST_BUBBLE_POINT
         *          3 : BOC_SET_STOCK_TANK
         *          4 : BOC_REQUEST_RESERVIOR_DENSITY
         *          5 : BOC_PRINT_DIAG
         *          6 : BOC_REQUEST_SURFACE_TENSION
         *          7 : BOC_REQUEST_SOLUTION_GAS
         *          8 : BOC_CHECK                         
         * @param status[out] status to the call
         */
		void boc_set(int action, ref Int32 status);

		/**
         * Save BLACKOIL Problem. Performs a deep copy of the blackoil problem with
         * new handle from pipesim storage.  This is for saving a copy of an object.
         * Warning This may increase pipesim storage comsumption, therfore memory available.
         * 
         * @param handle[out] new instance to be returned
         * @param status[out] status to the call
         */
		void boc_save(out Int32 handle, ref Int32 status);

		/**
         * Load BLACKOIL Problem. Takes the fluid instance pointed to by the key and
         * transfers the contents of the blackoil problem to an out parameter via a
         * deep copy.
         *
         * @param handle[in] existing fluid instance loaded
         * @param status[out] status to the call
         */
		void boc_load(Int32 handle, ref Int32 status);

		/**
         * Mark a hidden fluid handle as Precious.
         * This marks the handle in pipesim storage for keeping and is unaffected by garbage collecting.
         * Main use: keep a existing fluid known to the pipesim.  Must be cleaned up with: boc_unmark_precious(handle)
         *           or used in boc_save to get new handle.
         *
         * @param handle[in] Pipesim handle instance to be marked precious
         * @param owner[in] origin owner of the object, example: 0 caller or 1 for Pipesim
         * @param status[out] status to the call
         *
         * Note: In cases where Pipesim calls this function, it normally marks
         * it as precious so the GC knows the shared memory is in use
         * and must not be garbage collected.
         */
		void boc_precious(IntPtr handlePtr, Int32 owner, ref Int32 status);

		/**
         * This method UnMarks a hidden fluid handle as Precious. Then memory pipesim is
         * then allow to garbage collect the fluid as needed.
         *
         * @param handle[in] Pipesim handle instance to be unmarked precious
         * @param owner[in] origin owner of the object, example: 0 caller or 1 for Pipesim
         * @param status[out] status to the call
         *
         * Note: In cases where pipesim calls this function, it normally marks
         * it as precious so the gc knows the shared memory is not in use
         * and can be garbage collected.
         */
		void boc_unmark_precious(IntPtr handlePtr, Int32 owner, ref Int32 status);

		/**
         * Performs a PT Flash on a BLACKOIL Fluid (HIDDEN to Caller)
         * 
         * @param pressure[in] flash pressure
         * @param temperature[in] flash temperature
         * @param status[out] status to the call
         */
		void boc_ptflash1_set(double pressure, double temperature, ref Int32 status);

		/**
         * Gets an attribute (i.e. property) from the fluid flashed by boc_ptflash1_Set.
         * 
         * @param cname[in] object name in fluid structure
         * @param dvalue[out] property value to be returned
         * @param status[out] status to the call
         */
		void boc_ptflash1_get(string name, out double dvalue, ref Int32 status);

		/**
         * Gets an attribute (i.e. property) from the fluid flashed by boc_stflash1_Set.
         * 
         * @param cname[in] object name in fluid structure
         * @param dvalue[out] property value to be returned
         * @param status[out] status to the call
         */
		void boc_stflash1_get(string name, out double dvalue, ref Int32 status);

		/**
         * Performs a PT Flash on a BLACKOIL Fluid then gets its mixture enthalpy. (HIDDEN to user)
         *
         * @param pressure[in] flash pressure
         * @param temperature[in] flash temperature
         * @param enthalpy[out] mixture enthalpy
         * @param status[out] status to the call
         */
		void boc_ptflashh(double pressure, double temperature,
				out double enthalpy, ref Int32 status);

		/**
         * Performs a PH Flash on a BLACKOIL Fluid, returning temperature.
         * 
         * @param pressure[in] flash pressure
         * @param tempEstimate[in] flash temperature
         * @param enthalpy[in] mixture enthalpy
         * @param temperature[out] the calculated temperature
         * @param status[out] status to the call
         */
		void boc_phflash(double pressure, double tempEstimate,
				double enthalpy, out double temperature, ref Int32 status);

		/**
         * This gets the original input blob for the Blackoil Problem. Use with boc_set_c.
         *
         * @param handle[in] the boc handle
         * @param blob[out] the blob returned
         * @param blob_len[out] So a policy change pipesim, now specifies 0 to return length of returned item.
         * @param status[out] status to the call
         *
         */
		void boc_cblob_get(Int32 handle, StringBuilder blob, out Int32 blob_ln, ref Int32 status);

		/**
         * This sets the blob (charater string) of a Blackoil Problem from the catalog. Constructs a new default instance
         * @param handle[out] the boc handle returned
         * @param blob[in] the blob
         * @param status[out] status to the call
         *
         */
		void boc_cblob_put(out Int32 handle, string blob, ref Int32 status);

		/**
         * This sets the blob (charater string) of a Blackoil Problem from the catalog. Constructs a new default instance
         * @param handle[out] the boc handle returned
         * @param gfa[in] tuning file
         * @param status[out] status to the call
         *
         */
		void boc_gfa_put(out Int32 handle, string gfa, ref Int32 status);

		/**
        * For limit checking
        * 
        * @param bvalue[in] value to be set
        */
		void boc_set_check_limits(bool bvalue);

		/**
         * Dead oil viscosity calcs for Blackoil.  This is a shortcut to access inner blackoil correlation directly.
         * Alternatively You could set up a blob and flash, then check blackoil attribute. 
         *
         * @param[in] dovcorr
         *            The dead oil visocosity correlation.
         *
         * @param[in] t
         *            The temperature.
         *
         * @param[in] api
         *            The oil density.
         *
         * @return The dead oil viscosity calcution.
         */
		double boc_subset_dead_oil_vis(string dovcorr, double t, double api);
	}
}
