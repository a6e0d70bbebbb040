/*
 * Groups everything kept for one object type: four file paths, four dirty flags and four object
 * lists (data, code changes, deprecations, synonyms), plus the load and save callbacks. The
 * constructor stores only the type and the callbacks. Every path and list stays null and every
 * flag false until other code fills them. PeDBobjeditUtils.findData picks one of these records out
 * of the database's list by matching objtype.
 */
using System.Collections.Generic;

namespace ESRI.ArcGIS.PE.DB.Objedit
{
    class PeDBobjeditData
    {
        /// <summary>
        /// findData matches this key with ==, so if two records share a type, the first one in the
        /// list wins.
        /// </summary>
        internal int objtype;

        // Paths
        internal string path_data;
        internal string path_chgs;
        internal string path_deps;
        internal string path_syns;

        // Updated?
        internal bool dirty_data;
        internal bool dirty_chgs;
        internal bool dirty_deps;
        internal bool dirty_syns;

        // Data
        internal List<PeFactoryObj> vec_data;
        internal List<PeFactoryObjCodechange> vec_chgs;
        internal List<PeFactoryObjDeprecated> vec_deps;
        internal List<PeFactoryObjSynonym> vec_syns;

        // Callbacks
        internal PeDBobjeditLoadRtn load_rtn;
        internal PeDBobjeditSaveRtn save_rtn;

        internal PeDBobjeditData(int type,
                                 PeDBobjeditLoadRtn load,
                                 PeDBobjeditSaveRtn save)
        {
            objtype = type;

            path_data = null;
            path_chgs = null;
            path_deps = null;
            path_syns = null;

            dirty_data = false;
            dirty_chgs = false;
            dirty_deps = false;
            dirty_syns = false;

            vec_data = null;
            vec_chgs = null;
            vec_deps = null;
            vec_syns = null;

            load_rtn = load;
            save_rtn = save;
        }
    }
}
