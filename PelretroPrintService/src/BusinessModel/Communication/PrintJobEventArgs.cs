/*
 * Carries the job ID for print job start and end events in Current.
 */
using System;

namespace Pelretro.PrintService.BusinessModel.Communication
{
    public class PrintJobEventArgs : EventArgs
    {
        public string Current
        {
            get;
            private set;
        }

        public PrintJobEventArgs(string current)
        {
            Current = current;
        }
    }
}
