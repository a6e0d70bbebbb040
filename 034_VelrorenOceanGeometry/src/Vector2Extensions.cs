/*
 * Adds parallelism tests to Vector2 as extension methods. Each overload checks its arguments and
 * then passes both vectors' Data to the matching IsParallel overload, which does the comparison.
 */
using Velroren.Ocean.Basics;

namespace Velroren.Ocean.Geometry
{
    public static class Vector2Extensions
    {
        public static bool IsParallel(this Vector2 myVector, Vector2 vector)
        {
            if (Vector2.IsNull(vector))
            {
                throw new System.ArgumentNullException("vector", "The vector argument cannot be null.");
            }

            return myVector.Data.IsParallel(vector.Data);
        }

        public static bool IsParallel(this Vector2 myVector, Vector2 vector, double epsilon)
        {
            if (Vector2.IsNull(vector))
            {
                throw new System.ArgumentNullException("vector", "The vector argument cannot be null.");
            }

            // Only NaN is rejected here, so a negative or infinite epsilon still reaches
            // Data.IsParallel as given.
            if (double.IsNaN(epsilon))
            {
                throw new System.ArgumentException("The epsilon argument cannot be NaN.", "epsilon");
            }

            return myVector.Data.IsParallel(vector.Data, epsilon);
        }
    }
}
