using System;
using System.Collections.Generic;
using System.Linq;
using Pelretro.PrintService.BusinessModel.Configuration;
using Pelretro.PrintService.Presenter;
using static Pelretro.Messaging.MessagingTypes;

namespace Pelretro.PrintService.BusinessModel.Print
{
    /// <summary>
    /// The configured printers that this machine has, and the print jobs received from the server:
    /// a job's data is queued by its job id and printed when the job ends.
    /// </summary>
    public class PrinterManager
    {
        private class PrintJob
        {
            public string PrinterName;
            public byte[] Data;
            public int Copies;
            public int Dpi;
        }

        private readonly IPrinterProvider printerProvider;
        private readonly IConfigProvider configProvider;
        private readonly MainPresenter.LogCallback log;
        private readonly Dictionary<string, List<PrintJob>> queue = new Dictionary<string, List<PrintJob>>();
        private readonly object queueLock = new object();
        private readonly object printLock = new object();

        public List<IPrinter> Printers { get; private set; } = new List<IPrinter>();

        public Action<string, string> OnPrintError { get; set; }

        public Action<string> OnPrintSuccessful { get; set; }

        public PrinterManager(List<string> ConfiguredPrinters, IConfigProvider ConfigProvider, MainPresenter.LogCallback Log)
        {
            this.configProvider = ConfigProvider;
            this.log = Log;
            this.printerProvider = new SystemPrinterProvider(Log);
            SetConfiguredPrinters(ConfiguredPrinters);
        }

        public List<string> GetAvailablePrinterNames(bool onlyPhysical)
        {
            return printerProvider.GetAvailablePrinterNames(onlyPhysical);
        }

        /// <summary>
        /// Printers becomes the configured printers that are installed here.
        /// </summary>
        public void SetConfiguredPrinters(List<string> ConfiguredPrinters)
        {
            var installed = printerProvider.GetAvailablePrinterNames(false);
            var printers = new List<IPrinter>();
            foreach (string name in ConfiguredPrinters ?? new List<string>())
            {
                if (!installed.Contains(name, StringComparer.OrdinalIgnoreCase))
                {
                    log?.Invoke(ProtocolLevels.Warning, string.Format("PrinterManager: configured printer {0} is not installed", name));
                    continue;
                }
                IPrinter printer = printerProvider.GetPrinter(name);
                printer.OnPrintError = (failed, message) => OnPrintError?.Invoke(failed.Name, message);
                printer.OnPrintSuccessful = printed => OnPrintSuccessful?.Invoke(printed.Name);
                printers.Add(printer);
            }
            Printers = printers;
        }

        public void AddJobToQueue(string JobId, string PrinterName, byte[] Data, int Copies, int Dpi)
        {
            lock (queueLock)
            {
                if (!queue.ContainsKey(JobId))
                {
                    queue[JobId] = new List<PrintJob>();
                }
                queue[JobId].Add(new PrintJob { PrinterName = PrinterName, Data = Data, Copies = Copies, Dpi = Dpi });
            }
            log?.Invoke(ProtocolLevels.Debug, string.Format("PrinterManager: job {0} for {1} queued ({2} bytes)", JobId, PrinterName, Data == null ? 0 : Data.Length));
        }

        /// <summary>
        /// Prints the queued data of a job, one job after the other.
        /// </summary>
        public void StartProcessQueue(string JobId)
        {
            List<PrintJob> jobs;
            lock (queueLock)
            {
                if (!queue.TryGetValue(JobId, out jobs))
                {
                    log?.Invoke(ProtocolLevels.Warning, string.Format("PrinterManager: job {0} has no print data", JobId));
                    return;
                }
                queue.Remove(JobId);
            }
            lock (printLock)
            {
                foreach (var job in jobs)
                {
                    IPrinter printer = Printers.Find(configured => string.Equals(configured.Name, job.PrinterName, StringComparison.OrdinalIgnoreCase));
                    if (printer == null)
                    {
                        log?.Invoke(ProtocolLevels.Error, string.Format("PrinterManager: job {0}: {1} ({2})", JobId, TCORE.errPrintErrorPrinterNotConfigured, job.PrinterName));
                        OnPrintError?.Invoke(job.PrinterName, TCORE.errPrintErrorPrinterNotConfigured);
                        continue;
                    }
                    printer.Print(job.Data, configProvider.AppPrintDataType, job.Copies, job.Dpi, log);
                }
            }
        }
    }
}
