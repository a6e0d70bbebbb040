using System;
using System.IO;
using System.Windows.Forms;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Diagnostics.Ui.WinForms;

namespace StatusTree
{
    /// <summary>
    /// Records what a small import did and shows it in a StatusTreeControl, with the selected
    /// entry in a StatusDataControl. An optional argument closes the window after that many
    /// seconds.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            var status = Status.New();
            status.SignalMessage("Import started");
            using (var files = status.EnterNestedRegion("Reading files", "wells.csv, rates.csv"))
            {
                files.SignalMessage("Read {0} wells", 12);
                files.SignalWarning("Well {0} has no coordinates", "W-07");
            }
            using (var check = status.EnterIsolatedRegion("Optional check"))
            {
                check.SignalException(new FileNotFoundException("Not found", "extra.csv"));
                check.SignalError("Check skipped");
            }

            var tree = new StatusTreeControl { Dock = DockStyle.Fill };
            var data = new StatusDataControl { Dock = DockStyle.Bottom, Height = 150 };
            tree.AfterSelect += (s, e) => data.LoadStatus(e.Node as StatusTreeNode);
            tree.LoadStatus(StatusReader.Realize(status).Children);
            tree.ExpandAll();

            var form = new Form { Text = "Status", Width = 600, Height = 450 };
            form.Controls.Add(tree);
            form.Controls.Add(data);
            form.Shown += (s, e) =>
            {
                Print(tree.Nodes, "");
                tree.SelectedNode = tree.Nodes[1];
            };
            if (args.Length > 0)
            {
                var timer = new Timer { Interval = int.Parse(args[0]) * 1000 };
                timer.Tick += (s, e) => form.Close();
                timer.Start();
            }
            Application.Run(form);
        }

        private static void Print(TreeNodeCollection nodes, string indent)
        {
            foreach (StatusTreeNode node in nodes)
            {
                Console.WriteLine("{0}{1}{2}{3}", indent, node.Text, node.IsIsolated ? " [isolated]" : "", node.HasErrors ? " (errors)" : node.HasWarnings ? " (warnings)" : "");
                Print(node.Nodes, indent + "  ");
            }
        }
    }
}
