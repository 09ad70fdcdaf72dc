/*
 * Launches a compare executable that sits beside this assembly, passing a simulator name and a
 * case file path on its command line, or shows the compare screen in-process through ScreenHelper.
 * Start and StartGivenPath build identical command lines, and EscapeArgument and QuoteArgument
 * keep each value intact through Windows argument parsing inside double quotes.
 */
using BelneLia.AspenCxs;
using BelneLia.AVCA.CommonShellScreens;
using Unity;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace BelneLia.AVCA.RemoteLauncher
{	
	[Guid("17AAF0C1-9254-4C1E-9B9C-3629BB482F95")]
	[ComVisible(true)]
	public class MainEntryPoint
	{
		public MainEntryPoint()
		{
		}

		public void Start(string simulator, CxsCase cxsCase)
		{
			// The executable is found in the folder of the assembly holding this class, not the
			// working directory.
			string dir = Path.GetDirectoryName(Assembly.GetAssembly(this.GetType()).Location);
			System.Diagnostics.Process appProcess = new System.Diagnostics.Process()
			{
				StartInfo = new System.Diagnostics.ProcessStartInfo()
				{
					FileName = Path.Combine(dir, "BelneLia.AVCA.SingleCompare.exe"),
					Arguments = QuoteArgument(simulator) + " \"" + EscapeArgument(cxsCase.CaseFullFilePath) + "\"",
					UseShellExecute = false,
					CreateNoWindow = true
				}
			};
			appProcess.Start();
			// Disposing frees only the process handle; the child keeps running and is not awaited.
			appProcess.Dispose();
		}

		public void StartGivenPath(string simulator, string CaseFullFilePath)
		{
			string dir = Path.GetDirectoryName(Assembly.GetAssembly(this.GetType()).Location);
			System.Diagnostics.Process appProcess = new System.Diagnostics.Process()
			{
				StartInfo = new System.Diagnostics.ProcessStartInfo()
				{
					FileName = Path.Combine(dir, "BelneLia.AVCA.SingleCompare.exe"),
					Arguments = QuoteArgument(simulator) + " \"" + EscapeArgument(CaseFullFilePath) + "\"",
					UseShellExecute = false,
					CreateNoWindow = true
				}
			};
			appProcess.Start();
			appProcess.Dispose();
		}

		public void DoInitialization(string simulator, IUnityContainer container)
		{
			ScreenHelper.InitializeScreenFactory(container);
		}

		public void ShowSingleCompareScreen(string simulator, CxsCase cxsCase, IUnityContainer container)
		{
			ScreenHelper.ShowCompareScreen(simulator, cxsCase, container);
		}

		private static string EscapeArgument(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;
			// Backslashes before a quote are doubled and the quote is escaped, so a\"b becomes
			// a\\\"b.
			string escaped = Regex.Replace(value, @"(\\*)""", @"$1$1\""");
			// Trailing backslashes are doubled so they cannot escape the closing quote the caller
			// adds: C:\dir\ becomes C:\dir\\.
			return Regex.Replace(escaped, @"(\\+)$", @"$1$1");
		}

		private static string QuoteArgument(string value)
		{
			// An empty simulator yields no argument at all, whereas callers always quote the case
			// path, even when it is empty.
			return string.IsNullOrEmpty(value) ? string.Empty : "\"" + EscapeArgument(value) + "\"";
		}
	}
}
