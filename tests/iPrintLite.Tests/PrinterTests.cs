using iPrint.Common.Net;
using iPrintLite;
using iPrintLite.Localization;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace iPrintLite.Tests
{
    public class PrinterTests
    {
        private static UIPrinter Printer(ApplicationController controller, string name)
        {
            // The URL's host is the server and its last segment is the printer name.
            return new UIPrinter(new IPPPrinter("ipp://print.example.test/ipp/" + name, null), controller);
        }

        [Fact]
        public async Task InstalledPrintersOfMobileServersAreListedAndTheirServersOffered()
        {
            var controller = new ApplicationController();
            var installed = await controller.GetLocallInstalledPrinterList();
            // Only Office-Laser is reported among the installed printers. Its server,
            // print.example.test, is offered in the cached server list, while legacy.example.test,
            // which is not mobile-enabled, is not.
            Assert.Equal(new[] { "Office-Laser" }, installed.Select(printer => printer.PrinterName));
            Assert.Contains("print.example.test", controller.GetCachedServerList());
            Assert.DoesNotContain("legacy.example.test", controller.GetCachedServerList());

            // The main window lists them under their section, then the item that adds a printer.
            var printers = new MainConsoleWindowViewModel(controller).Printers;
            // The list starts with a section separator and ends with the item that adds a printer.
            Assert.IsType<SectionSeperatorItem>(printers[0]);
            var officeLaser = Assert.IsType<UIPrinter>(printers[1]);
            Assert.Equal(Resources.STR_PRINTER_STATUS_READY, officeLaser.Status);
            Assert.IsType<AddNewItem>(printers.Last());
        }

        [Fact]
        public async Task AServersPrintersOrWhyThereAreNone()
        {
            var controller = new ApplicationController();
            var printers = await controller.GetPrinterListFromServer("print.example.test");
            Assert.Equal(new[] { "Office-Laser", "Plotter", "Secure-Color" }, printers.Select(printer => printer.PrinterName));
            Assert.All(printers, printer => Assert.False(string.IsNullOrEmpty(printer.Description)));

            // An empty address gives null rather than an empty list.
            Assert.Null(await controller.GetPrinterListFromServer(""));

            Assert.Empty(await controller.GetPrinterListFromServer("empty.example.test"));
            Assert.Equal(iStatus.SERVER_NO_PRINTERS, controller.LastStatus.Status);
            Assert.Equal(Resources.STR_MSG_NO_PRINTER_FOUND, controller.LastStatus.Status.GetLocaleMessage());

            // A server that is not mobile-enabled also gives an empty list, but with a different
            // status.
            Assert.Empty(await controller.GetPrinterListFromServer("legacy.example.test"));
            Assert.Equal(iStatus.SERVER_NO_MOBILE_ENABLED, controller.LastStatus.Status);
        }

        [Fact]
        public async Task SelectingAPrinterShowsItsStatusAndFillsTheServersOptions()
        {
            var controller = new ApplicationController();
            var viewModel = new MainConsoleWindowViewModel(controller);
            var officeLaser = Printer(controller, "Office-Laser");
            await viewModel.PostPrinterSelection(officeLaser);

            Assert.Equal(Resources.STR_PRINTER_STATUS_READY, officeLaser.Status);
            // The options come from the server entry: 2 copies, a media type that becomes LETTER
            // paper, landscape, duplex and no colour.
            Assert.Equal(2, viewModel.PrintOption.Copies);
            Assert.Equal(UIPrintPaperSize.LETTER, viewModel.PrintOption.PaperSize);
            Assert.Equal(UIPrintPageOrientation.Landscape, viewModel.PrintOption.PageOrientation);
            Assert.True(viewModel.PrintOption.BothSidedPrint);
            Assert.False(viewModel.PrintOption.ColorPrint);

            var plotter = Printer(controller, "Plotter");
            await viewModel.PostPrinterSelection(plotter);
            // The stopped printer's status reads not ready.
            Assert.Equal(Resources.STR_PRINTER_STATUS_NOT_READY, plotter.Status);
        }

        [Fact]
        public async Task ASecuredPrinterIsReadyOnlyAfterLogin()
        {
            var controller = new ApplicationController();
            var viewModel = new MainConsoleWindowViewModel(controller);
            var secureColor = Printer(controller, "Secure-Color");
            viewModel.SelectNewPrinter(secureColor);
            await viewModel.PostPrinterSelection(viewModel.SelectedPrinter);
            // Without a saved profile for the printer's server, CheckPrinter answers login
            // required.
            Assert.Equal(Resources.STR_STATUS_LOGIN_REQUIRED, secureColor.Status);

            try
            {
                // As the main window does when the login dialog closes.
                var login = new LoginViewModel(controller) { Server = "print.example.test", UserName = "alice", Password = "secret" };
                Assert.True(await login.UserLogin());
                // RefreshPrinters checks each printer again, now with alice's profile in the
                // shared context.
                await viewModel.RefreshPrinters();
                Assert.True(viewModel.Authenticated);
                Assert.Equal(Resources.STR_PRINTER_STATUS_READY, secureColor.Status);
            }
            finally
            {
                await viewModel.Logout();
            }
            // Logging out both drops the profile and refreshes the printers, so the secured
            // printer goes back to login required.
            Assert.Equal(Resources.STR_STATUS_LOGIN_REQUIRED, secureColor.Status);
        }

        [Fact]
        public void APrinterFromTheAddDialogIsSelectedAndMarkedUsedOnce()
        {
            var controller = new ApplicationController();
            var viewModel = new MainConsoleWindowViewModel(controller);
            int count = viewModel.Printers.Count;

            var plotter = Printer(controller, "Plotter");
            viewModel.SelectNewPrinter(plotter);
            // A printer that is not yet listed is inserted at the top and selected.
            Assert.Same(plotter, viewModel.Printers[0]);
            Assert.Same(plotter, viewModel.SelectedPrinter);
            Assert.True(plotter.BeingUsed);

            // One already listed is selected where it stands.
            var listed = (UIPrinter)viewModel.Printers.First(item => item is UIPrinter printer && printer.PrinterName == "Office-Laser");
            // A new UIPrinter with a name already in the list selects the listed object instead of
            // adding another, so the count grows by one only, for Plotter.
            viewModel.SelectNewPrinter(Printer(controller, "Office-Laser"));
            Assert.Same(listed, viewModel.SelectedPrinter);
            Assert.True(listed.BeingUsed);
            Assert.Equal(count + 1, viewModel.Printers.Count);

            // Passing null keeps the current selection.
            viewModel.SelectNewPrinter(null);
            Assert.Same(listed, viewModel.SelectedPrinter);
        }

        [Fact]
        public async Task FailedOptionsAreNotCachedAsSuccess()
        {
            var controller = new ApplicationController();
            var printOption = new UIPrintOption();
            Assert.False((await controller.GetPrintingOption("legacy.example.test", printOption)).IsSuccess);
            // The second call fails as well, showing the first failure was not kept as a success.
            // The option object keeps its default of 1 copy.
            Assert.False((await controller.GetPrintingOption("legacy.example.test", printOption)).IsSuccess);
            Assert.Equal(1, printOption.Copies);
        }
    }
}
