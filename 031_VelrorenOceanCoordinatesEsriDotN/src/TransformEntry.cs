/*
 * Wraps one cartographic transform together with a direction and applies it to point arrays in
 * place through the engine's vertical and geographic transformation routines. The vertical step
 * runs first when present, and the geographic step follows only if every point got through it. The
 * constructor may set the geographic direction to differ from the requested one.
 */
using System;
using ESRI.ArcGIS.PE;

namespace Velroren.Ocean.Coordinates.EsriDotNetEngine
{
    class TransformEntry
    {
        protected CartographicTransformImpl m_Transform;
        protected bool m_UseReverse;
        /// <summary>
        /// Direction used for the geographic step. It equals m_UseReverse except for the method
        /// code checked in the constructor.
        /// </summary>
        private bool m_UseReverseGeogTran;
        protected ReturnStatusCode m_Status;

        public TransformEntry(CartographicTransformImpl transform, bool useReverse)
        {
            m_Transform = transform;
            m_UseReverse = useReverse;
            m_UseReverseGeogTran = m_UseReverse;
            PeGeogtran geogTran = transform.PeGeogTran;
            // For a geographic transformation whose method code is 9619, the geographic step runs
            // opposite to the requested direction; the vertical step still follows m_UseReverse.
            if (geogTran != null && geogTran.getMethod().getCode() == 9619)
            {
                m_UseReverseGeogTran = !m_UseReverse;

            }
        }
        public virtual CartographicTransformImpl Transform
        { get { return m_Transform; } }

        public virtual bool UseReverse
        { get { return m_UseReverse; } }

        public virtual ReturnStatusCode Status
        {
            get { return m_Status; }
        }

        /// <summary>
        /// Returns the number of points converted by the last step that ran, or 0 when the
        /// transform has neither engine transformation.
        /// </summary>
        public virtual int Convert(double[,] XY, double[] Z, ref String whatHappened)
        {
            // The message starts empty on every call. On return it holds this step's failure note,
            // if any, followed by the transform's name and count.
            whatHappened = String.Empty;

            int pts = Z.Length;
            int recordReturn = 0;
            if (Transform.PeVertTran != null)
            {
                if (UseReverse)
                {
                    recordReturn = PeVTTransformations.vert2ToVert1(Transform.PeVertTran, pts, XY, Z);
                }
                else
                {
                    recordReturn = PeVTTransformations.vert1ToVert2(Transform.PeVertTran, pts, XY, Z);
                }
                // A partial vertical result returns at once, so the geographic step never runs on
                // a partly converted set.
                if (recordReturn < pts)
                    return recordReturn;
            }

            if (Transform.PeGeogTran != null)
            {
                try
                {
                    if (m_UseReverseGeogTran)
                    {
                        recordReturn = PeGTTransformations.geog2ToGeog1(Transform.PeGeogTran, pts, XY, Z);
                    }
                    else
                    {
                        recordReturn = PeGTTransformations.geog1ToGeog2(Transform.PeGeogTran, pts, XY, Z);
                    }
                }
                catch (NullReferenceException) // may be failing to find datafile
                {
                    // Engine exceptions become a count of 0 plus a note, so callers see the
                    // failure through the count instead of an exception.
                    recordReturn = 0;
                    whatHappened = whatHappened + "Transform failed (missing datafile?).";
                }
                catch (IndexOutOfRangeException)
                {
                    recordReturn = 0;
                    whatHappened = whatHappened + "Transform failed, ESRI crashed.";
                }
            }
            // Example: a transform named T that converted 5 points appends "T:5 pts ".
            whatHappened = whatHappened + Transform.Name + ":" + recordReturn + " pts ";
            return recordReturn;
        }
    }
}
