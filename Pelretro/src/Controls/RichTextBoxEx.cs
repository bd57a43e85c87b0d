/*
 * A RichTextBox that can ignore the mouse and print its content page by page. FormatRange renders
 * the characters from charFrom up to charTo into the margin bounds of a print page and returns the
 * index of the first character that did not fit. On Windows this is the rich edit control's own
 * EM_FORMATRANGE; where that message does not exist (Mono), the text is wrapped and drawn line by
 * line with the font and colour found at the start of each line.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Pelretro.Controls
{
    public class RichTextBoxEx : RichTextBox
    {
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_MOUSELAST = 0x020E;
        private const int EM_FORMATRANGE = 0x0439;

        /// <summary>
        /// When set, mouse messages do not reach the text box (no selection, no caret by click).
        /// </summary>
        public bool MouseInteractionDisabled { get; set; }

        protected override void WndProc(ref Message m)
        {
            if (MouseInteractionDisabled && m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST)
                return;
            base.WndProc(ref m);
        }

        private static bool useWin32 { get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Type.GetType("Mono.Runtime") == null; } }

        public int FormatRange(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
        {
            if (useWin32)
                return formatRangeWin32(measureOnly, e, charFrom, charTo);

            Rectangle bounds = e.MarginBounds;
            string text = this.Text;
            charTo = Math.Min(charTo, text.Length);
            int pos = charFrom;
            float y = bounds.Top;
            int selStart = SelectionStart, selLength = SelectionLength;
            try
            {
                while (pos < charTo)
                {
                    int lineEnd = text.IndexOf('\n', pos);
                    if (lineEnd < 0 || lineEnd > charTo) lineEnd = charTo;
                    Select(pos, 0);
                    Font font = SelectionFont ?? Font;
                    float height = font.GetHeight(e.Graphics);
                    if (y + height > bounds.Bottom && y > bounds.Top)
                        break;
                    string rest = text.Substring(pos, lineEnd - pos);
                    int fitted = rest.Length, lines;
                    if (rest.Length > 0)
                    {
                        e.Graphics.MeasureString(rest, font, new SizeF(bounds.Width, height), StringFormat.GenericTypographic, out fitted, out lines);
                        fitted = Math.Max(1, fitted);
                        if (!measureOnly)
                            using (Brush brush = new SolidBrush(SelectionColor.IsEmpty ? ForeColor : SelectionColor))
                                e.Graphics.DrawString(rest.Substring(0, fitted), font, brush, new RectangleF(bounds.Left, y, bounds.Width, height), StringFormat.GenericTypographic);
                    }
                    y += height;
                    pos += fitted;
                    if (pos == lineEnd && lineEnd < charTo)
                        pos++; // the line break itself
                }
            }
            finally
            {
                Select(selStart, selLength);
            }
            return pos;
        }

        public void FormatRangeDone()
        {
            if (useWin32)
                SendMessage(Handle, EM_FORMATRANGE, IntPtr.Zero, IntPtr.Zero);
        }

        #region Win32 EM_FORMATRANGE
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT { public int Left, Top, Right, Bottom; }

        [StructLayout(LayoutKind.Sequential)]
        private struct CHARRANGE { public int cpMin, cpMax; }

        [StructLayout(LayoutKind.Sequential)]
        private struct FORMATRANGE
        {
            public IntPtr hdc, hdcTarget;
            public RECT rc, rcPage;
            public CHARRANGE chrg;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        private static RECT toTwips(Rectangle r)
        {
            // PrintPageEventArgs bounds are in 1/100 inch, rich edit wants 1/1440 inch.
            return new RECT { Left = (int)(r.Left * 14.4), Top = (int)(r.Top * 14.4), Right = (int)(r.Right * 14.4), Bottom = (int)(r.Bottom * 14.4) };
        }

        private int formatRangeWin32(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
        {
            IntPtr hdc = e.Graphics.GetHdc();
            FORMATRANGE fr = new FORMATRANGE { hdc = hdc, hdcTarget = hdc, rc = toTwips(e.MarginBounds), rcPage = toTwips(e.PageBounds), chrg = new CHARRANGE { cpMin = charFrom, cpMax = charTo } };
            IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fr));
            try
            {
                Marshal.StructureToPtr(fr, lParam, false);
                return SendMessage(Handle, EM_FORMATRANGE, measureOnly ? IntPtr.Zero : new IntPtr(1), lParam).ToInt32();
            }
            finally
            {
                Marshal.FreeCoTaskMem(lParam);
                e.Graphics.ReleaseHdc(hdc);
            }
        }
        #endregion
    }
}
