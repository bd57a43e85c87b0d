using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Pelretro.PrintService.BusinessModel
{
    /// <summary>
    /// Simple MAPI: hands a mail with recipients and attachments to the user's mail client
    /// (MAPISendMail of MAPI32.DLL), which shows it before sending.
    /// </summary>
    public class MAPI
    {
        private const int MAPI_LOGON_UI = 0x00000001;
        private const int MAPI_DIALOG = 0x00000008;
        private const int MAPI_TO = 1;

        private readonly List<MapiRecipDesc> recipients = new List<MapiRecipDesc>();
        private readonly List<string> attachments = new List<string>();

        public void AddRecipientTo(string email)
        {
            recipients.Add(new MapiRecipDesc { recipClass = MAPI_TO, name = email, address = "SMTP:" + email });
        }

        public void AddAttachment(string strAttachmentFileName)
        {
            attachments.Add(strAttachmentFileName);
        }

        /// <summary>
        /// Shows the mail in the mail client; returns MAPISendMail's result (0 = success).
        /// </summary>
        public int SendMailPopup(string strSubject, string strBody)
        {
            return sendMail(strSubject, strBody, MAPI_LOGON_UI | MAPI_DIALOG);
        }

        private int sendMail(string subject, string body, int how)
        {
            var message = new MapiMessage { subject = subject, noteText = body };
            var allocated = new List<IntPtr>();
            var marshalled = new List<KeyValuePair<IntPtr, Type>>();
            try
            {
                message.recips = toArray(recipients, out message.recipCount, allocated, marshalled);
                var files = new List<MapiFileDesc>();
                foreach (string attachment in attachments)
                {
                    files.Add(new MapiFileDesc { position = -1, path = attachment, name = System.IO.Path.GetFileName(attachment) });
                }
                message.files = toArray(files, out message.fileCount, allocated, marshalled);
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, how, 0);
            }
            finally
            {
                foreach (var element in marshalled)
                {
                    Marshal.DestroyStructure(element.Key, element.Value);
                }
                foreach (IntPtr block in allocated)
                {
                    Marshal.FreeHGlobal(block);
                }
            }
        }

        private static IntPtr toArray<T>(List<T> items, out int count, List<IntPtr> allocated, List<KeyValuePair<IntPtr, Type>> marshalled)
        {
            count = items.Count;
            if (count == 0)
            {
                return IntPtr.Zero;
            }
            int size = Marshal.SizeOf(typeof(T));
            IntPtr block = Marshal.AllocHGlobal(size * count);
            allocated.Add(block);
            for (int i = 0; i < count; i++)
            {
                var element = new IntPtr(block.ToInt64() + i * size);
                Marshal.StructureToPtr(items[i], element, false);
                marshalled.Add(new KeyValuePair<IntPtr, Type>(element, typeof(T)));
            }
            return block;
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class MapiMessage
        {
            public int reserved;
            public string subject;
            public string noteText;
            public string messageType;
            public string dateReceived;
            public string conversationID;
            public int flags;
            public IntPtr originator;
            public int recipCount;
            public IntPtr recips;
            public int fileCount;
            public IntPtr files;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class MapiRecipDesc
        {
            public int reserved;
            public int recipClass;
            public string name;
            public string address;
            public int eIDSize;
            public IntPtr entryID;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class MapiFileDesc
        {
            public int reserved;
            public int flags;
            public int position;
            public string path;
            public string name;
            public IntPtr type;
        }
    }
}
