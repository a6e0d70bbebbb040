/*
 * Uses temporary XPS files in an "OfmBatchPrint" folder under the user's temp path as intermediate
 * storage for printing. Visuals and reports are written to randomly named .xps files.
 * PrintXpsFilesAsOneJob later reads the pages of a list of such files, joins them into one
 * fixed-document sequence and sends it through a PrintDialog as a single job. DeleteXpsFiles
 * removes the files and returns failure messages instead of throwing. DeleteOrphanedXpsFiles
 * clears whatever is left in the folder. Steps are written to the DashboardPrinter log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Xps.Packaging;
using Infragistics.Windows.Reporting;

namespace Velroren.Production.Ofm.PrintManager.Utilities
{
    /// <summary>
    /// Helper class to use Xps files as temporary storage.
    /// </summary>
    public static class XpsHelper
    {
        internal static void PrintXpsFilesAsOneJob(PrintDialog printDialog, string printJobName, List<string> xpsFileNames)
        {
            // Pages are collected in list order, so the job prints the files in the order given,
            // and each file's pages in their own order.
            var pages = new List<PageContent>();
            foreach (var fileName in xpsFileNames)
            {
                var p = GetPages(fileName);
                pages.AddRange(p);
            }
            var fixedDocumentSequence = CreateFixedDocumentSequence(pages);
            printDialog.PrintDocument(fixedDocumentSequence.DocumentPaginator, printJobName);

            foreach (var xpsFileName in xpsFileNames)
            {
                // The lock state is only logged. It affects neither the print job nor any later
                // deletion.
                DashboardPrinter.Instance.WriteLog(null, "after printDialog.PrintDocument: {0} locked: {1}", xpsFileName, IsFileLocked(xpsFileName));
            }
        }

        internal static string SaveVisualToFile(Visual visual, PrintTicket printTicket)
        {
            XpsDocument xpsDocument = null;
            try
            {
                var tmpFileName = GetXpsFileName();
                // ReadWrite access creates the package at the new random path.
                xpsDocument = new XpsDocument(tmpFileName, FileAccess.ReadWrite);
                XpsDocument.CreateXpsDocumentWriter(xpsDocument).Write(visual, printTicket);

                DashboardPrinter.Instance.WriteLog(null, "wrote visual to file: {0}", tmpFileName);

                return tmpFileName;

            }
            finally
            {
                // The package is closed even when writing throws. A file left behind that way
                // stays in the temp folder until DeleteOrphanedXpsFiles clears it.
                xpsDocument?.Close();
            }
        }

        internal static string SaveReportToFile(Report report)
        {
            var tmpFileName = GetXpsFileName();
            using (var stream = new FileStream(tmpFileName, FileMode.Create))
            {
                // Returning from inside the using block disposes the stream before the caller
                // receives the file name.
                report.Export(OutputFormat.XPS, stream);

                return tmpFileName;
            }
        }

        /// <summary>
        /// Delete Xps files
        /// </summary>
        /// <param name="xpsFileNames"></param>
        /// <returns>An error message for each file that could not be deleted</returns>
        internal static List<string> DeleteXpsFiles(List<string> xpsFileNames)
        {
            var errors = new List<string>();
            foreach (var xpsFileName in xpsFileNames)
            {
                // A file that no longer exists is skipped and does not produce an error message.
                if (File.Exists(xpsFileName))
                {
                    try
                    {
                        File.Delete(xpsFileName);

                        DashboardPrinter.Instance.WriteLog(null, "Deleted file {0}", xpsFileName);
                    }
                    catch (IOException)
                    {
                        // IOException, which includes the file being in use, gets a message
                        // without details. Any other exception adds its own message.
                        errors.Add(string.Format("Failed to delete temporary file {0}", xpsFileName));
                    }
                    catch (Exception ex)
                    {
                        errors.Add(string.Format("Failed to delete temporary file {0}: {1}", xpsFileName, ex.Message));
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Delete XPS files that may have been left behind by previous batches (i.e. 
        /// failing to complete or failing to delete the XPS temporary files)
        /// </summary>
        internal static void DeleteOrphanedXpsFiles()
        {
            var fileNames = GetOrphanedXpsFiles();
            var errors = DeleteXpsFiles(fileNames);

            // The deleted count is total minus failures. For example, 5 files with 1 failure logs
            // "4 / 5 deleted", and a file that vanished before deletion counts as deleted.
            DashboardPrinter.Instance.WriteLog(null, "Delete orphaned XPS files: {0} / {1} deleted", (fileNames.Count - errors.Count), fileNames.Count);
        }

        private static string GetXpsFileName()
        {
            // GetRandomFileName returns a name with a random extension, which ChangeExtension
            // replaces with "xps".
            return Path.ChangeExtension(Path.Combine(GetXpsPath(), Path.GetRandomFileName()), "xps");
        }

        private static string GetXpsPath()
        {
            var path = Path.Combine(Path.GetTempPath(), "OfmBatchPrint");
            // CreateDirectory does nothing if the folder exists, so every caller can rely on the
            // folder being present.
            Directory.CreateDirectory(path);
            return path;
        }

        private static List<string> GetOrphanedXpsFiles()
        {
            var fileNames = new List<string>();
            var directoryInfo = new DirectoryInfo(GetXpsPath());
            // Every file in the folder is listed, whatever its extension.
            foreach (var fileInfo in directoryInfo.GetFiles())
            {
                fileNames.Add(Path.Combine(fileInfo.DirectoryName, fileInfo.Name));
            }

            return fileNames;
        }

        private static List<PageContent> GetPages(string xpsFileName)
        {
            var pages = new List<PageContent>();

            using (var d = new XpsDocument(xpsFileName, FileAccess.Read))
            {
                // Each document referenced by the package's sequence is loaded, and its pages are
                // collected in reference order.
                var fixedDocuments = d.GetFixedDocumentSequence().References.Select(r => r.GetDocument(true));
                foreach (var fixedDocument in fixedDocuments)
                {
                    pages.AddRange(fixedDocument.Pages);
                }

                d.Close();
            }
            return pages;
        }

        private static FixedDocumentSequence CreateFixedDocumentSequence(IEnumerable<PageContent> pages)
        {
            var fixedDocument = new FixedDocument();

            var documentReference = new DocumentReference();
            documentReference.SetDocument(fixedDocument);

            foreach (var page in pages)
            {
                var newPage = new PageContent();
                // Each page is rebuilt from its Source and BaseUri instead of being added
                // directly, because the original PageContent already belongs to the document it
                // was read from.
                newPage.Source = page.Source;
                ((System.Windows.Markup.IUriContext)newPage).BaseUri = ((System.Windows.Markup.IUriContext)page).BaseUri;
                // Passing true loads the page root from its source now.
                newPage.GetPageRoot(true);
                fixedDocument.Pages.Add(newPage);
            }

            // All pages go into one fixed document, wrapped in a sequence with a single reference.
            return new FixedDocumentSequence { References = { documentReference } };
        }

        private static bool IsFileLocked(string filename)
        {
            try
            {
                // Opening the file for write throws IOException when another handle blocks it.
                // FileNotFoundException derives from IOException, so a missing file is also
                // reported as locked.
                using (var strm = new FileStream(filename, FileMode.Open, FileAccess.Write)) { strm.Close(); }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }

}
