// Stand-in for Infragistics WPF (InfragisticsWPF.Reporting), which can't be had here: the report.
// It keeps its settings and sections; each visual section becomes one page, written as it is
// (no pagination, headers or footers) to an XPS stream by Export or to the settings' print queue
// by Print. The preview control keeps the report it was given and shows nothing.
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents.Serialization;
using System.Windows.Media;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;

namespace Infragistics.Windows.Reporting
{
    public partial class Report
    {
        public ReportSettings ReportSettings { get; } = new ReportSettings();

        public Collection<ReportSection> Sections { get; } = new Collection<ReportSection>();

        public DataTemplate PageFooterTemplate { get; set; }

        /// <summary>The number of pages written by the last Export or Print.</summary>
        public int PhysicalPageNumber { get; private set; }

        public void Export(OutputFormat format, Stream stream)
        {
            using (var package = Package.Open(stream, FileMode.Create, FileAccess.ReadWrite))
            using (var document = new XpsDocument(package))
            {
                Write(XpsDocument.CreateXpsDocumentWriter(document));
            }
        }

        public void Print(bool showPrintDialog, bool showProgressDialog, FrameworkElement progressHost)
        {
            Write(PrintQueue.CreateXpsDocumentWriter(ReportSettings.PrintQueue));
        }

        private void Write(XpsDocumentWriter writer)
        {
            var visuals = Sections.OfType<EmbeddedVisualReportSection>().Select(s => s.Visual).ToList();
            SerializerWriterCollator collator = writer.CreateVisualsCollator();
            collator.BeginBatchWrite();
            foreach (var visual in visuals)
            {
                collator.Write(visual);
            }

            collator.EndBatchWrite();
            PhysicalPageNumber = visuals.Count;
        }
    }

    public partial class ReportSettings
    {
        public HorizontalPaginationMode HorizontalPaginationMode { get; set; }

        public PagePrintOrder PagePrintOrder { get; set; }

        public RepeatType RepeatType { get; set; }

        public string PrintJobDescription { get; set; }

        public PrintQueue PrintQueue { get; set; }

        public PageOrientation PageOrientation { get; set; }
    }

    public abstract partial class ReportSection
    {
        public DataTemplate PageHeaderTemplate { get; set; }

        public object PageHeader { get; set; }
    }

    /// <summary>A section that prints a visual of the application.</summary>
    public partial class EmbeddedVisualReportSection : ReportSection
    {
        public EmbeddedVisualReportSection(Visual visual)
        {
            Visual = visual;
        }

        public Visual Visual { get; }
    }

    public partial class XamReportPreview : Control
    {
        public Report Report { get; private set; }

        /// <summary>
        /// The viewer of the preview's pages.
        /// </summary>
        public DocumentViewer DocumentViewer { get; } = new DocumentViewer();

        public void GeneratePreview(Report report, bool showPrintDialog, bool showProgress)
        {
            Report = report;
        }
    }

    public enum OutputFormat
    {
        XPS
    }

    public enum HorizontalPaginationMode
    {
        Mosaic,
        Scale
    }

    public enum PagePrintOrder
    {
        Horizontal,
        Vertical
    }

    public enum RepeatType
    {
        None,
        PageBreak,
        LevelOrDataIslandChange
    }

    public enum PageOrientation
    {
        Portrait,
        Landscape
    }
}
