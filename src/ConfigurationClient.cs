/*
 * Keeps a remote desktop server name in a text file inside a given folder, and uses it to open a
 * remote session and to connect printers. The constructor loads the file into the text box, and
 * the button writes the box back to the same file and closes the form. Printer connections build a
 * path of the form \\machine\printer and pass it to the Windows spooler, turning a failed call
 * into a Win32Exception.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CALRITRA.Compagnons.TAI
{
    /// <summary>
    /// Configuration du client (le serveur TSE) et connexions.
    /// </summary>
    public class ConfigurationClient : Form
    {
        private readonly String fichier;
        private readonly TextBox serveur = new TextBox();

        public ConfigurationClient(String chemin, Boolean automatique)
        {
            fichier = Path.Combine(chemin, "ConfigurationClient.txt");
            // En mode automatique, un fichier absent lève une exception.
            if (automatique || File.Exists(fichier))
            {
                // The whole file becomes the server name as is, so a trailing newline in it would
                // be kept.
                serveur.Text = File.ReadAllText(fichier);
            }
            Button enregistrer = new Button { Text = "Enregistrer" };
            enregistrer.Click += (s, e) =>
            {
                File.WriteAllText(fichier, serveur.Text);
                Close();
            };
            FlowLayoutPanel panneau = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panneau.Controls.AddRange(new Control[] { new Label { Text = "Serveur TSE :" }, serveur, enregistrer });
            Controls.Add(panneau);
            Text = "Configuration du client";
        }

        public void ConnecterTSE()
        {
            // For a saved server "SRV" this starts "mstsc /v:SRV".
            Process.Start("mstsc", "/v:" + serveur.Text);
        }

        public void ConnecterImprimanteTSE(String imprimante)
        {
            // With server "SRV" and printer "HP1" the path is \\SRV\HP1.
            ConnecterImprimante(serveur.Text, imprimante);
        }

        public void ConnecterImprimanteLocale(String imprimante)
        {
            ConnecterImprimante(Environment.MachineName, imprimante);
        }

        private static void ConnecterImprimante(String machine, String imprimante)
        {
            if (!AddPrinterConnection(@"\\" + machine + @"\" + imprimante))
            {
                // This constructor takes the last Win32 error code, which is only kept because the
                // import below sets SetLastError.
                throw new Win32Exception();
            }
        }

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern Boolean AddPrinterConnection(String nom);
    }
}
