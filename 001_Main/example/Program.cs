using System;
using System.Windows.Forms;

namespace CalcManagerExample
{
	/// <summary>
	/// Starts the example. Given any argument (e.g. --exit), the form closes after the first completed calculation.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.Run(new ExampleForm(args.Length > 0));
		}
	}
}
