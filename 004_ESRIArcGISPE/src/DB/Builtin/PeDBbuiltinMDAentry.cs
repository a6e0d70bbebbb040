/*
 * Holds one row linking a factory code to an area code and accuracy, and finds a row by factory
 * code with Array.BinarySearch and a comparer that looks at factory codes only.
 */
using System;
using ESRI.ArcGIS.PE;
namespace ESRI.ArcGIS.PE.DB.Builtin
{
	class PeDBbuiltinMDAentry
	{
		internal int mFactorycode;
		internal int mAreacode;
		internal double mAccuracy;

		internal PeDBbuiltinMDAentry(int factorycode, int areacode, double accuracy) {
			mFactorycode = factorycode;
			mAreacode = areacode;
			mAccuracy = accuracy;
		}

		internal PeDBbuiltinMDAentry(int factorycode, int areacode) {
			mFactorycode = factorycode;
			mAreacode = areacode;
			mAccuracy = 0;
		}

		PeDBbuiltinMDAentry(int code) {
			mFactorycode = code;
			mAreacode = 0;
			mAccuracy = 0;
		}

		internal static PeDBbuiltinMDAentry find(int code, PeDBbuiltinMDAentry[] list) {
			if(list == null || list.Length == 0) {
				return null;
			}

			// Codes outside first..last return null without searching; this test and the binary
			// search both need the array sorted ascending by mFactorycode.
			if(code < list[0].mFactorycode || code > list[list.Length -1].mFactorycode) {
				return null;
			}

			PeDBbuiltinMDAentry e = new PeDBbuiltinMDAentry(code);
			int index = Array.BinarySearch(list, 0, list.Length, e, new CodeCompareMDA());

			if(index >= 0) {
				return list[index];
			}

			return null;
		}

		class CodeCompareMDA : System.Collections.Generic.IComparer<PeDBbuiltinMDAentry> {
			public int Compare(PeDBbuiltinMDAentry p1, PeDBbuiltinMDAentry p2) {
				return (p1.mFactorycode - p2.mFactorycode);
			}
		}
	}
}
