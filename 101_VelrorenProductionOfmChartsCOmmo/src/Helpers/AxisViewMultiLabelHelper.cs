using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;

using Velroren.Production.Ofm.Charts.Common.Interfaces;

namespace Velroren.Production.Ofm.Charts.Common.Helpers
{
    /// <summary>
    /// Helper which encapsulates all the logic required to 
    /// calculate the position of the multiple titles that can be displayed on an axis, giving the
    /// client (Vertical or Horizontal) Axis controls the ability to paint the rendered titles
    /// in the appropriate places on an Axis.
    /// </summary>
    public class AxisViewMultiLabelHelper
    {
        /// <summary>
        /// One axis title with its measured size and layout result; TruncationPoint -1 means
        /// untruncated, and SpacePoints counts trailing pad spaces.
        /// </summary>
        internal class Label
        {
            public string Title;
            public Rect DisplayRect;
            public Rect TextRect;
            public int TruncationPoint;
            public int SpacePoints;
            public object Tag;

            /// <summary>
            /// A negative truncateAt returns the full title plus padding; any other value keeps
            /// that many characters, trims them and appends "...", so 0 yields just "...".
            /// </summary>
            public string GetTruncatedTitle(int truncateAt)
            {
                if (truncateAt < 0)
                {
                    if (SpacePoints > 0)
                    {
                        return Title + new string(' ', SpacePoints);
                    }

                    return Title;
                }

                return Title.Substring(0, truncateAt).Trim() + "...";
            }

            public string GetTruncatedTitle()
            {
                return GetTruncatedTitle(TruncationPoint);
            }

            internal void ResetDisplayParameters()
            {
                DisplayRect = TextRect = Rect.Empty;
                TruncationPoint = -1;
                SpacePoints = 0;
            }

            public Label()
            {
                this.ResetDisplayParameters();
            }
        }

        // list of actual titles 
        internal List<Label> Labels { get; set; }

        // location and width available for multilines
        private double _availableWidth;

        // Setters for font data to enable measure string calculations
        public Typeface Typeface { get; set; }
        /// <summary>
        /// Must be set together with Typeface before Refresh, since every measurement uses both.
        /// </summary>
        public double FontSize { get; set; }

        public string DisplayString { get; protected set; }

        /// <summary>
        /// Construct the default multiline helper initializing the title rows to nothing.
        /// </summary>
        public AxisViewMultiLabelHelper()
        {
            this.DisplayString = string.Empty;
        }

        /// <summary>
        /// Pass in the new variable titles which need to be displayed on the axis
        /// </summary>
        public void UpdateTitles(IList<Tuple<string,object>> titles)
        {
            // Titles are trimmed so padding spaces added later are the only trailing whitespace; a
            // null Item1 would throw here.
            this.Labels = titles.Select(t => new Label { Title = t.Item1.Trim(), Tag = t.Item2 }).ToList();

            this.Refresh();
        }

        /// <summary>
        /// Pass in the available width for the multilines to be displayed on
        /// </summary>
        public void UpdateAvailableWidth(double availableWidth)
        {
            _availableWidth = availableWidth;

            this.Refresh();
        }

