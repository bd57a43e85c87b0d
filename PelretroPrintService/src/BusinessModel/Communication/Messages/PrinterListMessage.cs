/*
 * Outgoing list of local printer names, sent as MAC|5| followed by the names joined with '|'.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    [Serializable]
    public class PrinterListMessage : Message
    {


        public PrinterListMessage(List<string> PrinterList)
        {
            this.MessageType = MessageTypes.PrinterList;

            this.PrinterList = PrinterList;
        }

        public List<string> PrinterList { get; private set; }

        /// <summary>
        /// A null or empty list still ends with the separator, giving MAC|5|.
        /// </summary>
        public override string ToString()
        {
            string output = base.ToString() + "|";

            if (PrinterList != null)
                output += String.Join("|", PrinterList);


            return output;
        }
    }


}
