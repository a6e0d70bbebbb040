/*
 * Mirrors the Vector2 extensions for Vector3. The checks are done here, and the parallelism test
 * is left to the Data overloads.
 */
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
    public static class Vector3Extensions
    {
        public static bool IsParallel(this Vector3 myVector, Vector3 vector)
        {
            // Only the argument is checked with IsNull; the receiver is used as given.
            if (Vector3.IsNull(vector))
            {
                throw new System.ArgumentNullException("vector", "The vector argument cannot be null.");
            }

            return myVector.Data.IsParallel(vector.Data);
        }

        public static bool IsParallel(this Vector3 myVector, Vector3 vector, double epsilon)
        {
            if (Vector3.IsNull(vector))
            {
                throw new System.ArgumentNullException("vector", "The vector argument cannot be null.");
            }

            // Only NaN is rejected, so a negative or infinite epsilon still reaches
            // Data.IsParallel as given.
            if (double.IsNaN(epsilon))
            {
                throw new System.ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            return myVector.Data.IsParallel(vector.Data, epsilon);
        }
    }
}
