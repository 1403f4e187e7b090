/*
 * Runs the form with a hand-written loop instead of Application.Run: while the window is visible
 * it renders and steps the simulation through Draw, then pumps pending window messages with
 * DoEvents.
 */
using System;
using System.Windows.Forms;

namespace Phy350Simulation
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
			PhysicsForm form = new PhysicsForm();

            Application.EnableVisualStyles();
			using (form)
			{
				form.Show();
				while (form.Visible)
				{
					form.Draw();
					System.Windows.Forms.Application.DoEvents();
				}
			}
        }
    }
}
