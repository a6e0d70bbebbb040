using System;
using System.Windows.Forms;

namespace MapDictionaries
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FmDictionary());
        }
    }
}