        /// <summary>
        /// Force a recalculation of the multiline layout to be performed. Useful if the Typeface and
        /// font sizes have been changed, as these have a big influence on how the titles are laid out.
        /// </summary>
        public void Refresh()
        {
            // Lays each title into an equal-width slot, pads short titles so columns line up and
            // truncates long ones, then joins them into DisplayString rows.
            var availableWidth = _availableWidth;

            // no point an any calculations being done if we do not have the required information
            if (_availableWidth <= 0)
            {
                // Zero or negative width leaves the previous DisplayString in place rather than
                // clearing it.
                return;
            }

            // Without a typeface or titles set through UpdateTitles there is nothing to lay out.
            if (null == this.Typeface || null == this.Labels || this.Labels.Count == 0)
            {
                this.DisplayString = string.Empty;
                return;
            }

            // calcuate for each text row, how wide it will be in it's entirety
            foreach (var label in this.Labels)
            {
                // Clears padding and truncation from the previous pass, otherwise SpacePoints
                // would keep growing on each refresh.
                label.ResetDisplayParameters();

                var size = this.MeasureString(label.Title);
                label.TextRect = new Rect(0, 0, size.Width, size.Height);
            }

            // FitRowsAndCalculateNumColumns yields 1 whenever there are two or more labels, so
            // each label gets its own row in practice.
            int columns = this.FitRowsAndCalculateNumColumns();

            var labelMatrix = new List<List<Label>>();

            for (int j = 0; j < this.Labels.Count; j++)
            {
                var labelData = this.Labels[j];
                // i is the row index and the variable named row is actually the column within that
                // row; e.g. with 2 columns, label 3 goes to row 1, column 1.
                int i = j / columns;
                int row = j % columns;

                var space = availableWidth / columns;
                var newLeft = space * row;

                if (j == this.Labels.Count - 1)
                {
                    // The last label takes whatever width remains so rounding never leaves a gap
                    // at the end.
                    space = availableWidth - newLeft;
                }

                if (labelMatrix.Count == i)
                {
                    labelMatrix.Add(new List<Label>());
                }
                labelMatrix[i].Add(labelData);

                labelData.DisplayRect = new Rect(newLeft, 0, space, 0);

                if (labelData.TextRect.Width < space)
                {
                    // pad it if its not the last entry
                    if (row != columns - 1)
                    {
                        // pad it to the desired length
                        Size size;

                        // Adds spaces until title plus a comma reaches the slot width; the comma
                        // stands in for the separator so padded text ends where the next column
                        // starts.
                        do
                        {
                            labelData.SpacePoints++;
                            size = this.MeasureString(labelData.GetTruncatedTitle() + ",");
                        }
                        while (size.Width < space);
                    }
                }
                else
                {
                    Size size;

                    // where to truncate without leaving a partial now    
                    for (int i1 = labelData.Title.Length - 1; i1 >= 0; i1--)
                    {
                        size = this.MeasureString(labelData.GetTruncatedTitle(i1));
                        if (size.Width < space)
                        {
                            labelData.TruncationPoint = i1;
                            break;
                        }
                    }

                    if (labelData.TruncationPoint == -1)
                    {
                        // When nothing fits, only "..." is shown.
                        labelData.TruncationPoint = 0;
                    }
                }
            }

            foreach (var labelData in this.Labels)
            {
                var size = this.MeasureString(labelData.GetTruncatedTitle());
                // DisplayRect keeps its slot position but takes the width of the text actually
                // displayed.
                labelData.DisplayRect.Width = size.Width;
            }

            this.DisplayString = string.Empty;
            foreach (var labelRow in labelMatrix)
            {
                if (!string.IsNullOrEmpty(this.DisplayString))
                {
                    this.DisplayString += Environment.NewLine;
                }

                // Labels in one row are joined by a single space and rows by newlines.
                this.DisplayString += string.Join(" ", labelRow.Select(r => r.GetTruncatedTitle()));
            }
        }

        /// <summary>
        /// Maps a vertical position to a label's Tag assuming one label per line, each as tall as
        /// the first title measures; positions outside the rows return null.
        /// </summary>
        public object YTagAtPoint(Point pt)
        {
            var label = this.Labels?.FirstOrDefault();

            if (null == label)
            {
                return null;
            }

            var size = this.MeasureString(label.Title);

            var index = (int) (pt.Y/size.Height);

            if (index < 0 || index >= this.Labels.Count)
            {
                return null;
            }

            return this.Labels[index]?.Tag;
        }

        /// <summary>
        /// Count of labels seen before the second one starts a new group; with a single label the
        /// result is 1, and it never returns 0 for a non-empty list.
        /// </summary>
        private int FitRowsAndCalculateNumColumns()
        {
            var startingRow = new List<Label>();
            int columns = int.MaxValue;
            foreach (var labelData in this.Labels)
            {

                //first entry in the sentence is the minimum width
                // need to know how many columns we need as well
                if (startingRow.Count > 0)
                {
                    columns = Math.Min(columns, startingRow.Count);
                    startingRow = new List<Label>();
                }

                startingRow.Add(labelData);
            }

            if (columns == int.MaxValue)
            {
                columns = startingRow.Count;
            }

            return columns;
        }

        /// <summary>
        /// Performs measure of the specified candidate using the Typeface and font size of this helper.
        /// </summary>
        public Size MeasureString(string candidate)
        {
            // Measured with the current UI culture and left-to-right flow, matching how the axis
            // text is drawn.
            var formattedText = new FormattedText(
                candidate,
                CultureInfo.CurrentUICulture,
                FlowDirection.LeftToRight,
                this.Typeface,
                this.FontSize,
                Brushes.Black);

            return new System.Windows.Size(formattedText.Width, formattedText.Height);
        }
    }
}
