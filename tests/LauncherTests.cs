/*
 * Checks that the launcher hands the simulator name and case path to the launched process as
 * whole, separate arguments, and that the compare screen shows both.
 */
using BelneLia.AspenCxs;
using BelneLia.AVCA.CommonShellScreens;
using BelneLia.AVCA.RemoteLauncher;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Unity;
using Xunit;

public class LauncherTests
{
	static string[] Received(Action launch)
	{
		string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "args.txt");
		// Deleting first stops a file left by an earlier launch from counting for this one.
		File.Delete(file);
		launch();
		// Polls 100 times at 100 ms; if no file appears, ReadAllLines throws.
		for (int i = 0; i < 100 && !File.Exists(file); i++)
			Thread.Sleep(100);
		return File.ReadAllLines(file);
	}

	[Fact]
	public void StartPassesSimulatorAndCasePath()
	{
		CxsCase cxsCase = new CxsCase { CaseFullFilePath = "/tmp/a b/case.cxs" };
		Assert.Equal(new[] { "HYSYS", "/tmp/a b/case.cxs" }, Received(() => new MainEntryPoint().Start("HYSYS", cxsCase)));
	}

	[Theory]
	[InlineData("a\"b", "say \"hi\".cxs")]
	[InlineData("a\\\"b", "c\\\\\"d")]
	[InlineData("HYSYS", "C:\\dir\\")]
	[InlineData("", "/tmp/case.cxs")]
	public void StartGivenPathPassesArgumentsWhole(string simulator, string path)
	{
		// An empty simulator is expected to yield no line at all, leaving only the path.
		string[] expected = simulator == "" ? new[] { path } : new[] { simulator, path };
		Assert.Equal(expected, Received(() => new MainEntryPoint().StartGivenPath(simulator, path)));
	}
}

public class ScreenTests
{
	[Fact]
	public void ShowSingleCompareScreenShowsSimulatorAndPath()
	{
		MainEntryPoint entry = new MainEntryPoint();
		UnityContainer container = new UnityContainer();
		string title = null, shown = null;
		EventHandler close = null;
		close = (sender, e) =>
		{
			// Idle may fire before the dialog opens, so the handler waits for a form before
			// unhooking itself.
			if (Application.OpenForms.Count == 0)
				return;
			Application.Idle -= close;
			CompareScreen screen = (CompareScreen)Application.OpenForms[0];
			title = screen.Text;
			shown = screen.CaseLabel.Text;
			screen.Close();
		};
		Application.Idle += close;
		entry.DoInitialization("HYSYS", container);
		// ShowDialog blocks here until the Idle handler records the title and label and closes the
		// form.
		entry.ShowSingleCompareScreen("HYSYS", new CxsCase { CaseFullFilePath = "/tmp/case.cxs" }, container);
		Assert.Equal("HYSYS", title);
		Assert.Equal("/tmp/case.cxs", shown);
	}
}
