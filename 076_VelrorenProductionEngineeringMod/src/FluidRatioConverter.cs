/*
 * Converts between the ways a fluid's phase proportions can be stated: water cut, and the gas-oil,
 * gas-liquid, liquid-gas, oil-gas, water-gas and gas-water ratios. Each IFluidRatios value has two
 * flags. UseGasRatio says which gas-side ratio holds the input, and UseWaterRatio says which
 * water-side ratio does. The public Calculate methods for water cut, GOR and LGR read those flags
 * and pick a helper that works from the chosen pair. The methods keep no state and only read the
 * fluid. Undefined cases, such as NaN inputs, near-zero divisors or unhandled flag combinations,
 * give double.NaN instead of throwing.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public static class FluidRatioConverter
    {
        /// <summary>
        /// WGR times GOR is water per oil (WOR), and the water cut is WOR/(1+WOR). For example, WGR
        /// 0.5 and GOR 2 give WOR 1 and a cut of 0.5. With GWR, water per oil is GOR/GWR, which
        /// simplifies to GOR/(GWR+GOR).
        /// </summary>
        public static double WCFromGOR(IFluidRatios fluid)
        {
            // GOR
            if (fluid.UseWaterRatio == GasWaterRatioType.WGR &&
                DataHelper.AlmostEqual(fluid.WGR, 0, double.Epsilon))
            {
                // A zero WGR means no water, so the cut is 0 whatever GOR holds, even NaN.
                return 0;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.WGR &&
                DataHelper.IsNotNaN(fluid.WGR) &&
                DataHelper.IsNotNaN(fluid.GOR))
            {
                double denominator = 1 + fluid.WGR * fluid.GOR;
                // The sum can only reach zero if WGR*GOR is near -1, so this guard keeps the
                // division finite.
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }

                return fluid.WGR * fluid.GOR / denominator;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.GWR &&
                DataHelper.IsNotNaN(fluid.GWR) &&
                DataHelper.IsNotNaN(fluid.GOR))
            {
                double denominator = fluid.GWR + fluid.GOR;
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }

                return fluid.GOR / denominator;
            }

            // Reached when UseWaterRatio is WaterCut or another value, or when a needed input is
            // NaN.
            return double.NaN;
        }

        /// <summary>
        /// Water per gas times gas per liquid leaves water per liquid, which is the water cut
        /// directly. For example, WGR 0.2 and GLR 2 give 0.4. With GWR, GLR/GWR is the same
        /// quotient.
        /// </summary>
        public static double WCFromGLR(IFluidRatios fluid)
        {
            // GLR
            if (fluid.UseWaterRatio == GasWaterRatioType.WGR &&
                DataHelper.AlmostEqual(fluid.WGR, 0, double.Epsilon))
            {
                return 0;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.WGR &&
                DataHelper.IsNotNaN(fluid.WGR) &&
                DataHelper.IsNotNaN(fluid.GLR))
            {
                return fluid.WGR * fluid.GLR;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.GWR &&
                !DataHelper.IsNaNOrAlmostZero(fluid.GWR) &&
                DataHelper.IsNotNaN(fluid.GLR))
            {
                // GWR was checked to be non-zero in the condition, so this division is guarded.
                return fluid.GLR / fluid.GWR;
            }

            return double.NaN;
        }

        /// <summary>
        /// LGR is liquid per gas, so WGR/LGR (water per gas over liquid per gas) is the water cut.
        /// For example, WGR 0.3 and LGR 1.5 give 0.2. With GWR, the same quantity is 1/(LGR*GWR).
        /// </summary>
        public static double WCFromLGR(IFluidRatios fluid)
        {
            // LGR
            if (fluid.UseWaterRatio == GasWaterRatioType.WGR &&
                            DataHelper.AlmostEqual(fluid.WGR, 0, double.Epsilon))
            {
                return 0;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.WGR &&
                    DataHelper.IsNotNaN(fluid.WGR) &&
                    !DataHelper.IsNaNOrAlmostZero(fluid.LGR))
            {
                return fluid.WGR / fluid.LGR;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.GWR &&
                    !DataHelper.IsNaNOrAlmostZero(fluid.GWR) &&
                    DataHelper.IsNotNaN(fluid.LGR))
            {
                // Only GWR was checked for zero. LGR was only checked for NaN, so the product can
                // still be zero and needs this guard.
                double denominator = fluid.LGR * fluid.GWR;
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }

                return 1 / denominator;
            }

            return double.NaN;
        }

        /// <summary>
        /// OGR and WGR are both per unit of gas, so water/(oil+water) is WGR/(OGR+WGR). For
        /// example, 0.1 and 0.1 give 0.5. With GWR, OGR*GWR is oil per water, which gives
        /// 1/(OGR*GWR+1).
        /// </summary>
        public static double WCFromOGR(IFluidRatios fluid)
        {
            // OGR
            if (fluid.UseWaterRatio == GasWaterRatioType.WGR && DataHelper.IsNaN(fluid.WGR))
            {
                return double.NaN;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.WGR && DataHelper.AlmostEqual(fluid.WGR, 0, double.Epsilon))
            {
                return 0;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.WGR &&
                DataHelper.IsNotNaN(fluid.WGR) &&
                DataHelper.IsNotNaN(fluid.OGR))
            {
                double denominator = fluid.OGR + fluid.WGR;
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }

                return fluid.WGR / denominator;
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.GWR &&
                DataHelper.IsNotNaN(fluid.GWR) &&
                DataHelper.IsNotNaN(fluid.OGR))
            {
                double denominator = fluid.OGR * fluid.GWR + 1;
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }
                return 1 / denominator;
            }

            return double.NaN;
        }

        /// <summary>
        /// A water cut given directly is returned unchanged, even if it is NaN. Otherwise the
        /// selected gas ratio picks the helper, and the helper then checks the selected water
        /// ratio. Gas ratio types not listed leave wc as NaN.
        /// </summary>
        public static double CalculateWC(IFluidRatios fluid)
        {
            double wc = double.NaN;
            // WC
            if (fluid.UseWaterRatio == GasWaterRatioType.WaterCut)
            {
                return fluid.WaterCut;
            }
            else if (fluid.UseGasRatio == GasOilRatioType.GLR)
            {
                wc = WCFromGLR(fluid);
            }
            else if (fluid.UseGasRatio == GasOilRatioType.GOR)
            {
                wc = WCFromGOR(fluid);
            }
            else if (fluid.UseGasRatio == GasOilRatioType.LGR)
            {
                wc = WCFromLGR(fluid);
            }
            else if (fluid.UseGasRatio == GasOilRatioType.OGR)
            {
                wc = WCFromOGR(fluid);
            }

            return wc;
        }

        /// <summary>
        /// The oil share of the liquid is 1 - WC. GLR/(1-WC) turns gas per liquid into gas per oil,
        /// and for LGR the same value is 1/(LGR*(1-WC)). For example, GLR 1 and WC 0.5 give GOR 2.
        /// </summary>
        public static double GORFromWC(IFluidRatios fluid)
        {
            // LGR, GLR
            if (fluid.UseGasRatio == GasOilRatioType.GLR && DataHelper.AlmostEqual(fluid.GLR, 0.0, double.Epsilon))
            {
                // A zero GLR means no gas, so GOR is 0 before the water cut is even checked.
                return 0;
            }
            else if (DataHelper.IsNaN(fluid.WaterCut))
            {
                return double.NaN;
            }

            double denominator = 1 - fluid.WaterCut;
            // A water cut at or near 1 means no oil, so GOR is undefined.
            if (DataHelper.IsNaNOrAlmostZero(denominator))
            {
                return double.NaN;
            }

            if (fluid.UseGasRatio == GasOilRatioType.GLR)
            {
                return fluid.GLR / denominator;
            }
            else if (fluid.UseGasRatio == GasOilRatioType.LGR && !DataHelper.IsNaNOrAlmostZero(fluid.LGR))
            {
                return 1 / (fluid.LGR * denominator);
            }

            // Only GLR and LGR are handled here. CalculateGOR resolves GOR and OGR itself before
            // it would call this.
            return double.NaN;
        }

        /// <summary>
        /// 1/GLR is liquid per gas. Subtracting water per gas (WGR) leaves oil per gas, and its
        /// reciprocal is GOR. For example, GLR 0.5 and WGR 1 give 2 - 1 = 1, so GOR is 1. LGR is
        /// already liquid per gas, so that branch uses LGR - WGR.
        /// </summary>
        public static double GORFromWGR(IFluidRatios fluid)
        {
            if (DataHelper.IsNaN(fluid.WGR))
            {
                return double.NaN;
            }

            // LGR, GLR
            double gor = double.NaN;
            if (fluid.UseGasRatio == GasOilRatioType.GLR && !DataHelper.IsNaNOrAlmostZero(fluid.GLR))
            {
                double denominator = 1 / fluid.GLR - fluid.WGR;
                // This is zero when all the liquid is water, so there is no oil.
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }

                gor = 1 / denominator;
            }
            else if (fluid.UseGasRatio == GasOilRatioType.LGR && !DataHelper.IsNaNOrAlmostZero(fluid.LGR))
            {
                double denominator = fluid.LGR - fluid.WGR;
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }

                gor = 1 / denominator;
            }

            // gor stays NaN when the gas ratio is neither GLR nor LGR, or when its value is NaN or
            // near zero.
            return gor;
        }

        /// <summary>
        /// Works like GORFromWGR, but water per gas is 1/GWR, so GWR must be non-zero before
        /// anything else runs.
        /// </summary>
        public static double GORFromGWR(IFluidRatios fluid)
        {
            double gor = double.NaN;

            if (DataHelper.IsNaNOrAlmostZero(fluid.GWR) )
            {
                return double.NaN;
            }

            // LGR, GLR
            if (fluid.UseGasRatio == GasOilRatioType.GLR && !DataHelper.IsNaNOrAlmostZero(fluid.GLR))
            {
                double denominator = 1 / fluid.GLR - 1 / fluid.GWR;
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }

                gor = 1 / denominator;
            }
            else if (fluid.UseGasRatio == GasOilRatioType.LGR && !DataHelper.IsNaNOrAlmostZero(fluid.LGR))
            {
                double denominator = fluid.LGR - 1 / fluid.GWR;
                if (DataHelper.IsNaNOrAlmostZero(denominator))
                {
                    return double.NaN;
                }

                gor = 1 / denominator;
            }

            return gor;
        }

        /// <summary>
        /// OGR is oil per gas, so its reciprocal is GOR. Zero oil would make GOR infinite, so NaN
        /// is returned instead.
        /// </summary>
        public static double GORFromOGR(IFluidRatios fluid)
        {
            if (DataHelper.IsNaNOrAlmostZero(fluid.OGR))
            {
                return double.NaN;
            }

            double gor = 1 / fluid.OGR;

            return gor;
        }

        /// <summary>
        /// GOR and OGR are resolved from the gas ratio alone. GLR and LGR need the water ratio to
        /// split the liquid into oil and water, so they are sent on by UseWaterRatio. Any other
        /// water ratio type leaves NaN.
        /// </summary>
        public static double CalculateGOR(IFluidRatios fluid)
        {
            if (fluid.UseGasRatio == GasOilRatioType.GOR)
            {
                return fluid.GOR;
            }
            else if (fluid.UseGasRatio == GasOilRatioType.OGR)
            {
                return GORFromOGR(fluid);
            }

            double gor = double.NaN;
            if (fluid.UseWaterRatio == GasWaterRatioType.GWR)
            {
                gor = GORFromGWR(fluid);
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.WGR)
            {
                gor = GORFromWGR(fluid);
            }
            else if (fluid.UseWaterRatio == GasWaterRatioType.WaterCut)
            {
                gor = GORFromWC(fluid);
            }
            return gor;
        }

        /// <summary>
        /// GOR and OGR need the water ratio, because water per gas is added to oil per gas. GLR
        /// only needs to be inverted. Unknown types give NaN.
        /// </summary>
        public static double CalculateLGR(IFluidRatios fluid)
        {
            switch (fluid.UseGasRatio)
            {
                case GasOilRatioType.LGR:
                    return fluid.LGR;
                case GasOilRatioType.GOR:
                    return LGRFromGOR(fluid);

                case GasOilRatioType.OGR:
                    return LGRFromOGR(fluid);

                case GasOilRatioType.GLR:
                    return LGRFromGLR(fluid);
                default:
                    return double.NaN;
            }
        }

        private static double LGRFromGLR(IFluidRatios fluid)
        {
            if (DataHelper.IsNaNOrAlmostZero(fluid.GLR))
            {
                return double.NaN;
            }
            return 1 / fluid.GLR;
        }

        /// <summary>
        /// LGR is water per gas plus oil per gas, and oil per gas is 1/GOR.
        /// </summary>
        private static double LGRFromGOR(IFluidRatios fluid)
        {
            if (DataHelper.IsNaNOrAlmostZero(fluid.GOR))
            {
                return double.NaN;
            }
            double oilGasRatio = 1 / fluid.GOR;
            double waterGasRatio;

            switch (fluid.UseWaterRatio)
            {
                case GasWaterRatioType.WaterCut:
                    // This zero-cut test uses the two-argument AlmostEqual, not the double.Epsilon
                    // tolerance used in the water-cut helpers. With no water, LGR is just oil per
                    // gas.
                    if (DataHelper.AlmostEqual(fluid.WaterCut, 0))
                    {
                        return oilGasRatio;
                    }

                    // 1/WC - 1 is oil per water, and multiplying by GOR gives gas per water. For
                    // example, WC 0.5 and GOR 2 give 2*(2-1) = 2, so water per gas is 0.5 and LGR
                    // is 1. A cut of 1 makes the product zero, which returns NaN.
                    double denominator = fluid.GOR * (1 / fluid.WaterCut - 1);
                    if (DataHelper.IsNaNOrAlmostZero(denominator))
                    {
                        return double.NaN;
                    }

                    waterGasRatio = 1 / denominator;
                    break;
                case GasWaterRatioType.GWR:
                    if (DataHelper.IsNaNOrAlmostZero(fluid.GWR))
                    {
                        return double.NaN;
                    }

                    waterGasRatio = 1 / fluid.GWR;
                    break;
                case GasWaterRatioType.WGR:
                    // WGR is used without a check, so a NaN flows through the final sum.
                    waterGasRatio = fluid.WGR;
                    break;

                default:
                    return double.NaN;
            }
            return waterGasRatio + oilGasRatio;
        }

        /// <summary>
        /// Works like LGRFromGOR, but OGR is already oil per gas.
        /// </summary>
        private static double LGRFromOGR(IFluidRatios fluid)
        {
            double waterGasRatio;
            switch (fluid.UseWaterRatio)
            {
                case GasWaterRatioType.WaterCut:
                    if (DataHelper.AlmostEqual(fluid.WaterCut, 0))
                    {
                        // With no water, LGR equals OGR, and it is returned without a NaN or zero
                        // check.
                        return fluid.OGR;
                    }
                    else if (DataHelper.IsNaNOrAlmostZero(fluid.OGR))
                    {
                        return double.NaN;
                    }

                    // OGR is non-zero here, so its reciprocal GOR feeds the same oil-per-water
                    // formula that LGRFromGOR uses.
                    double gor = 1 / fluid.OGR;
                    double denominator = gor * (1 / fluid.WaterCut - 1);
                    if (DataHelper.IsNaNOrAlmostZero(denominator))
                    {
                        return double.NaN;
                    }

                    waterGasRatio = 1 / denominator;
                    break;
                case GasWaterRatioType.GWR:
                    if (DataHelper.IsNaNOrAlmostZero(fluid.GWR))
                    {
                        return double.NaN;
                    }

                    waterGasRatio = 1 / fluid.GWR;
                    break;
                case GasWaterRatioType.WGR:
                    waterGasRatio = fluid.WGR;
                    break;
                default:
                    return double.NaN;
            }
            // The GWR and WGR branches never check OGR, so a NaN OGR gives NaN here.
            return waterGasRatio + fluid.OGR;
        }
    }
}
