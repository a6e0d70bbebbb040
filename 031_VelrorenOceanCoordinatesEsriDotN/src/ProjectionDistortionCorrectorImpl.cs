/*
 * Estimates the local scale factor and grid convergence of a CRS at given points. At each point it
 * builds an azimuthal equidistant CRS centred there and converts two points, 25 units south and
 * north of that centre, into the target CRS. The distance and bearing between the converted pair
 * give the result. The array overload runs the single-point version for each point.
 */
using ESRI.ArcGIS.PE;
using Velroren.Ocean.Geometry;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    class ProjectionDistortionCorrectorImpl : IProjectionDistortionCorrector
    {
        ICoordinateReferenceSystem m_CRS;
        EngineImpl m_Engine;

        /// <summary>
        /// Starts from a scale factor of 1 and a null convergence, which stay in place if any step
        /// fails. If the azimuthal CRS cannot be built, a peFailure status naming the CRS is
        /// returned. For example, if the converted points end up 50.5 apart, sf is 50.5/50 = 1.01.
        /// The convergence is the negated compass azimuth of the south-to-north vector.
        /// </summary>
        public ReturnStatus Calculate(Point3 point, ref double sf, ref Angle gc)
        {
            sf = 1.0;
            gc = null;

            ICoordinateReferenceSystem azimuthalEquidistantCrs = null;
            ReturnStatus retStatus = m_Engine.CreateAzimuthalEquidistantReferenceSystem(m_CRS, point, ReferencePointUnit.SurfaceUnit, out azimuthalEquidistantCrs);
            if (retStatus.IsOk() && azimuthalEquidistantCrs != null)
            {
                ICoordinateOperation convert;
                retStatus = m_Engine.CreateOperation(azimuthalEquidistantCrs, m_CRS,
                        PrePostUnitConversions.PostAndPre, out convert);
                if (retStatus.IsOk())
                {
                    Point3[] points = new Point3[2];
                    points[0] = new Point3(0.0, -25.0, 0.0);
                    points[1] = new Point3(0.0, +25.0, 0.0);
                    retStatus = convert.Convert(ref points);
                    if (retStatus.IsOk())
                    {
                        Vector3 vect = (points[1] - points[0]);
                        gc = new Angle(-vect.Azimuth.CompassRadians);
                        sf = vect.Norm / 50.0;
                    }
                }
            }
            else
            {
                retStatus = new ReturnStatus(ReturnStatusCode.peFailure, string.Format("Failed to create azimuthal equidistant CRS from {0}.", m_CRS.Name));
            }
            return retStatus;
        }

        /// <summary>
        /// Stops at the first status that fails IsOk and returns it. A status that passes IsOk but
        /// is a warning replaces the status to be returned, so the last such warning is the one
        /// reported. An empty array returns success with empty result arrays.
        /// </summary>
        public ReturnStatus Calculate(Point3[] points, ref double[] scaleFactors, ref Angle[] gridConvergences)
        {
            int n = points.Length;
            ReturnStatus retStatus = new ReturnStatus(ReturnStatusCode.success, "");
            ReturnStatus firstWarning = new ReturnStatus(ReturnStatusCode.success, "");
            scaleFactors = new double[n];
            gridConvergences = new Angle[n];

            for (int i = 0; i < n; ++i)
            {
                retStatus = Calculate(points[i], ref scaleFactors[i], ref gridConvergences[i]);
                if (!retStatus.IsOk())
                {
                    return retStatus;
                }
                else if (retStatus.IsWarning())
                {
                    firstWarning = retStatus;
                }
            }
            return firstWarning;
        }

        public ProjectionDistortionCorrectorImpl(ICoordinateReferenceSystem crs, EngineImpl engine)
        {
            m_CRS = crs;
            m_Engine = engine;
        }

    }
}
