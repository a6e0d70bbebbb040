/*
 * Declares signatures for turning one text line into a factory object and a factory object back
 * into a string.
 */
namespace ESRI.ArcGIS.PE.DB.Objedit {
  delegate PeFactoryObj PeDBobjeditLoadRtn(PeDatabaseInfo db, string line);
  delegate string PeDBobjeditSaveRtn(PeFactoryObj obj, int opts);
}
