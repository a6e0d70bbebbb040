/*
 * Sets default geometry (top depth, length, inner diameter, wall thickness, roughness) for a
 * tubing section that is newly added or whose type was switched. Values come from sections already
 * in the well string or borehole, and fixed constants are used when no reference exists.
 * InitializeTubularSection dispatches to the casing, tail pipe or tubing initializer, and each one
 * uses the section's own WellString when ws is null. The tubing path and
 * AdjustSectionDiameterAfterSwitchingTubingConfiguration share helpers that take diameters from
 * the casing found at the well string's tubing-only total length. Outer diameter is always treated
 * as inner diameter plus twice the wall thickness.
 */
using Velroren.Production.Engineering.Model.StandardDomain;
using System;
using System.Linq;

namespace Velroren.Production.Engineering.Common.Extension
{
	public static class TubingExtension
	{
		public static void UpdateTopMD(this TubingSection section, double value)
		{
			section.UpdateTopMD(value);
		}
		
		/// <summary>
		/// Returns NaN if either stored dimension is NaN, so an unset value carries through instead
		/// of producing a number. For example, ID 0.1 and wall 0.01 give 0.12.
		/// </summary>
		public static double GetOuterDiameter(TubingSection pipe)
		{
			if( double.IsNaN(pipe.WallThickness) || double.IsNaN(pipe.InnerDiameter) ) return double.NaN;
			return ( pipe.InnerDiameter + 2.0 * pipe.WallThickness );
		}

		/// <summary>
		/// Derives whichever stored dimension is missing. When ID is known, wall = (OD − ID) / 2,
		/// so OD 0.12 with ID 0.1 gives a wall of 0.01. Only when ID is NaN and the wall is known
		/// is ID recomputed. A NaN value, or both dimensions NaN, leaves the section unchanged.
		/// </summary>
		public static void SetOuterDiameter(TubingSection pipe, double value)
		{
			//We don't want to allow these calls to generate a null exception if the setter is null, it would also break the transactions.
			if (!double.IsNaN(value))
			{
				if (!double.IsNaN(pipe.InnerDiameter))
				{
					pipe.WallThickness = (value - pipe.InnerDiameter) / 2.0;
				}
				else if (!double.IsNaN(pipe.WallThickness))
				{
					pipe.InnerDiameter = value - 2 * pipe.WallThickness;
				}
			}
		}

		/// <summary>
		/// Initializes the new tubing section based on the parameters of the longest tubing string installed.
		/// </summary>
		/// <param name="newSection">The new section.</param>
		/// <param name="ws">The wellstring that contains the section.</param>
		/// <param name="isSwitchingSectionType">Indicates if the call to this method is from switching the type of a tubing section (When a tubing string is switched to a casing string)</param>
		/// <param name="oldType">The old section type for the section while it was inside a tubing string.</param>
		/// <remarks>Note that if the section is not part of any tubing string, and the param ws is null, you might get a NullReferenceException</remarks>
		public static void InitializeTubularSection(this TubingSection newSection, WellString ws = null, bool isSwitchingSectionType = false, SectionType oldType = SectionType.Casing)
		{
			if (newSection.IsCasing)
			{
				#region Initiaizing casing attributes

				InitializeCasing(newSection, ws, isSwitchingSectionType, oldType);

				#endregion
			}
			else if (newSection.IsTailPipe)
			{
				#region Initiaizing Tail Pipe attributes

				InitializeTailPipe(newSection, ws);

				#endregion
			}
			else
			{
				#region Initiaizing Tubing attributes

				InitializeTubing(newSection, ws);

				#endregion
			}
		}

