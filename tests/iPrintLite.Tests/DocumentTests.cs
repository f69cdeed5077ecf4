using iPrint;
using iPrint.Common.Net;
using iPrint.Common.Print;
using iPrintLite;
using iPrintLite.Localization;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xunit;

namespace iPrintLite.Tests
{
    public class DocumentTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own GUID-named folder
        /// and its files never collide with another test's.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly ApplicationController _controller = new ApplicationController();

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Hands each report to the status dialog's view model at once, as the dialog does.
        /// </summary>
        private class Reporter : IProgress<object>
        {
            public StatusDlgViewModel ViewModel;
            public void Report(object value) { ViewModel.ProgressUpdate(value); }
        }

        /// <summary>
        /// Lists a file of the given size as the command line does. PrintDocument's constructor
        /// reads Application.Current, which WPF gives only on Windows, so the test sets what it would.
        /// </summary>
        private PrintDocument List(string name, int size)
        {
            string path = Path.Combine(_folder, name);
            File.WriteAllBytes(path, new byte[size]);
            // GetUninitializedObject skips PrintDocument's constructor, so each field starts at
            // its default until it is set below. FullPath is an auto-property declared on the base
            // class iPrintFile, which is why its backing field is looked up on that type.
            var document = (PrintDocument)RuntimeHelpers.GetUninitializedObject(typeof(PrintDocument));
            typeof(iPrintFile).GetField("<FullPath>k__BackingField", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(document, path);
            // Without this line the status field would stay null, because no constructor ran.
            typeof(PrintDocument).GetField("_printStatus", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(document, new iReturnStatus());
            // Unsupported files, such as data.xyz in the removal test, are listed with no MIME
            // type.
            if (document.IsSupported)
                document.MimeType = SupportedFileTypes.GetMimeType(document.DocumentType);
            // Each test builds its view model only after listing its documents, so the documents
            // are already in this controller's list when the view model is created.
            _controller.GetPrintDocumentList().Add(document);
            return document;
        }

        private static string[] Lines(string path)
        {
            // A file that has not been written yet counts as zero lines, so the first run in a
            // fresh spool folder starts from zero.
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        /// <summary>
        /// As the main window's Print button does: the printer from the add dialog, then the run
        /// with the status dialog. Gives the status dialog and the tray lines that the run added.
        /// </summary>
        private async Task<Tuple<StatusDlgViewModel, string[][]>> Print(MainConsoleWindowViewModel viewModel, string printerName)
        {
            viewModel.SelectNewPrinter(new UIPrinter(new IPPPrinter("ipp://print.example.test/ipp/" + printerName, null), _controller));
            await viewModel.PostPrinterSelection(viewModel.SelectedPrinter);

            string tray = Path.Combine(StandInData.SpoolFolder, "tray.txt");
            // The tray lines are counted before the run so that the lines the run adds can be told
            // apart afterwards.
            int trayLines = Lines(tray).Length;
            var reporter = new Reporter { ViewModel = new StatusDlgViewModel(_controller) };
            _controller.progress = reporter;
            await viewModel.PrintJob();
            // The reporter is detached once the run ends, so the controller no longer holds this
            // test's dialog.
            _controller.progress = null;
            return Tuple.Create(reporter.ViewModel, Lines(tray).Skip(trayLines).Select(line => line.Split('\t')).ToArray());
        }

        [Fact]
        public async Task PrintingSpoolsTheGoodDocumentsWithTheOptionsAndCountsTheFailed()
        {
            string jobs = Path.Combine(StandInData.SpoolFolder, "print.example.test", "Office-Laser", "jobs.txt");
            int jobLines = Lines(jobs).Length;
            PrintDocument pdf = List("report.pdf", 3000);
            PrintDocument deleted = List("notes.txt", 10);
            // The document stays in the list, but its file is gone by the time of printing.
            File.Delete(deleted.FullPath);
            // Before any printer has loaded, the missing document alone fails without being sent.
            Assert.Equal(iStatus.MULTIPLE_ERRORS, (await _controller.PrintJob(null, new List<PrintDocument> { deleted }, null)).Status);
            var viewModel = new MainConsoleWindowViewModel(_controller);

            var run = await Print(viewModel, "Office-Laser");

            Assert.Equal(Resources.STR_STATUS_SUCCESS, pdf.ResultMsg);
            // There is exactly one new job line, because the deleted document never reached the
            // printer. The line's fields are job id, user, copies, paper size, orientation,
            // duplex, colour and MIME type. Skipping two fields therefore reads the server's
            // options: 2 copies, LETTER paper and Landscape.
            string[] job = Lines(jobs).Skip(jobLines).Single().Split('\t');
            Assert.Equal(new[] { "2", "LETTER", "Landscape" }, job.Skip(2).Take(3));
            Assert.Equal(3000, new FileInfo(Path.Combine(Path.GetDirectoryName(jobs), job[0] + "-report.pdf")).Length);
            // The 3000-byte file appears in the tray with a size of 2.
            Assert.Equal(new[] { "ipp://print.example.test/ipp/Office-Laser", job[0], "report.pdf", "2", "TRAY_JOB_STATE_SUBMITTED" }, run.Item2.Single());

            Assert.Equal(Resources.STR_MSG_FILE_DOESNOT_EXIST, deleted.ResultMsg);

            Assert.Equal(Resources.STR_STATUS_HEADER_FAILED, run.Item1.Caption);
            // The message is formatted with 1 and 2, the one failed document out of the two
            // listed.
            Assert.Equal(string.Format(Resources.STR_STATUS_MSG_PRINT_JOB_FAILED_COUNTS, 1, 2), run.Item1.Message);
            Assert.True(run.Item1.IsCompleted);
            Assert.All(viewModel.Documents, document => Assert.True(document.IsCompleted));
            // SelectNewPrinter marked the printer as used before the run.
            Assert.True(viewModel.SelectedPrinter.BeingUsed);
        }

        [Fact]
        public async Task AStoppedPrinterFailsTheJobAndTheTraySaysSo()
        {
            PrintDocument pdf = List("drawing.pdf", 3000);
            // The Plotter entry is stopped, so CheckPrinter reports it as not ready before
            // anything is spooled.
            var run = await Print(new MainConsoleWindowViewModel(_controller), "Plotter");

            Assert.Equal(Resources.STR_PRINTER_STATUS_NOT_READY, pdf.ResultMsg);
            // A tray line is still written, and its fourth and fifth fields (the document name and
            // the state) show that submitting the job failed.
            Assert.Equal(new[] { "drawing.pdf", "TRAY_JOB_STATE_SUBMIT_FAILED" }, new[] { run.Item2.Single()[2], run.Item2.Single()[4] });
            Assert.Equal(Resources.STR_STATUS_HEADER_FAILED, run.Item1.Caption);
        }

        [Fact]
        public void RemovingDocumentsUpdatesTheWarningAndWhetherItCanPrint()
        {
            List("report.pdf", 3000);
            PrintDocument unsupported = List("data.xyz", 10);
            var viewModel = new MainConsoleWindowViewModel(_controller);
            viewModel.SelectNewPrinter(new UIPrinter(new IPPPrinter("ipp://print.example.test/ipp/Office-Laser", null), _controller));
            // Listing data.xyz alongside the PDF raises the warning that unsupported files will be
            // skipped.
            Assert.Equal(Resources.STR_DISPLAY_INFO_UNSUPPORTED_FILES_SKIPPED, viewModel.ErrorMessage);

            // An index of -1 removes nothing, so both documents remain.
            viewModel.RemovePrintDocument(-1);
            Assert.Equal(2, viewModel.Documents.Count);

            viewModel.RemovePrintDocument(viewModel.Documents.IndexOf(unsupported));
            Assert.Equal("report.pdf", viewModel.Documents.Single().DocumentName);
            // The warning clears once the unsupported file is gone, and one supported document
            // plus a selected printer lets printing go ahead.
            Assert.Null(viewModel.ErrorMessage);
            Assert.True(viewModel.CanPrint);

            viewModel.RemovePrintDocument(0);
            // Once the list is empty, printing is no longer possible, even though a printer is
            // still selected.
            Assert.False(viewModel.CanPrint);
        }
    }
}
