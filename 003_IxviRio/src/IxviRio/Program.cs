/*
 * Launches the app by running the FormIxviRio window's message loop.
 */
using System;
using System.Windows.Forms;

namespace IxviRio
{
	static class Program
	{
	    [MTAThreadAttribute()]
		static void Main()
		{
			// Blocks until the form closes, then Main returns.
			Application.Run(new FormIxviRio());
		}
	}
}
