using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using Pelretro.PrintService.Presenter;
using static Pelretro.Messaging.MessagingTypes;

namespace Pelretro.PrintService.BusinessModel.Print
{
    /// <summary>
    /// The printers installed on this machine (System.Drawing.Printing; under Mono the CUPS queues).
    /// Physical printers are told by WMI's Win32_Printer; where WMI is not there (Mono) every
    /// printer is listed.
    /// </summary>
    public class SystemPrinterProvider : IPrinterProvider
    {
        public MainPresenter.LogCallback Log { get; set; }

        public SystemPrinterProvider(MainPresenter.LogCallback Log)
        {
            this.Log = Log;
        }

        public IPrinter GetPrinter(string Name)
        {
            return new SystemPrinter(Name);
        }

        public List<string> GetAvailablePrinterNames(bool OnlyPhysicalPrinters)
        {
            var names = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
            if (!OnlyPhysicalPrinters)
            {
                return names;
            }
            try
            {
                var physical = new List<string>();
                using (var searcher = new ManagementObjectSearcher(string.Format("SELECT {0}, {1} FROM Win32_Printer", Win32_Printer.Properties.Name, Win32_Printer.Properties.PrinterStatus)))
                {
                    foreach (ManagementBaseObject printer in searcher.Get())
                    {
                        // virtual printers (PDF or XPS writers, fax) report no printer status of their own
                        var status = (Win32_Printer.PrinterStatus)Convert.ToInt32(printer[Win32_Printer.Properties.PrinterStatus]);
                        if (status != Win32_Printer.PrinterStatus.Other && status != Win32_Printer.PrinterStatus.Unknown)
                        {
                            physical.Add((string)printer[Win32_Printer.Properties.Name]);
                        }
                    }
                }
                return names.Where(name => physical.Contains(name, StringComparer.OrdinalIgnoreCase)).ToList();
            }
            catch (Exception ex) when (ex is NotImplementedException || ex is ManagementException || ex is PlatformNotSupportedException)
            {
                Log?.Invoke(ProtocolLevels.Warning, "PrinterProvider: physical printers cannot be told here (" + ex.GetType().Name + "), all printers are listed");
                return names;
            }
        }
    }
}
