/*
 * Runs the PDF service and the scanner wrapper end to end against files in the temporary folder.
 * The PDF fact builds a minimal document with MakePdf and asks for its page information and
 * thumbnail. It then has text inserted into a copy and reads that copy back with an external text
 * extractor. The scanner fact points the wrapper at a scan file through an environment variable,
 * then at a path that does not exist.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Com.Ralvirix.Obdavia.Service;
using Microsoft.Win32;
using Xunit;

namespace MediaManagementTool.Tests.Service
{
    /// <summary>
    /// PdfService and MosesWrapper driving the pdfboxwrapper and MosesReader stand-ins that the
    /// build puts beside the test assembly.
    /// </summary>
    public class DeviceHelperTests
    {
        /// <summary>
        /// Each call yields a new path in the temp folder: mmt-, then 32 hex digits, then ext.
        /// Nothing is created on disk.
        /// </summary>
        private static string TempFile(string ext) => Path.Combine(Path.GetTempPath(), "mmt-" + Guid.NewGuid().ToString("N") + ext);

        /// <summary>A one-page A4 PDF written byte by byte, with its cross-reference table.</summary>
        private static string MakePdf()
        {
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595.28 841.89] >>",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new int[objects.Length];
            for (int i = 0; i < objects.Length; i++)
            {
                // Each offset is taken before its object is appended; since every character is
                // ASCII, the builder length equals the byte offset the cross-reference table must
                // hold.
                offsets[i] = pdf.Length;
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            int xref = pdf.Length;
            // Entry 0 is the free head with generation 65535. Each following entry is a 10-digit
            // offset, generation 00000 and n, 20 bytes including its trailing space and newline.
            pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                pdf.Append($"{offset:D10} 00000 n \n");
            }
            pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            var path = TempFile(".pdf");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }

        [Fact]
        public void PdfService_reads_a_pdf_and_writes_text_into_a_copy()
        {
            var pdf = MakePdf();
            var thumbnail = TempFile(".png");
            var info = PdfService.GetInstance().GetPdfInformation(pdf, thumbnail);
            // The page box is 595.28 points wide, and 595.28 / 72 × 2.54 ≈ 21.0, the width
            // expected here to one decimal place.
            Assert.Equal(PdfBoxSerivceResult.Success, info.Status);
            Assert.Equal(1, info.Information.NumOfPages);
            Assert.Equal(21.0, info.Information.Width, 1);
            Assert.True(new FileInfo(thumbnail).Length > 0);

            // The font comes from the Windows font registry key; under Mono a private registry holds it.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.GetDirectoryName(TempFile("")));
            Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Fonts").SetValue("DejaVu Sans (TrueType)", "DejaVuSans.ttf");
            var output = TempFile(".pdf");
            var inserted = PdfService.GetInstance().InsertStringToPdf(pdf, output, new[] { "MEDIA NAME", "Coated 128gsm" });
            Assert.Equal(PdfBoxSerivceResult.Success, inserted.Status);
            // With the - argument the extractor writes the page text to standard output, which is
            // read to its end.
            var text = Process.Start(new ProcessStartInfo("pdftotext", $"\"{output}\" -") { RedirectStandardOutput = true, UseShellExecute = false })
                .StandardOutput.ReadToEnd();
            Assert.Contains("Coated 128gsm", text);
        }

        [Fact]
        public void MosesWrapper_returns_the_scan_the_scanner_sees()
        {
            var scan = TempFile(".txt");
            File.WriteAllText(scan, "info 7\nsns 100 200 300\nsigma3 450\n");
            Environment.SetEnvironmentVariable("MOSES_SCAN_FILE", scan);
            var wrapper = new MosesWrapper();
            Assert.True(wrapper.MosesUSBConnected());
            var data = wrapper.GetPaperData();
            Assert.Equal(7u, data.scanData.info);
            Assert.Equal(new ushort[] { 100, 200, 300 }, new[] { data.scanData.sns[0], data.scanData.sns[1], data.scanData.sns[2] });
            Assert.Equal(450f, data.scoreParam.sigma3[0]);

            // The same wrapper is reused, so a null here shows the scan file is looked up again on
            // each call.
            Environment.SetEnvironmentVariable("MOSES_SCAN_FILE", scan + ".missing");
            Assert.Null(wrapper.GetPaperData());
        }
    }
}
