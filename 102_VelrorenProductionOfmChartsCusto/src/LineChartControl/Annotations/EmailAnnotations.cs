// Written for this build: the first commit's annotation manager (AnnotationManagerView) e-mails the
// selected annotations through this class but no part holds it. The plainest working form: a new
// message in the user's mail program (a mailto: link), the annotations as a table in its body.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.CustomSeries.LineChartControl.Annotations
{
    internal static class EmailAnnotations
    {
        /// <summary>
        /// Opens a message to the annotations' recipients: one line of column labels, then one
        /// line an annotation with the values of the columns' properties, tab-separated.
        /// </summary>
        /// <param name="annotations">The annotations to send.</param>
        /// <param name="columns">The columns in their order: label and property name.</param>
        internal static void SendEmail(IList<AnnotationViewModel> annotations, IList<KeyValuePair<string, string>> columns)
        {
            var rows = annotations.Where(a => a != null).ToList();
            if (rows.Count == 0)
            {
                throw new InvalidOperationException("No annotation is selected.");
            }

            var lines = new List<string> { string.Join("\t", columns.Select(c => c.Key)) };
            lines.AddRange(rows.Select(a => string.Join("\t", columns.Select(c => Convert.ToString(typeof(AnnotationViewModel).GetProperty(c.Value)?.GetValue(a))))));
            var recipients = string.Join(";", rows.Select(a => a.Recipient).Where(r => !string.IsNullOrWhiteSpace(r)).Distinct());
            Process.Start("mailto:" + Uri.EscapeDataString(recipients) + "?subject=" + Uri.EscapeDataString("Annotations") +
                "&body=" + Uri.EscapeDataString(string.Join("\r\n", lines)));
        }
    }
}
