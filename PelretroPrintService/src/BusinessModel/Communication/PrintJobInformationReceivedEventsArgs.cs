/*
 * Event data for one received print job item: job ID, printer name, data bytes, copy count and
 * DPI, all set once in the constructor.
 */
using System;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public class PrintJobInformationReceivedEventsArgs : EventArgs
    {
        public string JobID { get; private set; }
        public string PrinterName { get; private set; }
        /// <summary>
        /// Holds the array reference passed to the constructor; the bytes are not copied.
        /// </summary>
        public byte[] Data { get; private set; }
        public int Copies { get; private set; }
        public int Dpi { get; private set; }

        public PrintJobInformationReceivedEventsArgs(string JobID, string PrinterName, byte[] Data, int Copies, int Dpi)
        {
            this.JobID = JobID;
            this.Data = Data;
            this.PrinterName = PrinterName;
            this.Copies = Copies;
            this.Dpi = Dpi;
        }
    }
}
