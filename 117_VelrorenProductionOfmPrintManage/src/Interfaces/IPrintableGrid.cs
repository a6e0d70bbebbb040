// Written for this build: the first commit's printers use these interfaces of
// the print manager but no part holds them. Only the members that their callers use.
using System;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Common.Interfaces;

namespace Velroren.Production.Ofm.PrintManager.Interfaces
{
    /// <summary>
    /// A view that prints as a grid report: its grid, with page header and footer templates.
    /// </summary>
    public interface IPrintableGrid : IPrintable
    {
        Visual DataGrid { get; }

        DataTemplate PageHeaderTemplate { get; }

        DataTemplate PageFooterTemplate { get; }
    }

    /// <summary>
    /// A view that tells when its content has loaded and it is ready to print.
    /// </summary>
    public interface IPrintEventSource
    {
        bool FiresOnReadyToPrintEvent { get; }

        bool IsReadyToPrint { get; }

        event EventHandler OnReadyToPrint;
    }
}
