namespace Velroren.Ocean.Geometry
{
    public interface IRegularHeightField
    {
        bool IsWritable { get; }

        /// <summary>
        /// Height at grid node (I, J); use the setter only when IsWritable.
        /// </summary>
        double this[int I, int J] { get; set; }
    }
}
