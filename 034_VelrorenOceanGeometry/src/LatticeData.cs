namespace Velroren.Ocean.Geometry
{
	using System;
	
	
	internal class LatticeData
	{
		/// <summary>
		/// Node counts along each axis. The full constructor raises any value of 1 or less to 1,
		/// while the parameterless constructor leaves both at 0.
		/// </summary>
		internal readonly int SizeI;
		internal readonly int SizeJ;
		/// <summary>
		/// Corner suffixes: i0j0 is the origin, iN is the far end of the i axis, and jN is the far
		/// end of the j axis.
		/// </summary>
		internal readonly double WorldX_i0j0;
		internal readonly double WorldY_i0j0;
		internal readonly double WorldX_iNj0;
		internal readonly double WorldY_iNj0;
		internal readonly double WorldX_iNjN;
		internal readonly double WorldY_iNjN;
		internal readonly double WorldX_i0jN;
		internal readonly double WorldY_i0jN;
		internal readonly float AnnotI_i0j0;
		internal readonly float AnnotC_i0j0;
		internal readonly float AnnotI_iNj0;
		internal readonly float AnnotC_iNj0;
		internal readonly float AnnotI_iNjN;
		internal readonly float AnnotC_iNjN;
		internal readonly float AnnotI_i0jN;
		internal readonly float AnnotC_i0jN;
		internal readonly bool AnnotValid;
		internal readonly bool AnnotInlineIsI;
		/// <summary>
		/// Tolerance of a tenth of a cell's size in world units; AnnotSlop is a fixed 0.1 in
		/// annotation units.
		/// </summary>
		internal readonly double WorldSlop;
		internal readonly float AnnotSlop;
		
		internal LatticeData()
		{
			WorldX_i0j0 = Double.NaN;
			WorldY_i0j0 = Double.NaN;
			WorldX_iNj0 = Double.NaN;
			WorldY_iNj0 = Double.NaN;
			WorldX_iNjN = Double.NaN;
			WorldY_iNjN = Double.NaN;
			WorldX_i0jN = Double.NaN;
			WorldY_i0jN = Double.NaN;
			AnnotI_i0j0 = Single.NaN;
			AnnotC_i0j0 = Single.NaN;
			AnnotI_iNj0 = Single.NaN;
			AnnotC_iNj0 = Single.NaN;
			AnnotI_iNjN = Single.NaN;
			AnnotC_iNjN = Single.NaN;
			AnnotI_i0jN = Single.NaN;
			AnnotC_i0jN = Single.NaN;
			WorldSlop = Double.NaN;
			AnnotSlop = Single.NaN;
		}
		
		/// <summary>
		/// Matches only the exact state left by the parameterless constructor. It relies on
		/// Double.Equals and Single.Equals treating NaN as equal to NaN, which the == operator
		/// would not.
		/// </summary>
		private bool DataIsNull
		{
			get
			{
				if (SizeI.Equals(0))
				{
					if (SizeJ.Equals(0))
					{
						if (WorldX_i0j0.Equals(Double.NaN))
						{
							if (WorldY_i0j0.Equals(Double.NaN))
							{
								if (WorldX_iNj0.Equals(Double.NaN))
								{
									if (WorldY_iNj0.Equals(Double.NaN))
									{
										if (WorldX_iNjN.Equals(Double.NaN))
										{
											if (WorldY_iNjN.Equals(Double.NaN))
											{
												if (WorldX_i0jN.Equals(Double.NaN))
												{
													if (WorldY_i0jN.Equals(Double.NaN))
													{
														if (AnnotI_i0j0.Equals(Single.NaN))
														{
															if (AnnotC_i0j0.Equals(Single.NaN))
															{
																if (AnnotI_iNj0.Equals(Single.NaN))
																{
																	if (AnnotC_iNj0.Equals(Single.NaN))
																	{
																		if (AnnotI_iNjN.Equals(Single.NaN))
																		{
																			if (AnnotC_iNjN.Equals(Single.NaN))
																			{
																				if (AnnotI_i0jN.Equals(Single.NaN))
																				{
																					if (AnnotC_i0jN.Equals(Single.NaN))
																					{
																						if (AnnotValid.Equals(false))
																						{
																							if (AnnotInlineIsI.Equals(false))
																							{
																								if (WorldSlop.Equals(Double.NaN))
																								{
																									if (AnnotSlop.Equals(Single.NaN))
																									{
																										return true;
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				return false;
			}
		}

		internal LatticeData(int sizeI, int sizeJ, double worldX_i0j0, double worldY_i0j0, double worldX_iNj0, double worldY_iNj0, double worldX_i0jN, double worldY_i0jN, float annotI_i0j0, float annotC_i0j0, float annotI_iNjN, float annotC_iNjN, bool annotValid, bool annotInlineIsI)
		{
			// A degenerate i axis collapses onto the origin, so the i-end corner copies i0j0, and
			// whichever annotation runs along i copies its origin value.
			if (sizeI <= 1)
			{
				sizeI = 1;
				worldX_iNj0 = worldX_i0j0;
				worldY_iNj0 = worldY_i0j0;
				if (annotInlineIsI)
				{
					annotI_iNjN = annotI_i0j0;
				}
				else
				{
					annotC_iNjN = annotC_i0j0;
				}
			}
			// Mirrors the i case: the annotation that runs along j is the one whose origin value
			// is copied.
			if (sizeJ <= 1)
			{
				sizeJ = 1;
				worldX_i0jN = worldX_i0j0;
				worldY_i0jN = worldY_i0j0;
				if (!annotInlineIsI)
				{
					annotI_iNjN = annotI_i0j0;
				}
				else
				{
					annotC_iNjN = annotC_i0j0;
				}
			}
			SizeI = sizeI;
			SizeJ = sizeJ;
			WorldX_i0j0 = worldX_i0j0;
			WorldY_i0j0 = worldY_i0j0;
			WorldX_iNj0 = worldX_iNj0;
			WorldY_iNj0 = worldY_iNj0;
			WorldX_i0jN = worldX_i0jN;
			WorldY_i0jN = worldY_i0jN;
			AnnotI_i0j0 = annotI_i0j0;
			AnnotC_i0j0 = annotC_i0j0;
			AnnotI_iNjN = annotI_iNjN;
			AnnotC_iNjN = annotC_iNjN;
			AnnotValid = annotValid;
			AnnotInlineIsI = annotInlineIsI;
			// The fourth corner completes the parallelogram; for example, origin (0,0), i-end
			// (10,0) and j-end (0,5) give (10,5).
			WorldX_iNjN = worldX_iNj0+worldX_i0jN-worldX_i0j0;
			WorldY_iNjN = worldY_iNj0+worldY_i0jN-worldY_i0j0;
			AnnotI_iNj0 = annotInlineIsI?annotI_iNjN:annotI_i0j0;
			AnnotC_iNj0 = annotInlineIsI?annotC_i0j0:annotC_iNjN;
			AnnotI_i0jN = annotInlineIsI?annotI_i0j0:annotI_iNjN;
			AnnotC_i0jN = annotInlineIsI?annotC_iNjN:annotC_i0j0;
			double worldIMaxima = Velroren.Ocean.Basics.Algorithm.Hypotenuse(WorldX_iNj0-WorldX_i0j0,WorldY_iNj0-WorldY_i0j0);
			double worldJMaxima = Velroren.Ocean.Basics.Algorithm.Hypotenuse(WorldX_i0jN-WorldX_i0j0,WorldY_i0jN-WorldY_i0j0);
			// Divides each edge length by its cell count. For example, an i edge measuring 100
			// with SizeI 11 and SizeJ 1 gives 0.1*(100/10) = 1. With both sizes at 1 there is no
			// spacing, so the tolerance falls back to 0.1.
			if (sizeI > 1)
			{
				if (sizeJ > 1)
				{
					WorldSlop = 0.1*Velroren.Ocean.Basics.Algorithm.Hypotenuse(worldIMaxima/(sizeI-1),worldJMaxima/(sizeJ-1));
				}
				else
				{
					WorldSlop = 0.1*(worldIMaxima/(sizeI-1));
				}
			}
			else if (sizeJ > 1)
			{
				WorldSlop = 0.1*(worldJMaxima/(sizeJ-1));
			}
			else
			{
				WorldSlop = 0.1;
			}
			AnnotSlop = 0.1f;
		}
		
		/// <summary>
		/// True for a null reference or for a placeholder built by the parameterless constructor.
		/// </summary>
		internal static bool IsNull(LatticeData obj)
		{
			return (((obj == null) || obj.DataIsNull));
		}
	}
}
