// Stand-in for Infragistics WPF's data presenter Word writer (InfragisticsWPF.DataPresenter.WordWriter)
// and the document writer of its Word library (InfragisticsWPF.Documents.Word), which can't be had
// here: it writes what the ExportStarted handlers add, then a table of the grid's field labels and
// its records, whose records and cell texts the handlers may skip or change, to a .docx file with
// NPOI.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using Infragistics.Documents.Word;
using ParagraphAlignment = Infragistics.Documents.Word.ParagraphAlignment;
using NPOI.XWPF.UserModel;

namespace Infragistics.Documents.Word
{
    public enum ParagraphAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>Writes paragraphs of text runs to the document being made.</summary>
    public class WordDocumentWriter
    {
        private readonly XWPFDocument document;
        private XWPFParagraph paragraph;

        internal WordDocumentWriter(XWPFDocument document)
        {
            this.document = document;
        }

        public void StartParagraph()
        {
            paragraph = document.CreateParagraph();
        }

        public void AddTextRun(string text)
        {
            (paragraph ?? (paragraph = document.CreateParagraph())).CreateRun().SetText(text);
        }

        public void EndParagraph()
        {
            paragraph = null;
        }
    }
}

namespace Infragistics.Windows.DataPresenter.WordWriter
{
    public class DataPresenterWordWriter
    {
        public event EventHandler<ExportStartedEventArgs> ExportStarted;

        public event EventHandler<InitializeRecordEventArgs> InitializeRecord;

        public event EventHandler<CellExportingEventArgs> CellExporting;

        public void Export(DataPresenterBase dataPresenter, string fileName)
        {
            var document = new XWPFDocument();
            ExportStarted?.Invoke(this, new ExportStartedEventArgs(dataPresenter, new WordDocumentWriter(document)));

            var fields = dataPresenter.FieldLayouts.SelectMany(l => l.Fields).Where(f => f.Visibility == Visibility.Visible).ToList();
            var table = document.CreateTable(1, Math.Max(1, fields.Count));
            for (var i = 0; i < fields.Count; i++)
            {
                table.GetRow(0).GetCell(i).SetText(Convert.ToString(fields[i].Label ?? fields[i].Name));
            }

            var index = 0;
            foreach (var record in dataPresenter.Records)
            {
                record.Index = index++;
                var recordArgs = new InitializeRecordEventArgs(record);
                InitializeRecord?.Invoke(this, recordArgs);
                if (recordArgs.SkipRecord)
                {
                    continue;
                }

                var row = table.CreateRow();
                for (var i = 0; i < fields.Count; i++)
                {
                    var cell = new Cell(fields[i], (record as DataRecord)?.GetCellValue(fields[i])) { Record = record as DataRecord };
                    var cellArgs = new CellExportingEventArgs(cell);
                    CellExporting?.Invoke(this, cellArgs);
                    var target = row.GetCell(i) ?? row.CreateCell();
                    target.SetText(Convert.ToString(cellArgs.Value));
                    target.Paragraphs[0].Alignment = cellArgs.CellSettings.HorizontalAlignment == ParagraphAlignment.Right ? NPOI.XWPF.UserModel.ParagraphAlignment.RIGHT
                        : cellArgs.CellSettings.HorizontalAlignment == ParagraphAlignment.Center ? NPOI.XWPF.UserModel.ParagraphAlignment.CENTER : NPOI.XWPF.UserModel.ParagraphAlignment.LEFT;
                }
            }

            using (var stream = File.Create(fileName))
            {
                document.Write(stream);
            }
        }
    }

    public class ExportStartedEventArgs : EventArgs
    {
        public ExportStartedEventArgs(object source, WordDocumentWriter writer)
        {
            Source = source;
            Writer = writer;
        }

        /// <summary>The grid being written.</summary>
        public object Source { get; }

        public WordDocumentWriter Writer { get; }
    }

    public class InitializeRecordEventArgs : EventArgs
    {
        public InitializeRecordEventArgs(Record record)
        {
            Record = record;
        }

        public Record Record { get; }

        public bool SkipRecord { get; set; }
    }

    /// <summary>The settings a cell is written with.</summary>
    public class CellSettings
    {
        public ParagraphAlignment HorizontalAlignment { get; set; }
    }

    public class CellExportingEventArgs : EventArgs
    {
        public CellExportingEventArgs(Cell cell)
        {
            Cell = cell;
            Value = cell.Value;
        }

        public Cell Cell { get; }

        /// <summary>What is written for the cell (its value unless a handler sets it).</summary>
        public object Value { get; set; }

        public CellSettings CellSettings { get; } = new CellSettings();
    }
}