		/// <summary>
		/// Has three regimes: a type switch, which moves and resizes the section around its
		/// neighbours and keeps its diameters; a normal add when a deepest casing-like section
		/// exists, which scales from that section; and the first casing, which is sized from
		/// installed tubing or from constants.
		/// </summary>
		private static void InitializeCasing(TubingSection newSection, WellString ws, bool isSwitchingSectionType, SectionType oldType)
		{
			TubingSection secNew = newSection;
			WellString ws_1 = ws == null ? newSection.WellString : ws;
			// Used as an exponent, so each non-open-hole section shrinks the new ID and wall by
			// another factor of 1.1. For example, 2 such sections give ID = deepest ID / 1.21.
			int nonTubingSecCount = ws_1.GetSections().Count(x => x.SectionType != SectionType.OpenHole);
			TubingSection deepestCasing = ws_1.GetCasingSectionWithDeepestBottomDepth(isSwitchingSectionType ? newSection : null);

			if (isSwitchingSectionType)
			{
				if (secNew.SectionType == SectionType.OpenHole
					&& deepestCasing != null)
				{
					// If this is the only open hole, it is moved to start at the deepest casing's
					// top plus its length, and its own length is kept.
					bool otherOpenHoleExists = ws_1.GetSections().Any(x => x.SectionType == SectionType.OpenHole && x != secNew);

					if (!otherOpenHoleExists)
					{
						secNew.TopMeasuredDepth = deepestCasing.TopMeasuredDepth + deepestCasing.Length;
					}
					else
					{
						// With other open holes present, sections are sorted by
						// CasingLiningComparer(true) and this one is fitted into the gap between
						// the previous section's top+length and the next section's top. For
						// example, a previous section at 0–1000 and a next section at 1500 give
						// top 1000 and length 500. A gap of zero or less leaves the section
						// unchanged.
						var nonTubingSections = ws_1.GetSections().ToList();
						nonTubingSections.Sort(new CasingLiningComparer(true));

						int index = nonTubingSections.IndexOf(secNew);
						if (index > 0 && index < nonTubingSections.Count -1)
						{
							double length = nonTubingSections[index + 1].TopMeasuredDepth - (nonTubingSections[index -1].TopMeasuredDepth + nonTubingSections[index -1 ].Length);
							if (length > 0)
							{
								secNew.TopMeasuredDepth = nonTubingSections[index - 1].TopMeasuredDepth + nonTubingSections[index - 1].Length;
								secNew.Length = length;

							}
						}
						else if (index == 0 && index < nonTubingSections.Count - 1)
						{
							// When the section sorts first, its top is kept and it is stretched
							// down to the next section's top. A list holding only this section
							// matches none of the three branches.
							double length = nonTubingSections[index + 1].TopMeasuredDepth - secNew.TopMeasuredDepth;
							if (length > 0)
							{
								secNew.Length = length;

							}
						}
						else if (index > 0 && index == nonTubingSections.Count - 1)
						{
							// When the section sorts last, it moves to the previous section's
							// bottom and keeps its length.
							secNew.TopMeasuredDepth = nonTubingSections[index - 1].TopMeasuredDepth + nonTubingSections[index - 1].Length;
						}
					}
				}

				if (secNew.SectionType == SectionType.Casing)
				{
					// The bottom is read before the top moves to wellhead depth, and the length is
					// rebuilt from it. For example, bottom 2000 and wellhead 10 give length 1990.
					double bottom = secNew.BottomMeasuredDepth;

					secNew.TopMeasuredDepth = ws_1.Borehole.WellHead.WellheadDepth;

					double length = bottom - secNew.TopMeasuredDepth;
					if (length > 0)
					{
						secNew.Length = length;
					}
				}

				// A former casing turned into a liner keeps its bottom and hangs from the
				// preceding sorted section's bottom, or from the wellhead when it sorts first.
				if(oldType == SectionType.Casing)
				{
					if(secNew.SectionType == SectionType.Liner)
					{
						var nonTubingSections = ws_1.GetSections().ToList();
						nonTubingSections.Sort(new CasingLiningComparer(true));
						double bottom = secNew.BottomMeasuredDepth;
						int index = nonTubingSections.IndexOf(secNew);
						secNew.TopMeasuredDepth = index > 0
							? nonTubingSections[index - 1].BottomMeasuredDepth
							: ws_1.Borehole.WellHead.WellheadDepth;

						double length = bottom - secNew.TopMeasuredDepth;
						if (length > 0)
						{
							secNew.Length = length;
						}
					}
				}
			}
			else if (deepestCasing != null)
			{
				// A new casing runs from the wellhead and is 1.1 times as long as the deepest
				// section. For example, a deepest length of 1000 gives 1100.
				if (secNew.SectionType == SectionType.Casing)
				{
					secNew.TopMeasuredDepth = ws_1.Borehole.WellHead.WellheadDepth;
					secNew.InnerDiameter = deepestCasing.InnerDiameter /(Math.Pow(1.1, nonTubingSecCount)); 
					secNew.WallThickness = deepestCasing.WallThickness / (Math.Pow(1.1, nonTubingSecCount)); ;
					secNew.Length = deepestCasing.Length + deepestCasing.Length / 10; ;
					secNew.Roughness = 2.54e-05;
				}
				else if (secNew.SectionType == SectionType.Liner)
				{
					// A liner starts 3/5 of the way down the deepest section and is 3/5 as long.
					// For example, a deepest section with top 0 and length 1000 gives top 600 and
					// length 600.
					secNew.TopMeasuredDepth = deepestCasing.TopMeasuredDepth + deepestCasing.Length * 3.0 / 5.0;
					secNew.InnerDiameter = deepestCasing.InnerDiameter /
										   (Math.Pow(1.1, nonTubingSecCount));
					secNew.WallThickness = deepestCasing.WallThickness /
										   (Math.Pow(1.1, nonTubingSecCount));
					secNew.Length = deepestCasing.Length * 3.0 / 5.0;
					secNew.Roughness = 2.54e-05;
				}
				else if (secNew.SectionType == SectionType.OpenHole)
				{
					// An open hole always starts at the deepest section's top plus its length. Its
					// size is copied from a preceding open hole; otherwise it is scaled down by
					// 1.1^count, with one fifth of the length.
					secNew.TopMeasuredDepth = deepestCasing.TopMeasuredDepth + deepestCasing.Length;
					if(deepestCasing.SectionType == SectionType.OpenHole)
					{
						// Creating a 2nd open hole section in a wellstring where the 1st section is also an open hole should 
						// have the same attributes of the first section.

						secNew.InnerDiameter = deepestCasing.InnerDiameter;
						secNew.WallThickness = deepestCasing.WallThickness;
						secNew.Length = deepestCasing.Length;
						secNew.Roughness = 2.54e-05;
					}
					else
					{
						secNew.InnerDiameter = deepestCasing.InnerDiameter /
										   (Math.Pow(1.1, nonTubingSecCount));
						secNew.WallThickness = deepestCasing.WallThickness /
										   (Math.Pow(1.1, nonTubingSecCount));
						secNew.Length = deepestCasing.Length / 5.0;
						secNew.Roughness = 2.54e-05;
					}
				}
			}
			else
			{
				// No casing-like section exists yet, so the new one starts at the wellhead and is
				// sized around the installed tubing.
				secNew.TopMeasuredDepth = ws_1.Borehole.WellHead.WellheadDepth;
				if (ws_1.IsDualString)
				{
					WellString tubingString = ws_1.Borehole.DualStrings.FirstOrDefault(cws => cws.TubingSectionsType == TubingSectionsType.Tubing);
					WellString secondTubingString = ws_1.Borehole.DualStrings.FirstOrDefault(cws => cws.TubingSectionsType == TubingSectionsType.SecondTubing);
					// Sizing from tubing needs both dual strings to hold a non-tail-pipe section.
					// ID is the sum of the first such section's OD from each string plus 0.0254.
					// For example, ODs of 0.07 and 0.06 give ID 0.1554 and OD 0.17953. The length
					// is the first string's tubing-only length plus 304.8.
					if (tubingString != null && secondTubingString != null && tubingString.NoneTailPipeSections.Any() && secondTubingString.NoneTailPipeSections.Any())
					{
						//Apply algorithm if there are already tubing sections installed
						secNew.InnerDiameter = tubingString.NoneTailPipeSections.First().OuterDiameter + secondTubingString.NoneTailPipeSections.First().OuterDiameter + 0.0254;
						secNew.OuterDiameter = secNew.InnerDiameter + 0.02413;
						secNew.Length = tubingString.CalcTotalLengthTubingOnly() + 304.8;
						secNew.Roughness = 2.54e-05;
					}
					else
					{
						//Otherwise apply a simple defaulting
						secNew.InnerDiameter = 0.1213612;
						secNew.WallThickness = 0.0091694;
						secNew.Length = 3048;
						secNew.Roughness = 2.54e-05;
					}
				}
				else
				{
					WellString tubingString = ws_1.Borehole.GetLongestTubingString();
					if (tubingString != null)
					{
						TubingSection outerMostSection = tubingString.GetOuterMostTubingSection();
						if (outerMostSection != null)
						{
							//Apply algorithm if there are already tubing sections installed
							secNew.InnerDiameter = (outerMostSection.InnerDiameter + outerMostSection.WallThickness * 2) * 2.0;
							secNew.WallThickness = 0.004;
							secNew.Length = tubingString.CalcTotalLength(true);
							if (ws_1.Borehole.TubingConfig == TubingConfigType.ConcentricTubing)
							{
								secNew.Length += 304.8;
							}
							secNew.Roughness = 2.54e-05;
						}
						else
						{
							//Apply defaulting if wellstring is empty
							secNew.InnerDiameter = 0.1213612;
							secNew.WallThickness = 0.0091694;
							secNew.Length = 3048;
							secNew.Roughness = 2.54e-05;
						}
					}
					else
					{
						//Apply defaulting if there are no tubing sections installed yet
						secNew.InnerDiameter = 0.1213612;
						secNew.WallThickness = 0.0091694;
						secNew.Length = 3048;
						secNew.Roughness = 2.54e-05;
					}
				}
			}
		}

