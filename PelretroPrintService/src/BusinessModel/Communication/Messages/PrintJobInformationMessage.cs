/*
 * Parses the server's print job message, which carries the job id, printer name, copies, DPI,
 * height, width and the page data as comma-separated decimal byte values. Create works on the raw
 * bytes: it locates every '|' and reads each field from the bytes between two of them, then
 * decodes the data field into a byte array.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Pelretro.PrintService.BusinessModel.Communication.Messages
{
    public class PrintJobInformationMessage : Message
    {

        /// <summary>
        /// Field numbers counted from 0 on the wire: MAC, type, job id, printer, copies, DPI,
        /// height, width, data. Field n lies between separator n-1 and separator n.
        /// </summary>
        private const int JOB_ID_INDEX = 2;
        private const int PRINTER_NAME_INDEX = 3;
        private const int COPIES_AMOUNT_INDEX = 4;

        private const int DPI_INDEX = 5;

        private const int HEIGHT_INDEX = 6;
        private const int WIDTH_INDEX = 7;

        private const int DATA_INDEX = 8;

        public string JobID { get; private set; }
        public string Printer { get; private set; }

        public byte[] Data { get; private set; }

        public int Copies { get; private set; }


        public int Dpi { get; private set; }

        public int Width { get; private set; }
        public int Height { get; private set; }

        public PrintJobInformationMessage()
        {
            MessageType = MessageTypes.PrintJobInformation;
        }


        /// <summary>
        /// Accepts 8 to 11 separators; fewer cannot hold all fields and throw
        /// ProtocolViolationException. Numeric fields that do not parse become 0, and copies below
        /// 1 throw ArgumentException. The data is read from the second byte after the eighth
        /// separator, skipping one byte after it.
        /// </summary>
        public static PrintJobInformationMessage Create(byte[] Data)
        {

            PrintJobInformationMessage message = new PrintJobInformationMessage();

            List<int> seperatorIndex = new List<int>();
            for (var i = 0; i < Data.Length; i++)
            {
                // Each byte is compared as a character; a '|' inside the job id or printer name
                // would shift every later field.
                if (Convert.ToChar(Data[i]).Equals('|'))
                    seperatorIndex.Add(i);
            }

            if (seperatorIndex.Count > (DATA_INDEX + 3) || seperatorIndex.Count < DATA_INDEX) // Data=Last| == two seperatos
            {
                throw new ProtocolViolationException("PrintJobInformationMessage was not in correct format.");
            }

            message.Printer = readStringFromMessageData(Data, seperatorIndex[PRINTER_NAME_INDEX - 1] + 1, seperatorIndex[PRINTER_NAME_INDEX]);
            message.JobID = readStringFromMessageData(Data, seperatorIndex[JOB_ID_INDEX - 1] + 1, seperatorIndex[JOB_ID_INDEX]);
            message.Copies = readNumberFromMessageData(Data, seperatorIndex[COPIES_AMOUNT_INDEX - 1] + 1, seperatorIndex[COPIES_AMOUNT_INDEX]);
            message.Dpi = readNumberFromMessageData(Data, seperatorIndex[DPI_INDEX - 1] + 1, seperatorIndex[DPI_INDEX]);
            message.Height = readNumberFromMessageData(Data, seperatorIndex[HEIGHT_INDEX - 1] + 1, seperatorIndex[HEIGHT_INDEX]);
            message.Width = readNumberFromMessageData(Data, seperatorIndex[WIDTH_INDEX - 1] + 1, seperatorIndex[WIDTH_INDEX]);


            message.Data = readByteDataFromMessageData(Data, seperatorIndex[DATA_INDEX - 1] + 2);

            if (message.Copies < 1)
                throw new ArgumentException("The copies parameter for a PrintRequest should be greater than zero");


            return message;
        }


        /// <summary>
        /// Decodes data from start up to but not including end as ASCII; start equal to end gives
        /// an empty string.
        /// </summary>
        private static string readStringFromMessageData(byte[] data, int start, int end)
        {
            byte[] stringBytes = new byte[(end - start)];
            Array.Copy(data, start, stringBytes, 0, (end - start));

            return Encoding.ASCII.GetString(stringBytes);
        }


        /// <summary>
        /// Uses TryParse, so an empty or non-numeric field gives 0 instead of throwing.
        /// </summary>
        private static int readNumberFromMessageData(byte[] data, int start, int end)
        {
            var s = readStringFromMessageData(data, start, end);
            int result = 0;
            int.TryParse(s, out result);

            return result;
        }


        /// <summary>
        /// This method will convert a byte-array to c#-byte value
        /// </summary>
        private static byte[] readByteDataFromMessageData(byte[] data, int start)
        {
            // Reads from start up to, but not including, the last byte. Digits and signs gather in
            // charTemp, spaces are skipped, and each comma closes one value; negative values are
            // shifted by 256 so signed bytes map to 0..255. Example: "12,-1, 200" followed by one
            // final byte gives 12, 255 and 200. An empty entry, as between two commas, makes
            // Int32.Parse throw FormatException.
            List<byte> rawData = new List<byte>();

            List<byte> charTemp = new List<byte>();
            for (var i = start; i < data.Length - 1; i++)
            {
                var letter = Convert.ToChar(data[i]);

                if (letter.Equals(','))
                {
                    int value = Int32.Parse(Encoding.ASCII.GetString(charTemp.ToArray()));


                    if (value < 0) // signed byte to unsigned byte
                        value = (256 + value);

                    rawData.Add((byte)value);
                    charTemp.Clear();
                }
                else if (!letter.Equals(' '))
                {
                    charTemp.Add(data[i]);

                }
            }

            // the last value ends at the closing bracket
            if (charTemp.Count > 0)
            {
                // The last value has no comma after it, so it is converted here with the same sign
                // rule.
                int value = Int32.Parse(Encoding.ASCII.GetString(charTemp.ToArray()));
                rawData.Add((byte)(value < 0 ? 256 + value : value));
            }

            return rawData.ToArray();

        }
    }
}
