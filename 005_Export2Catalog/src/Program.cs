using System;
using System.Windows.Forms;

namespace Export2Catalog
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmMain());
        }
    }
}