		/// <summary>
		/// When tubing already exists, the new section is appended below the lowest one, copies its
		/// diameters, and gets a length shrunk by 1.5 per tubing section. For example, 2 sections
		/// and a last length of 900 give 400. Otherwise it starts at the wellhead and is sized from
		/// the innermost casing.
		/// </summary>
		public static void InitializeTubing(this TubingSection newSection, WellString ws)
		{
			WellString ws_1 = ws == null ? newSection.WellString : ws;
			int tubingSecCount = ws_1.GetSections().Count(x => x.IsTubing);
			TubingSection lastTubingSection = ws_1.GetLowestTubingSection();

			if (lastTubingSection != null)
			{
				newSection.TopMeasuredDepth = lastTubingSection.BottomMeasuredDepth;
				newSection.InnerDiameter = lastTubingSection.InnerDiameter;
				newSection.WallThickness = lastTubingSection.WallThickness;
				newSection.Length = lastTubingSection.Length / Math.Pow(1.5, tubingSecCount);
				newSection.Roughness = 2.54e-05;
			}
			else
			{
				newSection.TopMeasuredDepth = ws_1.Borehole.WellHead.WellheadDepth;

				var tubingConfig = ws_1.Borehole.WellHead.TubingConfig;
				var tubingType = ws_1.TubingSectionsType;
				// The casing source is the first well string in the borehole that fails
				// IsValidTubing. If there is no such string or it has no casing, configuration
				// defaults are used.
				WellString csIndivWellString = ws_1.Borehole.WellStrings.FirstOrDefault(x => !x.IsValidTubing);
				TubingSection casing = csIndivWellString?.GetInnerMostCasingSection();

				if (casing == null)
				{
					SetDefaultSectionDimensions(newSection, tubingConfig, tubingType);
					return;
				}

				// Concentric and dual-string configurations return early, and any other
				// configuration falls through to the generic sizing below.
				switch (tubingConfig)
				{
					case TubingConfigType.ConcentricTubing:
						SetConcentricTubingSectionDimensions(newSection, casing, tubingType);
						return;
					
					case TubingConfigType.DualString:
						SetDualStringTubingSectionDimensions(newSection, casing, tubingType);
						return;
				}
				// Generic sizing takes ID = casing ID / 3 and wall = casing ID / 20, with half the
				// span down to the casing bottom as the length. For example, casing ID 0.15 gives
				// ID 0.05 and wall 0.0075. A casing bottom at 2010 with a top at 10 gives length
				// 1000.
				newSection.InnerDiameter = casing.InnerDiameter / 3.0;
				newSection.WallThickness = casing.InnerDiameter / 20.0;
                newSection.Length = 0.5 * CalculateChangeInDepth(casing, newSection);
                newSection.Roughness = 2.54e-05;
			}
		}

