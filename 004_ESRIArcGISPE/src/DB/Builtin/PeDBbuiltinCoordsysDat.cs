using System.Collections.Generic;

namespace ESRI.ArcGIS.PE.DB.Builtin
{
    /// <summary>Built-in geographic coordinate systems: code, name, datum, prime meridian, angular unit.</summary>
    internal class PeDBbuiltinGeogcsDat
    {
        private static readonly PeDBbuiltinObject[] list =
        {
            new PeDBbuiltinGeogcs(4326, "GCS_WGS_1984", 6326, 8901, 9102),
        };

        internal static PeDBbuiltinObject[] getList()
        {
            return list;
        }
    }

    /// <summary>Built-in datums: code, name, spheroid.</summary>
    internal class PeDBbuiltinDatumDat
    {
        private static readonly PeDBbuiltinObject[] list =
        {
            new PeDBbuiltinDatum(6326, "D_WGS_1984", 7030),
        };

        internal static PeDBbuiltinObject[] getList()
        {
            return list;
        }
    }

    /// <summary>Built-in prime meridians: code, name, longitude in degrees.</summary>
    internal class PeDBbuiltinPrimemDat
    {
        private static readonly PeDBbuiltinObject[] list =
        {
            new PeDBbuiltinPrimem(8901, "Greenwich", 0.0),
        };

        internal static PeDBbuiltinObject[] getList()
        {
            return list;
        }
    }

    /// <summary>
    /// Built-in projected coordinate systems: the 60 northern (326zz) and 60 southern (327zz)
    /// UTM zones on WGS 84. Zone zz is a Transverse Mercator with central meridian 6zz - 183
    /// degrees, scale factor 0.9996, false easting 500000 m and, in the south, false northing
    /// 10000000 m.
    /// </summary>
    internal class PeDBbuiltinProjcsDat
    {
        private static readonly PeDBbuiltinObject[] list = utmZones();

        private static PeDBbuiltinObject[] utmZones()
        {
            List<PeDBbuiltinObject> zones = new List<PeDBbuiltinObject>();
            foreach (bool north in new[] { true, false })
            {
                for (int zone = 1; zone <= 60; zone++)
                {
                    zones.Add(new PeDBbuiltinProjcs(
                        (north ? 32600 : 32700) + zone,
                        "WGS_1984_UTM_Zone_" + zone + (north ? "N" : "S"),
                        4326, 43006, 9001,
                        100001, 500000.0,
                        100002, north ? 0.0 : 10000000.0,
                        100010, 6.0 * zone - 183.0,
                        100003, 0.9996,
                        100021, 0.0));
                }
            }
            return zones.ToArray();
        }

        internal static PeDBbuiltinObject[] getList()
        {
            return list;
        }
    }
}
