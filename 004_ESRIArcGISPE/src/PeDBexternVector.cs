/*
 * Builds the routine table for the external database module by binding each of the twelve
 * PeDBextern routines to its delegate: open, close, mask, create, delete, flush, add, update and
 * delete record, count, index and search.
 */
using System;

namespace ESRI.ArcGIS.PE
{
    /// <summary>
    /// Summary description for PeDBexternVector.
    /// </summary>
    class PeDBexternVector
    {
        static internal PeDatabaseRoutineVector getVector()
        {
            // A new vector is built on each call, and each delegate goes to the constructor
            // parameter of its own type.
            PeDatabaseRoutineVector vector = new PeDatabaseRoutineVector(
                new PeDatabaseOpenRtn(PeDBextern.Open),
                new PeDatabaseCloseRtn(PeDBextern.Close),
                new PeDatabaseMaskRtn(PeDBextern.Mask),
                new PeDatabaseCreateRtn(PeDBextern.Create),
                new PeDatabaseDeleteRtn(PeDBextern.Delete),
                new PeDatabaseFlushRtn(PeDBextern.Flush),
                new PeDatabaseAddrecRtn(PeDBextern.Addrec),
                new PeDatabaseUpdrecRtn(PeDBextern.Updrec),
                new PeDatabaseDelrecRtn(PeDBextern.Delrec),
                new PeDatabaseCountRtn(PeDBextern.Count),
                new PeDatabaseIndexRtn(PeDBextern.Index),
                new PeDatabaseSearchRtn(PeDBextern.Search)
                );
            return vector;
        }
    }
}