		/// <summary>
		/// Only diameters are reset here and the length is untouched. Configurations other than
		/// concentric and dual string match no case, so the section is left as it is.
		/// </summary>
		public static void AdjustSectionDiameterAfterSwitchingTubingConfiguration(this TubingSection section)
		{
			//  Related to OFM-8496, the inner most casing wellstring compared to the set wellstring is different.
			//In dualstring  setting wellstring to anything is considered <inner> wellstring, but we use this as
			//a reference string as it will be having the same sections as the outer string.
			WellString ws = section.WellString;
			WellString refWS = section.WellString.Borehole.LongWellString;
			TubingConfigType tubingConfig = ws.Borehole.WellHead.TubingConfig;
			switch (tubingConfig)
			{
				case TubingConfigType.ConcentricTubing:
					SetConcentricTubingSectionDimensions(section, ws.TubingSectionsType);
					break;

				case TubingConfigType.DualString:
					SetDualStringTubingSectionDimensions(section, refWS);
					break;
			}
		}


		/// <summary>
		/// First tubing is given half the span down to the casing bottom. Second tubing is given
		/// 0.7 of the span down to the long string's lowest tubing section, or 0.35 of the span to
		/// the casing when there is none. Diameters are then set from the long string.
		/// </summary>
		private static void SetDualStringTubingSectionDimensions(TubingSection section, TubingSection casing, TubingSectionsType tubingSectionType)
		{
			//Related to issue, when you create a new dsc there are two tubing sections, these sections should always be longer than the casing string
			//in depth. One limitation is millout tool is not a tubing section, so excluding checking this tubing type
			//as it would be false in cases millout tool is defined after packer.
			WellString refWS = section.WellString.Borehole.LongWellString;
			if (tubingSectionType == TubingSectionsType.Tubing)
			{
				section.Length = 0.5 * CalculateChangeInDepth(casing, section);
			}
			else
			{
				TubingSection lowestTubingSection = refWS.GetLowestTubingSection();
				if (lowestTubingSection != null)
				{
					section.Length = 0.7 * CalculateChangeInDepth(lowestTubingSection, section);
				}
				else
				{
					section.Length = 0.35 * CalculateChangeInDepth(casing, section);
				}
			}

			SetDualStringTubingSectionDimensions(section, refWS);
			section.Roughness = 2.54e-05;
		}
		private static void SetDualStringTubingSectionDimensions(TubingSection change, WellString ls)
		{
			// Looks up the casing at depth equal to the string's tubing-only total length and
			// falls back to dual-string defaults if none is found. For example, casing ID 0.14
			// gives ID 0.04 and OD 0.052.
			TubingSection casing = ls.GetCasingAtDepth(ls.CalcTotalLengthTubingOnly());
			if (casing == null)
			{
				SetDefaultTubingDimensions(change, TubingConfigType.DualString);
				return;
			}
			change.InnerDiameter = casing.InnerDiameter / 3.5;  // Setting this value so that clashes are minimized
			change.OuterDiameter = change.InnerDiameter * 1.3;  // OD will be 1.3 times the ID
		}

