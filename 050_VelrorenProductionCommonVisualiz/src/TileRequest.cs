/*
 * Identifies one tile by row, column and layer, with value equality so equal requests can be
 * matched or deduplicated in hashed collections.
 */
using Velroren.Production.Common.Visualization.Primitives;

namespace Velroren.Production.Common.Visualization.Basemaps
{
    public sealed class TileRequest : System.IEquatable<TileRequest>
    {
        public int Column { get; private set; }
        public int Row { get; private set; }
        public int Layer { get; private set; }
        /// <summary>
        /// Takes row first and then column, which is the reverse of the property order.
        /// </summary>
        public TileRequest(int row, int column, int layer)
        {
            Row = row;
            Column = column;
            Layer = layer;
        }

        public bool Equals(TileRequest other)
        {
            return (other != null)
                && (Row == other.Row)
                && (Column == other.Column)
                && (Layer == other.Layer);
        }

        public override bool Equals(object obj)
        {
            var request = obj as TileRequest;
            return (request != null) && Equals(request);
        }

        public override int GetHashCode()
        {
            // Mixes the three fields with the multiplier 251, so for layer 2, column 3 and row 4
            // the hash is (2*251+3)*251+4 = 126759.
            return ((Layer * 251 + Column) * 251 + Row);
        }
    }
}
