/*
 * Loads extension assemblies listed in the OfmDB.Config file and scans their classes for an
 * interface named IOFMDataLoad. LoadAssemblies reads the file from the current directory and takes
 * the first DataLoadModules element. It passes the text of every grandchild element named path, in
 * any letter case, to LoadService. LoadService loads each entry as a file path when such a file
 * exists and otherwise as an assembly name; it shows any error in a message box and returns true
 * in every case. IsDllLoaded checks a path's file name against the _loadedDlls list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Reflection;

namespace Velroren.Production.Ofm.Data
{
    class DataLoadModules
    {
        private static List<string> _loadedDlls = new List<string>();
        private static List<System.Reflection.Assembly> _assemblies = new List<Assembly>();

        public static bool IsDllLoaded(string dllPath)
        {
            string loaded = _loadedDlls.Find(
                delegate(String s)
                {
                    // Only the file-name part is compared, lowercased and as a substring. For
                    // example, C:\mods\Foo.dll gives foo.dll, which matches an entry
                    // c:\other\foo.dll and also one ending in barfoo.dll.
                    return s.ToLower().Contains(System.IO.Path.GetFileName(dllPath).ToLower());
                });
            return (loaded != null);
        }

        public static void LoadAssemblies()
        {
            XmlDocument doc = new XmlDocument();
            // A missing or malformed config file throws out of this method, because nothing here
            // catches it.
            doc.Load("OfmDB.Config");

            XmlNodeList services = doc.GetElementsByTagName("DataLoadModules");
            // Only the first DataLoadModules element is used; any later ones are ignored.
            if (services.Count > 0)
            {
                foreach (XmlNode n in services[0].ChildNodes)
                {
                    foreach (XmlNode intch in n)
                    {
                        if (intch.Name.ToLower() == "path")
                        {
                            LoadService(intch.InnerText);
                        }
                    }
                }
            }
        }

        public static bool LoadService(string assemblyName)
        {
            Assembly func = null;
            try
            {
                func = System.IO.File.Exists(assemblyName)
                    ? Assembly.LoadFrom(assemblyName)
                    : System.AppDomain.CurrentDomain.Load(assemblyName);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            try
            {
                Type[] typeList = func.GetTypes();
                foreach (Type t in typeList)
                {
                    if (t.IsClass)
                    {
                        TypeFilter myFilter = new TypeFilter(InterfaceFilter);
                        string sinterface = "IOFMDataLoad";
                        // A class passes when any interface it implements is named IOFMDataLoad,
                        // in any namespace, as judged by InterfaceFilter.
                        Type[] mytypes = t.FindInterfaces(myFilter, sinterface);
                        if (mytypes.Length > 0)
                        {
                            string className = t.Name;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Compares full or simple type names, so an interface matches by its name string, not by type
        /// identity.
        /// </summary>
        public static bool InterfaceFilter(Type typeObj, Object criteriaObj)
        {
            // For an interface Foo.Bar.IOFMDataLoad, ToString gives the full name, which differs
            // from the criterion. Name does equal the criterion "IOFMDataLoad", so the filter
            // returns true.
            if (typeObj.ToString() == criteriaObj.ToString() || typeObj.Name == criteriaObj.ToString())
                return true;
            return false;
        }
    }
}
