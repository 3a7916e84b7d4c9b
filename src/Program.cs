using System;
using System.Windows.Forms;

namespace MediaDB
	{
	/// <summary>
	/// Starts the main window on the collection named by the first argument.
	/// </summary>
	public static class Program
		{
		/// <summary>
		/// The collection file in use. Empty means a new collection that has not been saved yet.
		/// </summary>
		public static string LibraryFileName = "";

		[STAThread]
		static void Main(string[] args)
			{
			if (args.Length > 0)
				LibraryFileName = args[0];

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new TopLevel());
			}
		}
	}
