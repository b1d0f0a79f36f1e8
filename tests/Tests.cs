/*
 * Two xUnit tests. The first saves and reloads the form's server name through a new temporary
 * folder, and checks both error paths. The second writes the configuration file, runs Client.exe
 * with switches, and checks the lines it prints for the session and printer connections.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CALRITRA.Compagnons.TAI;
using Xunit;

public class Tests
{
    [Fact]
    public void ConfigurationEnregistreeEtRelue()
    {
        String dossier = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        // The new folder has no configuration file yet, so automatic mode must throw.
        Assert.Throws<FileNotFoundException>(() => new ConfigurationClient(dossier, true));
        ConfigurationClient fenetre = new ConfigurationClient(dossier, false);
        fenetre.Show();
        // The panel added by the constructor is the form's first control.
        Control.ControlCollection controles = fenetre.Controls[0].Controls;
        controles.OfType<TextBox>().Single().Text = "SRV";
        controles.OfType<Button>().Single().PerformClick();
        Assert.Equal("SRV", new ConfigurationClient(dossier, false).Controls[0].Controls.OfType<TextBox>().Single().Text);
        // With server "SRV" and an empty printer the path is \\SRV\, which the spooler is expected
        // to reject.
        Assert.Throws<Win32Exception>(() => new ConfigurationClient(dossier, true).ConnecterImprimanteTSE(""));
    }

    [Fact]
    public void ConnexionsDemandees()
    {
        String dossier = AppDomain.CurrentDomain.BaseDirectory;
        File.WriteAllText(Path.Combine(dossier, "ConfigurationClient.txt"), "SRV");
        ProcessStartInfo info = new ProcessStartInfo(Path.Combine(dossier, "Client.exe"), "-tse -iHP1 -iHP2 -lEPSON -d0") { UseShellExecute = false, RedirectStandardOutput = true };
        String[] lignes = Process.Start(info).StandardOutput.ReadToEnd().Split('\n');
        Assert.Contains("mstsc /v:SRV", lignes);
        // Substring(21) drops the prefix "AddPrinterConnection " (21 characters). The two -i
        // printers are expected on the server and the -l printer on the local machine, in switch
        // order.
        Assert.Equal(new[] { @"\\SRV\HP1", @"\\SRV\HP2", @"\\" + Environment.MachineName + @"\EPSON" },
            lignes.Where(l => l.StartsWith("AddPrinterConnection ")).Select(l => l.Substring(21)));
    }
}
