// Stand-in for Telerik Reporting (Telerik.Reporting), which can't be had here: report definitions
// built in code. Items, sections, groups and data sources keep what is set on them; a report's
// ItemDataBinding event is raised by ProcessReport with the processing report, whose data source
// the handler may set. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public class ReportItemCollection : List<ReportItemBase>
    {
    }

    public abstract class ReportItemBase
    {
        public string Name { get; set; }

        public Style Style { get; } = new Style();

        public string StyleName { get; set; }

        public ReportItemCollection Items { get; } = new ReportItemCollection();

        public bool Visible { get; set; } = true;
    }

    [Flags]
    public enum AnchoringStyles
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
    }

    public abstract class ReportItem : ReportItemBase
    {
        public AnchoringStyles Anchoring { get; set; }

        public bool KeepTogether { get; set; } = true;

        public PointU Location { get; set; }

        public SizeU Size { get; set; }

        public Unit Width
        {
            get => Size.Width;
            set => Size = new SizeU(value, Size.Height);
        }

        public Unit Height
        {
            get => Size.Height;
            set => Size = new SizeU(Size.Width, value);
        }
    }

    public abstract class TextItemBase : ReportItem
    {
        /// <summary>The text, or an expression such as "=Fields.Name".</summary>
        public string Value { get; set; }

        public bool CanGrow { get; set; }

        public bool CanShrink { get; set; }

        public bool TextWrap { get; set; } = true;
    }

    public class TextBox : TextItemBase
    {
    }

    public class HtmlTextBox : TextItemBase
    {
    }

    public abstract class SectionBase : ReportItemBase
    {
        public Unit Height { get; set; }

        public bool PrintOnEveryPage { get; set; }
    }

    public class ReportHeaderSection : SectionBase
    {
    }

    public class ReportFooterSection : SectionBase
    {
    }

    public class GroupHeaderSection : SectionBase
    {
    }

    public class GroupFooterSection : SectionBase
    {
    }

    public class DetailSection : SectionBase
    {
    }

    public class Group
    {
        public string Name { get; set; }

        public GroupHeaderSection GroupHeader { get; set; }

        public GroupFooterSection GroupFooter { get; set; }
    }

    public class GroupCollection : List<Group>
    {
    }

    public class ObjectDataSource
    {
        public string Name { get; set; }

        public object DataSource { get; set; }

        public string DataMember { get; set; }
    }

    public class PageSettings
    {
        public MarginsU Margins { get; set; }

        public PaperKind PaperKind { get; set; }

        public bool Landscape { get; set; }
    }

    public class Report : ReportItemBase, IReportDocument, ISupportInitialize
    {
        public object DataSource { get; set; }

        public GroupCollection Groups { get; } = new GroupCollection();

        public PageSettings PageSettings { get; } = new PageSettings();

        public StyleSheet StyleSheet { get; } = new StyleSheet();

        public Unit Width { get; set; }

        public event EventHandler ItemDataBinding;

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>What the report engine does before it binds the report's data: raises
        /// ItemDataBinding with the processing report, which starts with the definition's data
        /// source.</summary>
        public Processing.Report ProcessReport()
        {
            var processing = new Processing.Report(this) { DataSource = DataSource };
            ItemDataBinding?.Invoke(processing, EventArgs.Empty);
            return processing;
        }
    }
}

namespace Telerik.Reporting.Processing
{
    /// <summary>The processing instance of a report definition.</summary>
    public class Report
    {
        public Report(Telerik.Reporting.Report definition)
        {
            ItemDefinition = definition;
        }

        public Telerik.Reporting.Report ItemDefinition { get; }

        public object DataSource { get; set; }
    }
}
