/*
 * Runs the client configuration tool either as a window or as a silent command-line pass.
 * Arguments pick the configuration folder, a TSE connection (-tse), TSE printers (-i<name>), local
 * printers (-l<name>) and a delay in seconds (-d<n>, default 10). If any connection or printer is
 * requested, the program may wait first, then builds a ConfigurationClient with true, applies the
 * requests in that order and closes it. Otherwise it runs that class as the form, and any
 * exception goes to MessageErreur.Afficher.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CALRITRA.Compagnons.Partagees;

namespace CALRITRA.Compagnons.TAI
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            String chemin = Application.StartupPath;
            // A folder path is read only when it is the sole argument and has no leading dash, so
            // with two or more arguments the startup folder is kept.
            if (args.Length == 1 && !args[0].StartsWith("-"))
            {
                chemin = args[0];
            }
            try
            {
                Boolean connexion = false;
                List<String> impTSE = new List<String>();
                List<String> impLoc = new List<String>();
                Int32 attente = 10;
                foreach (String argument in args)
                {
                    if (argument == "-tse")
                    {
                        connexion = true;
                    }
                    // The name is the text after the two-letter prefix, so "-iPRN1" adds "PRN1"
                    // and a bare "-i" adds an empty name.
                    if (argument.StartsWith("-i"))
                    {
                        impTSE.Add(argument.Substring(2));
                    }
                    if (argument.StartsWith("-l"))
                    {
                        impLoc.Add(argument.Substring(2));
                    }
                    if (argument.StartsWith("-d"))
                    {
                        attente = Int32.Parse(argument.Substring(2));
                    }
                }
                if (connexion || impTSE.Count > 0 || impLoc.Count > 0)
                {
                    // The delay applies only to TSE work, so local printers alone start at once.
                    // With the default, the loop pumps messages for about 10 seconds.
                    if (connexion || impTSE.Count > 0 )
                    {
                        DateTime heureExpiration = DateTime.Now.AddSeconds(attente);
                        while (DateTime.Now < heureExpiration)
                        {
                            Application.DoEvents();
                        }
                    }

                    ConfigurationClient en = new ConfigurationClient(chemin, true);
                    if (connexion)
                    {
                        en.ConnecterTSE();
                    }

                    foreach (String imprimante in impTSE)
                    {
                        en.ConnecterImprimanteTSE(imprimante);
                    }

                    foreach (String imprimante in impLoc)
                    {
                        en.ConnecterImprimanteLocale(imprimante);
                    }
                    en.Close();
                    en.Dispose();
                }
                else
                {
                    // A -d flag with no other action flag also ends up here.
                    Application.Run(new ConfigurationClient(chemin, false));
                }
            }
            catch (Exception exc)
            {
                MessageErreur.Afficher(exc);
            }
        }
    }
}
