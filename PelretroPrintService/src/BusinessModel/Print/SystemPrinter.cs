using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using Docnet.Core;
using Docnet.Core.Models;
using Pelretro.PrintService.Presenter;
using static Pelretro.Messaging.MessagingTypes;

namespace Pelretro.PrintService.BusinessModel.Print
{
    /// <summary>
    /// A printer of this machine (System.Drawing.Printing). Prints an image file's bytes, or a PDF
    /// rendered to page images, each page fitted to the printable area at the given dpi.
    /// </summary>
    public class SystemPrinter : IPrinter
    {
        public Action<IPrinter, string> OnPrintError { get; set; }
        public Action<IPrinter> OnPrintSuccessful { get; set; }
        public string Name { get; set; }

        public SystemPrinter(string Name)
        {
            this.Name = Name;
        }

        public void Print(byte[] document, PrintDataType printDataType, int copies, int dpi, MainPresenter.LogCallback Log)
        {
            List<Image> pages = null;
            try
            {
                pages = printDataType == PrintDataType.PDF ? renderPdf(document, dpi) : new List<Image> { Image.FromStream(new MemoryStream(document)) };
                foreach (var page in pages)
                {
                    // the job's dpi gives the image its printed size
                    ((Bitmap)page).SetResolution(dpi, dpi);
                }
            }
            catch (Exception ex)
            {
                Log?.Invoke(ProtocolLevels.Error, string.Format("Printer {0}: print data not readable: {1}", Name, ex.Message));
                OnPrintError?.Invoke(this, ex.Message);
                disposeAll(pages);
                return;
            }

            try
            {
                using (var printDocument = new PrintDocument())
                {
                    printDocument.PrinterSettings.PrinterName = Name;
                    if (!printDocument.PrinterSettings.IsValid)
                    {
                        Log?.Invoke(ProtocolLevels.Error, string.Format("Printer {0}: {1}", Name, TCORE.errPrinterErrorInvalidPrinterSettings));
                        OnPrintError?.Invoke(this, TCORE.errPrinterErrorInvalidPrinterSettings);
                        return;
                    }
                    printDocument.PrinterSettings.Copies = (short)Math.Max(1, copies);
                    printDocument.PrintController = new StandardPrintController();
                    int pageIndex = 0;
                    printDocument.PrintPage += (sender, e) =>
                    {
                        var page = pages[pageIndex];
                        // in 1/100 inch, never larger than the printable area
                        float width = page.Width * 100f / page.HorizontalResolution;
                        float height = page.Height * 100f / page.VerticalResolution;
                        float scale = Math.Min(1f, Math.Min(e.MarginBounds.Width / width, e.MarginBounds.Height / height));
                        e.Graphics.DrawImage(page, e.MarginBounds.Left, e.MarginBounds.Top, width * scale, height * scale);
                        pageIndex++;
                        e.HasMorePages = pageIndex < pages.Count;
                    };
                    Log?.Invoke(ProtocolLevels.Info, string.Format("Printer {0}: printing {1} page(s), {2} copies at {3} dpi", Name, pages.Count, copies, dpi));
                    printDocument.Print();
                }
                OnPrintSuccessful?.Invoke(this);
            }
            catch (Exception ex)
            {
                Log?.Invoke(ProtocolLevels.Error, string.Format("Printer {0}: {1}", Name, ex.Message));
                OnPrintError?.Invoke(this, ex.Message);
            }
            finally
            {
                disposeAll(pages);
            }
        }

        private static List<Image> renderPdf(byte[] document, int dpi)
        {
            var pages = new List<Image>();
            // PDF pages are measured in points (1/72 inch)
            double scaling = dpi / 72.0;
            using (var reader = DocLib.Instance.GetDocReader(document, new PageDimensions(scaling)))
            {
                for (int i = 0; i < reader.GetPageCount(); i++)
                {
                    using (var pageReader = reader.GetPageReader(i))
                    {
                        int width = pageReader.GetPageWidth();
                        int height = pageReader.GetPageHeight();
                        byte[] bgra = pageReader.GetImage();
                        var bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                        var data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                        for (int row = 0; row < height; row++)
                        {
                            Marshal.Copy(bgra, row * width * 4, new IntPtr(data.Scan0.ToInt64() + (long)row * data.Stride), width * 4);
                        }
                        bitmap.UnlockBits(data);
                        // transparent page background prints white
                        var page = new Bitmap(width, height, PixelFormat.Format24bppRgb);
                        using (var graphics = Graphics.FromImage(page))
                        {
                            graphics.Clear(Color.White);
                            graphics.DrawImage(bitmap, 0, 0, width, height);
                        }
                        bitmap.Dispose();
                        pages.Add(page);
                    }
                }
            }
            if (pages.Count == 0)
            {
                throw new InvalidDataException("The PDF has no pages.");
            }
            return pages;
        }

        private static void disposeAll(List<Image> pages)
        {
            if (pages != null)
            {
                pages.ForEach(page => page.Dispose());
            }
        }
    }
}
