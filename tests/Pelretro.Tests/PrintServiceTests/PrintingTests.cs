// Print jobs that end in their error, a PDF job on the CUPS queue PDF, the decoding of
// a print job's data, and the bug report through MAPI (the stand-in writes to $PELRETRO_MAPI_OUT).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Pelretro.PrintService.BusinessModel.Communication;
using Pelretro.PrintService.BusinessModel.Communication.Messages;
using Pelretro.PrintService.BusinessModel.Configuration;
using Pelretro.PrintService.BusinessModel.Print;
using Pelretro.PrintService.Presenter;
using Xunit;

namespace Pelretro.Tests.PrintServiceTests
{
    public class PrintingTests
    {
        [Fact]
        public void PrintJobsForAnUnconfiguredPrinterOrWithBadDataEndInTheirError()
        {
            var results = new List<string>();
            var manager = new PrinterManager(new List<string> { "PDF" }, new ConfigManager(), null);
            manager.OnPrintSuccessful = printer => results.Add("ACK " + printer);
            manager.OnPrintError = (printer, message) => results.Add("NACK " + printer + " " + message);

            byte[] image;
            using (var bitmap = new Bitmap(60, 40))
            using (var stream = new MemoryStream())
            {
                using (var graphics = Graphics.FromImage(bitmap)) graphics.Clear(Color.Red);
                bitmap.Save(stream, ImageFormat.Png);
                image = stream.ToArray();
            }
            manager.AddJobToQueue("2", "NotConfigured", image, 1, 300);
            manager.AddJobToQueue("3", "PDF", Encoding.ASCII.GetBytes("not an image"), 1, 300);
            foreach (var job in new[] { "2", "3" }) manager.StartProcessQueue(job);

            Assert.Equal("NACK NotConfigured " + TCORE.errPrintErrorPrinterNotConfigured, results[0]);
            Assert.StartsWith("NACK PDF ", results[1]);
        }

        [Fact]
        public void PdfDataIsRenderedAndPrinted()
        {
            string pdf = "%PDF-1.4\n1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n"
                + "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 200 100]>>endobj\ntrailer<</Root 1 0 R>>\n%%EOF\n";
            string result = null;
            var printer = new SystemPrinter("PDF") { OnPrintSuccessful = p => result = "ACK", OnPrintError = (p, message) => result = message };
            printer.Print(Encoding.ASCII.GetBytes(pdf), PrintDataType.PDF, 1, 150, null);
            Assert.Equal("ACK", result);
        }

        [Fact]
        public void PrintJobDataAndInformationRequestsAreDecoded()
        {
            var factory = new MessageFactory(null);
            var job = (PrintJobInformationMessage)factory.GetMessage(Encoding.ASCII.GetBytes("S|9|7|PDF|2|300|0|0|[65, 66, -1]"));
            Assert.Equal(new byte[] { 65, 66, 255 }, job.Data);
            Assert.Equal(2, job.Copies);
            var request = factory.GetMessage(Encoding.ASCII.GetBytes("S|4|Printers"));
            Assert.Equal(InformationRequest.InformationRequestType.Printers, ((InformationRequest)request).RequestType);
        }

        [Fact]
        public void ReportABugMailsTheZippedDataFolderToSupport()
        {
            using (var session = new PrintServiceTestSession("--anonymous"))
            {
                string mailFolder = Path.Combine(session.DataDirectory, "mail");
                Directory.CreateDirectory(mailFolder);
                Environment.SetEnvironmentVariable("PELRETRO_MAPI_OUT", mailFolder);
                var config = session.SaveConfig();
                var presenter = new MainPresenter();
                presenter.Initialize(config);
                presenter.HandleReportABugClicked();

                string mail = File.ReadAllText(Directory.GetFiles(mailFolder, "mail.txt", SearchOption.AllDirectories).Single());
                Assert.Contains("To: support@vendor.example", mail);
                Assert.DoesNotContain("%20", mail);
                string zip = Directory.GetFiles(mailFolder, "*.zip", SearchOption.AllDirectories).Single();
                Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), Path.GetFileName(zip))));
                using (var archive = System.IO.Compression.ZipFile.OpenRead(zip))
                    Assert.Contains(archive.Entries, entry => entry.FullName == "Credentials");
            }
        }
    }
}
