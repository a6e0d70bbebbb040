/*
 * Exception carrying a numeric error code plus optional location and detail text, which getMessage
 * combines into readable text.
 */
using System;
namespace ESRI.ArcGIS.PE
{
	public class PeProjectionException : Exception
	{
		private int mErrorCode;

		private string mErrorMsg;

		private string mWhere;

		/// <summary>
		/// None of the constructors pass text to the Exception base, so these details are reachable
		/// only through getErrorCode and getMessage.
		/// </summary>
		internal PeProjectionException()
		{
			this.mErrorCode = 0;
			this.mErrorMsg = null;
			this.mWhere = null;
		}

		internal PeProjectionException(int e)
		{
			this.mErrorCode = e;
			this.mErrorMsg = null;
			this.mWhere = null;
		}

		internal PeProjectionException(string where, int e)
		{
			this.mErrorCode = e;
			this.mErrorMsg = null;
			this.mWhere = where;
		}

		internal PeProjectionException(int e, string s)
		{
			this.mErrorCode = e;
			this.mErrorMsg = s;
			this.mWhere = null;
		}

		internal PeProjectionException(string where, int e, string s)
		{
			this.mErrorCode = e;
			this.mErrorMsg = s;
			this.mWhere = where;
		}

		public int getErrorCode()
		{
			return this.mErrorCode;
		}

		/// <summary>
		/// Joins the non-empty parts in this order: location, the table text for the code, then the
		/// detail, separated by ": ". For example, location "PeSpheroid()", table text T and detail
		/// "-1" give "PeSpheroid(): T: -1". A code with no table entry is left out.
		/// </summary>
		public string getMessage()
		{
			string text = "";
			if (this.mWhere != null && this.mWhere.Length > 0)
			{
				text += this.mWhere;
			}
			string tableText = PeErrtbl_en.find(this.mErrorCode);
			if (tableText != null)
			{
				if (text.Length > 0)
				{
					text += ": ";
				}
				text += tableText;
			}
			if (this.mErrorMsg != null && this.mErrorMsg.Length > 0)
			{
				if (text.Length > 0)
				{
					text += ": ";
				}
				text += this.mErrorMsg;
			}
			return text;
		}
	}
}
