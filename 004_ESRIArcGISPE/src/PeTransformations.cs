namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Projects points between a projected coordinate system and its geographic one. Points are
    /// interleaved in one array: longitude, latitude in the geographic system's unit and prime
    /// meridian, or x, y in the projected system's linear unit. They are converted in place; a
    /// point that cannot be converted becomes NaN. Each call returns the number of points converted.
    /// </summary>
    public class PeCSTransformations
    {
        public static int geogToProj(PeProjcs projcs, int n, double[] coord)
        {
            return project(projcs, n, coord, true);
        }

        public static int projToGeog(PeProjcs projcs, int n, double[] coord)
        {
            return project(projcs, n, coord, false);
        }

        private static int project(PeProjcs projcs, int n, double[] coord, bool forward)
        {
            if (projcs == null || coord == null || n <= 0)
            {
                return 0;
            }
            PeProjection projection = projcs.getProjection();
            PeProjectionFunction function = forward ? projection.getForward() : projection.getInverse();
            if (function == null)
            {
                return 0;
            }
            if (projcs.getConstStatus() == PeDefs.PE_CONSTANTS_NOTLOADED && !projcs.loadConstants())
            {
                return 0;
            }
            PeConstants constants = projcs.getPCSConstants();
            PeGeogcs geogcs = projcs.getGeogcs();
            PeSpheroid spheroid = geogcs.getDatum().getSpheroid();
            double f = spheroid.getFlattening();
            double[] sph = { spheroid.getAxis(), f * (2.0 - f) };
            double[] parm = new double[PeDefs.PE_PARM_MAX];
            projcs.getParmArray(parm);
            double angFactor = geogcs.getUnit().getUnitFactor();
            double primem = geogcs.getPrimem().getLongitude();
            double linFactor = projcs.getUnit().getUnitFactor();

            double[,] points = new double[n, 2];
            for (int i = 0; i < n; i++)
            {
                if (forward)
                {
                    // Greenwich longitude and latitude in radians.
                    points[i, 0] = (coord[2 * i] + primem) * angFactor;
                    points[i, 1] = coord[2 * i + 1] * angFactor;
                }
                else
                {
                    // Metres from the natural origin.
                    points[i, 0] = coord[2 * i] * linFactor - parm[PeDefs.PE_PARM_X0];
                    points[i, 1] = coord[2 * i + 1] * linFactor - parm[PeDefs.PE_PARM_Y0];
                }
            }
            function(sph, parm, n, points, constants == null ? null : constants.getIvals(), constants == null ? null : constants.getDvals());
            int done = 0;
            for (int i = 0; i < n; i++)
            {
                double x = points[i, 0], y = points[i, 1];
                if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y))
                {
                    coord[2 * i] = double.NaN;
                    coord[2 * i + 1] = double.NaN;
                    continue;
                }
                if (forward)
                {
                    coord[2 * i] = (x + parm[PeDefs.PE_PARM_X0]) / linFactor;
                    coord[2 * i + 1] = (y + parm[PeDefs.PE_PARM_Y0]) / linFactor;
                }
                else
                {
                    coord[2 * i] = x / angFactor - primem;
                    coord[2 * i + 1] = y / angFactor;
                }
                done++;
            }
            return done;
        }
    }

    /// <summary>
    /// Shifts points from the first geographic system of a transformation to the second, or back,
    /// by its method. Rows hold longitude and latitude in the systems' units and prime meridians;
    /// heights, when given, are in metres. Returns the number of points the method converted.
    /// </summary>
    public class PeGTTransformations
    {
        public static int geog1ToGeog2(PeGeogtran geogtran, int n, double[,] coord, double[] h)
        {
            return shift(geogtran, n, coord, h, true);
        }

        public static int geog2ToGeog1(PeGeogtran geogtran, int n, double[,] coord, double[] h)
        {
            return shift(geogtran, n, coord, h, false);
        }

        private static int shift(PeGeogtran geogtran, int n, double[,] coord, double[] h, bool forward)
        {
            if (geogtran == null || coord == null || n <= 0)
            {
                return 0;
            }
            PeMethod method = geogtran.getMethod();
            PeMethodFunction function = forward ? method.getForward() : method.getInverse();
            if (function == null)
            {
                return 0;
            }
            PeGeogcs from = forward ? geogtran.getGeogcs1() : geogtran.getGeogcs2();
            PeGeogcs to = forward ? geogtran.getGeogcs2() : geogtran.getGeogcs1();
            double[] sph1 = spheroid(geogtran.getGeogcs1());
            double[] sph2 = spheroid(geogtran.getGeogcs2());
            double[] parm = parameters(geogtran);
            double fromFactor = from.getUnit().getUnitFactor(), toFactor = to.getUnit().getUnitFactor();
            double fromPrimem = from.getPrimem().getLongitude(), toPrimem = to.getPrimem().getLongitude();
            for (int i = 0; i < n; i++)
            {
                coord[i, 0] = (coord[i, 0] + fromPrimem) * fromFactor;
                coord[i, 1] = coord[i, 1] * fromFactor;
            }
            int done = function(geogtran, sph1, sph2, parm, n, coord, h);
            for (int i = 0; i < n; i++)
            {
                coord[i, 0] = coord[i, 0] / toFactor - toPrimem;
                coord[i, 1] = coord[i, 1] / toFactor;
            }
            return done;
        }

        private static double[] spheroid(PeGeogcs geogcs)
        {
            PeSpheroid s = geogcs.getDatum().getSpheroid();
            double f = s.getFlattening();
            return new double[] { s.getAxis(), f * (2.0 - f) };
        }

        /// <summary>
        /// The parameters in their slots: translations in metres, rotations from arc-seconds to
        /// radians, the scale difference from parts per million to a ratio, and the offsets and
        /// rotation of longitude from the first system's angular unit to radians.
        /// </summary>
        private static double[] parameters(PeGeogtran geogtran)
        {
            double[] parm = new double[PeDefs.PE_PARM_MAX];
            PeParameter[] parameters = geogtran.getParameters();
            double angFactor = geogtran.getGeogcs1().getUnit().getUnitFactor();
            for (int i = 0; parameters != null && i < parameters.Length && i < parm.Length; i++)
            {
                if (parameters[i] != null)
                {
                    parm[i] = parameters[i].getValue();
                }
            }
            parm[PeDefs.PE_PARM_RX] *= PeDefs.PE_ARCSEC_TO_RAD;
            parm[PeDefs.PE_PARM_RY] *= PeDefs.PE_ARCSEC_TO_RAD;
            parm[PeDefs.PE_PARM_RZ] *= PeDefs.PE_ARCSEC_TO_RAD;
            parm[PeDefs.PE_PARM_DS] *= PeDefs.PE_PPM_TO_ONE;
            parm[PeDefs.PE_PARM_DLON] *= angFactor;
            parm[PeDefs.PE_PARM_DLAT] *= angFactor;
            return parm;
        }
    }

    /// <summary>
    /// Changes heights from the first vertical system of a transformation to the second, or back,
    /// by its method. Rows hold the horizontal position in the transformation's geographic
    /// system; heights are in the vertical systems' units. Returns the number of points converted.
    /// </summary>
    public class PeVTTransformations
    {
        public static int vert1ToVert2(PeVerttran verttran, int n, double[,] coord, double[] h)
        {
            return change(verttran, n, coord, h, true);
        }

        public static int vert2ToVert1(PeVerttran verttran, int n, double[,] coord, double[] h)
        {
            return change(verttran, n, coord, h, false);
        }

        private static int change(PeVerttran verttran, int n, double[,] coord, double[] h, bool forward)
        {
            if (verttran == null || coord == null || h == null || n <= 0)
            {
                return 0;
            }
            PeVTMethod method = verttran.getVTMethod();
            PeVTMethodFunction function = forward ? method.getForward() : method.getInverse();
            PeGeogcs geogcs = verttran.getCoordsys() as PeGeogcs;
            if (function == null || geogcs == null)
            {
                return 0;
            }
            if (verttran.getConstStatus() == PeDefs.PE_CONSTANTS_NOTLOADED && !verttran.loadConstants(true))
            {
                return 0;
            }
            PeVertcs from = forward ? verttran.getVertcs1() : verttran.getVertcs2();
            PeVertcs to = forward ? verttran.getVertcs2() : verttran.getVertcs1();
            PeSpheroid s = geogcs.getDatum().getSpheroid();
            double f = s.getFlattening();
            double[] sph = { s.getAxis(), f * (2.0 - f) };
            double[] parm = new double[PeDefs.PE_PARM_MAX];
            PeParameter[] parameters = verttran.getParameters();
            for (int i = 0; parameters != null && i < parameters.Length && i < parm.Length; i++)
            {
                if (parameters[i] != null)
                {
                    parm[i] = parameters[i].getValue();
                }
            }
            PeConstants constants = verttran.getVTConstants();
            double fromFactor = from.getUnit().getUnitFactor(), toFactor = to.getUnit().getUnitFactor();
            for (int i = 0; i < n; i++)
            {
                h[i] *= fromFactor;
            }
            int done = function(sph, geogcs.getUnit().getUnitFactor(), geogcs.getPrimem().getLongitude(), direction(from), direction(to), parm, null,
                constants == null ? null : constants.getIvals(), constants == null ? null : constants.getFvals(), constants == null ? null : constants.getDvals(), n, coord, h);
            for (int i = 0; i < n; i++)
            {
                h[i] /= toFactor;
            }
            return done;
        }

        /// <summary>1 for heights, -1 for depths, as the system's Direction parameter says.</summary>
        private static double direction(PeVertcs vertcs)
        {
            PeParameter[] parameters = vertcs.getParameters();
            PeParameter dir = parameters == null ? null : parameters[PeDefs.PE_PARM_DIR];
            return dir == null || dir.getValue() >= 0.0 ? 1.0 : -1.0;
        }
    }
}
