/*
 * Classifies a printer by name as physical, virtual or not found, using the WMI Win32_Printer
 * class. Each lookup runs a new query and builds a list of name and flag pairs from its results.
 * It then scans that list for an exact, case-sensitive name match and returns NotFound when
 * nothing matches.
 */
using System.Collections.Generic;
using System.Management;

namespace Velroren.Production.Ofm.PrintManager.Utilities
{
    /// <summary>
    /// Printer helper methods to get information about a printer
    /// </summary>
    internal static class PrinterUtils
    {
            private class PrinterInfo
            {
                public string Name { get; set; }
                public bool IsVirtual { get; set; }
            }

            public static PrinterType GetPrinterType(string printerName)
            {
                foreach (var i in GetAllPrinters())
                {
                    if (i.Name == printerName)
                    {
                        // The first printer whose name matches decides the result.
                        return i.IsVirtual ? PrinterType.Virtual : PrinterType.Physical;
                    }
                }
                return PrinterType.NotFound;
            }


            private static List<PrinterInfo> GetAllPrinters()
            {
                List<PrinterInfo> result = new List<PrinterInfo>();

                foreach (ManagementObject printer in GetAllPrinterObjects())
                {
                    PrinterInfo printerInfo = new PrinterInfo();
                    printerInfo.Name = printer["Name"].ToString();
                    // A printer counts as virtual when its Published value reads "false" in any
                    // letter case, so "False" also counts. Any other value counts as physical.
                    printerInfo.IsVirtual = printer["Published"].ToString().ToLower() == "false";
                    result.Add(printerInfo);
                }

                return result;
            }

            private static ManagementObjectCollection GetAllPrinterObjects()
            {
                using (
                    ManagementObjectSearcher searcher =
                        new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
                {
                    return searcher.Get();
                }
            }
    }
}
