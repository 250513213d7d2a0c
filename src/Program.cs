/*
 * Starts the Windows Forms message loop with frmTUSAGAMain as main window.
 */
using System;
using System.Windows.Forms;

namespace TusagaAktifFormatDuzenleme
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new frmTUSAGAMain());
		}
	}
}