		private static void SetConcentricTubingSectionDimensions(TubingSection section, TubingSection casing, TubingSectionsType tubingType)
		{
			// First tubing takes 0.35 of the span to the casing bottom, and other tubing types
			// take 0.5.
			var length = tubingType == TubingSectionsType.Tubing ? 0.35 : 0.5;
			section.Length = length * CalculateChangeInDepth(casing, section);
			SetConcentricTubingSectionDimensions(section, tubingType);
			section.Roughness = 2.54e-05;
		}

		private static void SetConcentricTubingSectionDimensions(TubingSection section, TubingSectionsType tubingType)
		{
			var ws = section.WellString;
			TubingSection casing = ws.GetCasingAtDepth(ws.CalcTotalLengthTubingOnly());
			if (casing == null)
			{
				SetDefaultTubingDimensions(section, TubingConfigType.ConcentricTubing);
				return;
			}
			// Tubing uses an ID divisor of 2.5 and an OD ratio of 1.1, while other types use 1.75
			// and 1.15. For example, casing ID 0.14 gives a tubing ID of 0.056 with OD 0.0616, or
			// ID 0.08 with OD 0.092 for other types.
			double temp1 = tubingType == TubingSectionsType.Tubing ? 2.5 : 1.75;
			double temp2 = tubingType == TubingSectionsType.Tubing ? 1.1 : 1.15;
			section.InnerDiameter = casing.InnerDiameter / temp1;
			section.OuterDiameter = temp2 * section.InnerDiameter;
		}

		/// <summary>
		/// Spans from the top section's top to the bottom section's bottom. Callers multiply the
		/// result by a fraction to get a length.
		/// </summary>
		private static double CalculateChangeInDepth(TubingSection bottom, TubingSection top)
		{
			return bottom.BottomMeasuredDepth - top.TopMeasuredDepth;
		}

		/// <summary>
		/// Lengths depend on configuration and string position: 1066.8 for the concentric inner
		/// string and 1524.0 for the outer string, 1920.24 for dual second tubing, and 2743.2
		/// otherwise.
		/// </summary>
		private static void SetDefaultSectionDimensions(TubingSection section, 
			TubingConfigType tubingConfigType = TubingConfigType.SingleString, TubingSectionsType secType = TubingSectionsType.Tubing)
		{
			SetDefaultTubingDimensions(section, tubingConfigType);
			if(tubingConfigType == TubingConfigType.ConcentricTubing)
            {
				section.Length = section.WellString.IsInnerString ? 1066.8 : 1524.0;
            }
			else
            {
				section.Length = tubingConfigType == TubingConfigType.DualString && 
					secType == TubingSectionsType.SecondTubing ? 1920.2399999999998 : 2743.2;
			}
			section.Roughness = 2.54e-05;
		}

