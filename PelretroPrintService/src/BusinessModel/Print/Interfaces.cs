/*
 * Defines the printing contracts: a provider lists printer names and returns a printer by name,
 * and each printer takes document bytes in a given data type and reports its outcome through an
 * error callback with a message or a success callback.
 */
using Pelretro.PrintService.Presenter;
using System.Collections.Generic;

namespace Pelretro.PrintService.BusinessModel.Print
{
    /// <summary>
    /// Enum to select print data: Image or PDF
    /// </summary>
    public enum PrintDataType
    {
        IMAGE,
        PDF
    }
    
    /// <summary>
    /// Printer interface
    /// </summary>
    public interface IPrinter
    {
        System.Action<IPrinter, string> OnPrintError { get; set; }
        System.Action<IPrinter> OnPrintSuccessful { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Print takes its own log delegate, apart from the provider's Log property.
        /// </summary>
        void Print(byte[] document, PrintDataType printDataType,
                   int copies, int dpi,
                   MainPresenter.LogCallback Log);
    }

    public interface IPrinterProvider
    {
        IPrinter GetPrinter(string Name);
        List<string> GetAvailablePrinterNames(bool OnlyPhysicalPrinters);
        MainPresenter.LogCallback Log { get; set; }
    }
}
