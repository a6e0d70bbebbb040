/*
 * Splits printing into preparation before and after a print view exists, the print itself, and
 * cleanup, with a settable title.
 */
namespace Velroren.Production.Ofm.Common.Interfaces
{
    public interface IPrintable
    {
        void Print();
        void PrepareForPrinting();
        void PrepareForPrintingAfterPrintViewCreated();

        string PrintTitle { get; set; }

        void CleanupAfterPrinting();
    }
}
