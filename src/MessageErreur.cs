/*
 * Shows an exception's message in a modal error box with only an OK button.
 */
using System;
using System.Windows.Forms;

namespace CALRITRA.Compagnons.Partagees
{
    public static class MessageErreur
    {
        /// <summary>
        /// Affiche l'erreur.
        /// </summary>
        public static void Afficher(Exception exc)
        {
            MessageBox.Show(exc.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
