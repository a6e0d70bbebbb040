/*
 * Numbers kinds of linkage data; each name with the Intel prefix uses its plain linkage number
 * plus 1000, so IntelLinkage21 is 1021.
 */
namespace Velroren.Production.Engineering.Model.Infrastructure.Plugins
{
  /// <summary>
  /// Data type associated with a linkage
  /// </summary>
  public enum LinkageInfo
  {
    Linkage7 = 7,
    Linkage8 = 8,
    Linkage4 = 4,
    Linkage6 = 6,
    Linkage16 = 16,
    Linkage17 = 17,
    Linkage21 = 21,
    Linkage22 = 22,
    Linkage26 = 26, 
    IntelLinkage18 = 1018,
    IntelLinkage19 = 1019,
    IntelLinkage21 = 1021,
    IntelLinkage22 = 1022,
    IntelLinkage26 = 1026,
    Linkage23 = 23,
    Linkage24 = 24,
    Linkage25 = 25,
    IntelLinkage23 = 1023,
    IntelLinkage24 = 1024,
    IntelLinkage25 = 1025,
    /// <summary>
    /// UserProfile31 to IsAvailable continue the same 1000-offset run, from 1031 to 1034;
    /// declaration order is not value order.
    /// </summary>
    UserProfile31 = 1031,
    UserProfile32 = 1032,
    UserProfile33 = 1033,
    IsAvailable = 1034,
  }
}
