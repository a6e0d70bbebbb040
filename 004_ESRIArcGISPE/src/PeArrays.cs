/*
 * Converts between flat interleaved x,y arrays and n-by-2 arrays, copying pair by pair in both
 * directions.
 */
namespace ESRI.ArcGIS.PE
{
public class PeArrays
{
    public static double[,] toDoubleDimension(double[] f)
    {
        // An odd length drops the last value: 5 values give 2 rows.
        int count = f.Length / 2;
        double[,] result = new double[count, 2];
        toDoubleDimension(f, result, count);
        return result;
    }

    public static void toDoubleDimension(double[] f, double[,] t)
    {
        toDoubleDimension(f, t, f.Length / 2);
    }

    /// <summary>
    /// n is not checked against either array, so too large a value throws IndexOutOfRangeException.
    /// </summary>
    public static void toDoubleDimension(double[] f, double[,] t, int n)
    {
        for (int i = 0; i < n; i++)
        {
            t[i, 0] = f[i * 2];
            t[i, 1] = f[(i * 2) + 1];
        }
    }

    public static double[] toSingleDimension(double[,] f)
    {
        int length = f.GetLength(0);
        double[] result = new double[length * 2];
        toSingleDimension(f, result, length);
        return result;
    }

    public static void toSingleDimension(double[,] f, double[] t)
    {
        // Here the pair count comes from the target's length, so f needs at least t.Length / 2
        // rows.
        toSingleDimension(f, t, t.Length / 2);
    }

    public static void toSingleDimension(double[,] f, double[] t, int n)
    {
        for (int i = 0; i < n; i++)
        {
            t[i * 2] = f[i, 0];
            t[(i * 2) + 1] = f[i, 1];
        }
    }
}
}