		private static void SetDefaultTubingDimensions(TubingSection section, 
			TubingConfigType config = TubingConfigType.SingleString)
		{
			// Only the outer string of concentric tubing gets the larger diameter pair, and every
			// other case gets the smaller pair.
			if (config == TubingConfigType.ConcentricTubing && 
				(section.WellString.IsOuterString))
			{
				section.InnerDiameter = 0.1005332;
				section.WallThickness = 0.0068834; // Wall thickness changed to Standard 0.27 inch from 0.16
			}
			else
			{
				section.InnerDiameter = 0.0620014;
				section.WallThickness = 0.0055118;
			}
		}
		 
		/// <summary>
		/// Appends below the lowest tail pipe with copied diameters and a steeply shrinking length:
		/// 0.1 + last length / ((n+1)·1.1)^(n+m+1), where n counts tail pipes with a length and m
		/// counts tubing sections. For example, n=1, m=1 and last length 100 give 0.1 + 100/10.648
		/// ≈ 9.49.
		/// </summary>
		private static void InitializeTailPipe(this TubingSection newSection, WellString ws)
		{
			WellString ws_1 = ws == null ? newSection.WellString : ws;
			TubingSection lastTailSection = ws_1.GetLowestTailTubingSection();
			if (lastTailSection != null)
			{
				var sections = ws_1.Sections.Where(s => s.IsTailPipe && s.Length.IsNotNaN())
					.OrderBy(s => s.TopMeasuredDepth);
				var tubings = ws_1.Sections.Where(s => s.IsTubing && s.Length.IsNotNaN())
					.OrderBy(s => s.TopMeasuredDepth);
				newSection.TopMeasuredDepth = lastTailSection.BottomMeasuredDepth;
				int countAllSect = sections.Count();
				int countTusSect = countAllSect + tubings.Count();
				newSection.Length = 0.1 + lastTailSection.Length /
					Math.Pow((countAllSect + 1) * 1.1, countTusSect + 1);
                newSection.InnerDiameter = lastTailSection.InnerDiameter;
				newSection.WallThickness = lastTailSection.WallThickness;
			}
			else
			{
				// The first tail pipe is placed in the gap between the end of the tubing and the
				// casing total. When its top is unset or not below the tubing, it is moved 10%
				// into that gap. For example, tubing 1000 and casing 2000 give top 1100 and length
				// 810.
				double lengthOfTubingSections = ws_1.Borehole.GetLongestTubingString().CalcTotalLengthTubingOnly();
				double totalCasingLength = ws_1.Borehole.CasingWellString.CalcTotalLength(true); // Casing length colmn returns depth, so passed isTotal true to get total length

				if (newSection.TopMeasuredDepth.IsNaN() || newSection.TopMeasuredDepth.AlmostLessThanOrEqualTo(lengthOfTubingSections))
				{
					newSection.TopMeasuredDepth = lengthOfTubingSections + 0.1 * (totalCasingLength - lengthOfTubingSections); 
				}
				newSection.Length = 0.9 * (totalCasingLength - newSection.TopMeasuredDepth);

				TubingSection lastTubingSection = ws_1.GetLowestTubingSection();

				// Diameters are copied from the lowest tubing section unless the string is
				// concentric or has no tubing. In those cases the innermost casing is scaled as in
				// InitializeTubing, or fixed defaults are used.
				if (ws_1.IsConcentricTubing || lastTubingSection == null)
				{
					WellString casingString = ws_1.Borehole.CasingWellString;
					TubingSection innerCasing = casingString?.GetInnerMostCasingSection();

					if (innerCasing != null)
					{
						newSection.InnerDiameter = innerCasing.InnerDiameter / 3.0;
						newSection.WallThickness = innerCasing.InnerDiameter / 20.0;
					}
					else
					{
						newSection.InnerDiameter = 0.0620014;
						newSection.WallThickness = 0.0055118;
					}
				}
				else
				{
					newSection.InnerDiameter = lastTubingSection.InnerDiameter;
					newSection.WallThickness = lastTubingSection.WallThickness;
				}
			}

			// Roughness is set after both branches, so every tail pipe gets it.
			newSection.Roughness = 2.54e-05;

		}
	}
}
