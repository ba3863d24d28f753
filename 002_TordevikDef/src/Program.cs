/*
 * Runs FormTordevikDef as the main window until that form closes.
 */
using System;
using System.Windows.Forms;

namespace TordevikDef
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new FormTordevikDef());
		}
	}
}
