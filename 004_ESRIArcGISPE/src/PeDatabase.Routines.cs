/*
 * Declares the delegate signatures for database routines, each taking the PeDatabaseInfo it acts
 * on. Open, Close and Mask take nothing else. The other nine also take an object type and a record
 * type, which together pick the set of records being touched.
 */
namespace ESRI.ArcGIS.PE {
  /// <summary>
  /// Addrec and Updrec take a whole object, while Delrec takes only a PeDatabaseKey.
  /// </summary>
  public delegate int PeDatabaseAddrecRtn(PeDatabaseInfo db, int objtype, int rectype, PeFactoryObj obj);
  public delegate void PeDatabaseCloseRtn(PeDatabaseInfo db);
  public delegate int PeDatabaseCountRtn(PeDatabaseInfo db, int objtype, int rectype);
  public delegate int PeDatabaseCreateRtn(PeDatabaseInfo db, int objtype, int rectype);
  public delegate int PeDatabaseDeleteRtn(PeDatabaseInfo db, int objtype, int rectype);
  public delegate int PeDatabaseDelrecRtn(PeDatabaseInfo db, int objtype, int rectype, PeDatabaseKey key);
  public delegate int PeDatabaseFlushRtn(PeDatabaseInfo db, int objtype, int rectype);
  /// <summary>
  /// Index and Search return a PeFactoryObj rather than an int. Index picks the object by position
  /// and Search picks it by key.
  /// </summary>
  public delegate PeFactoryObj PeDatabaseIndexRtn(PeDatabaseInfo db, int objtype, int rectype, int index);
  public delegate int PeDatabaseMaskRtn(PeDatabaseInfo  db);
  public delegate int PeDatabaseOpenRtn(PeDatabaseInfo db);
  /// <summary>
  /// Search takes a key plus a separate keytype int.
  /// </summary>
  public delegate PeFactoryObj PeDatabaseSearchRtn(PeDatabaseInfo db, int objtype, int rectype, PeDatabaseKey key, int keytype);
  public delegate int PeDatabaseUpdrecRtn(PeDatabaseInfo db, int objtype, int rectype, PeFactoryObj obj);
}
