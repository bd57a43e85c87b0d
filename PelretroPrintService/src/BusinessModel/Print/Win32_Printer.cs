/*
 * Names and numeric codes for the WMI Win32_Printer class used through System.Management:
 * Properties holds property names for queries and lookups, and the two enums give names to the
 * status numbers. Casting a reported number to an enum names it only if the value is listed;
 * unlisted numbers stay plain numbers.
 */
using System.Management;

namespace Pelretro.PrintService.BusinessModel.Print
{
    public static class Win32_Printer
    {
      

        public class Properties
        {
            public static string Name = "Name";
            public static string PrinterStatus = "PrinterStatus";
            public static string ExtendedPrinterStatus = "ExtendedPrinterStatus";

            public static string Default = "Default";

            public static string Network = "Network";
            public static string ServerName = "ServerName";

		  
		  }
		  
        public enum PrinterStatus
        {
            Other = 1,
            Unknown = 2,
            Idle = 3,
            Printing = 4,
            WarmingUp = 5,
            StoppedPrinting = 6,
            Offline = 7
        }

        /// <summary>
        /// Uses the same codes 1 to 7 as PrinterStatus and adds codes 8 to 18.
        /// </summary>
        public enum ExtendetPrinterStatus
        {
            Other = 1, // Other
            Unknown = 2, // Unknown
            Idle = 3, // Idle
            Printing = 4, // Printing
            WarmingUp = 5, // Warming Up
            StoppedPrinting = 6, // Stopped Printing.
            Offline = 7, // Offline
            Paused = 8, // Paused
            Error = 9, // Error
            Busy = 10, // Busy
            NotAvailable = 11, // Not Available
            Waiting = 12, // Waiting
            Processing = 13, // Processing
            Initialization = 14, // Initialization
            PowerSave = 15, // Power Save
            PendingDeletion = 16, // Pending Deletion
            IOActive = 17, // I/O Active
            ManualFeed = 18, // Manual Feed

        }




    }
}
