/*
 * Holds one horizon: a size-by-2 array of points plus integer kind, inclusive and replicate flags.
 * A horizon builder returns an array of these objects. The first element's nump says how many
 * entries the array holds, and both Delete and the auxiliary sphere latitude loop read that count
 * from element 0. Points are copied on the way in through setCoord.
 */
using System;

namespace ESRI.ArcGIS.PE {
  public class PeHorizon {
    /// <summary>
    /// Only element 0's value is used as the entry count of the whole array.
    /// </summary>
    internal int nump;
    internal int kind;
    internal int inclusive;
    internal int replicate;
    internal int size;
    /// <summary>
    /// Each row holds one point, with column 0 for longitude or x and column 1 for latitude or y.
    /// Only the first size rows are meaningful.
    /// </summary>
    internal double[,] coord;

    public PeHorizon() {
      nump = 0;
      kind = 0;
      inclusive = 0;
      replicate = 0;
      size = 0;
      coord = null;
    }

    public void setKind(int k)										{ kind = k; }
    public void setInclusive(int i)								{ inclusive = i; }
    public void setReplicate(int r)								{ replicate = r; }
    /// <summary>
    /// Copies the first size rows into a fresh array, so later edits to the caller's array do not
    /// reach this horizon. A null array clears both coord and size. If size exceeds the caller's
    /// row count, the copy throws.
    /// </summary>
    public void setCoord(double[,] coord, int size) {
      if (coord == null) {
        this.coord = null;
        this.size = 0;
      }
      else {								// make a copy of the coordinates
        this.size = size;
        this.coord = new double[this.size, 2];
        for (int i = 0; i < this.size; i++) {
          this.coord[i, 0] = coord[i, 0];
          this.coord[i, 1] = coord[i, 1];
        }
      }
    }

    public void copyTo(PeHorizon newHorizon) {
      if (newHorizon == null) {
        newHorizon = new PeHorizon();
      }
      newHorizon.inclusive = getInclusive();
      newHorizon.kind = getKind();
      newHorizon.nump = getNump();
      newHorizon.replicate = getReplicate();
      // Goes through setCoord so the target gets its own copy of the points instead of sharing
      // this array.
      newHorizon.setCoord(this.coord, this.size);
    }

    //
    // Array deletion.
    //
    public static void Delete(PeHorizon[] horizon) {
      if (horizon != null) {
        // The count comes from element 0, so entries 0 to nump-1 must all be non-null. An empty
        // array throws here.
        int nump = horizon[0].nump;
        for (int index = 0; index < nump; index++) {
          horizon[index].coord = null;
        }
      }
    }

    public int getNump()													{ return nump; }
    public int getKind()													{ return kind; }
    public int getInclusive()											{ return inclusive; }
    public int getReplicate()											{ return replicate; }
    public int getSize()													{ return size; }
    public double[,] getCoord()										{ return coord; }
  }  
}
