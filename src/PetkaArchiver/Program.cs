/*
 * Starts the Windows Forms message loop on an STA thread, with visual styles enabled before any
 * form exists, and runs Form1 until it closes.
 */
using System;
using System.Windows.Forms;

namespace PetkaArchiver
{
    static class Program
    {
        #region Main

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }

        #endregion
    }
}
