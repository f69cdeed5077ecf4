// Stand-in for the print client installed on the workstation (iPrint.iPrintClientAccess), which
// can't be had here: its installed printers are the InstalledPrinter entries of iPrintStandIn.xml,
// and its tray icon is the file spool/tray.txt, one line a job.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace iPrint
{
    public static class iPrintClientAccess
    {
        public static List<string> GetLocallInstalledPrinterList()
        {
            return StandInData.Root.Elements("InstalledPrinter").Select(printer => (string)printer.Attribute("Uri")).ToList();
        }

        public static int AddJobToTrayIcon(string printerUri, int jobId, string documentName, int sizeKB, TrayJobStateEnum jobState)
        {
            Directory.CreateDirectory(StandInData.SpoolFolder);
            File.AppendAllText(Path.Combine(StandInData.SpoolFolder, "tray.txt"), string.Join("\t", printerUri, jobId, documentName, sizeKB, jobState) + Environment.NewLine);
            return 0;
        }
    }
}
