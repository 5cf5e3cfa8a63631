/*
 * Creates the computer player and the game window, keeps both in Data, then runs that window.
 */
using System;
using System.Windows.Forms;

namespace Vier_Gewinnt
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Data.KI = new KI_Methods();
            Data.Spiel = new frmSpiel();
            Application.Run(Data.Spiel);
        }
    }
}
