/*
 * Shows a modal form titled with the simulator name, whose window-filling label holds the case
 * path; InitializeScreenFactory registers the form type that ShowCompareScreen later resolves.
 */
using BelneLia.AspenCxs;
using System.Windows.Forms;
using Unity;

namespace BelneLia.AVCA.CommonShellScreens
{
	public class CompareScreen : Form
	{
		public Label CaseLabel { get; } = new Label { Dock = DockStyle.Fill };

		public CompareScreen()
		{
			Controls.Add(CaseLabel);
		}
	}

	public static class ScreenHelper
	{
		public static void InitializeScreenFactory(IUnityContainer container)
		{
			container.RegisterType<CompareScreen>();
		}

		public static void ShowCompareScreen(string simulator, CxsCase cxsCase, IUnityContainer container)
		{
			using (CompareScreen screen = container.Resolve<CompareScreen>())
			{
				screen.Text = simulator;
				screen.CaseLabel.Text = cxsCase.CaseFullFilePath;
				// Blocks until the form is closed; using then disposes it.
				screen.ShowDialog();
			}
		}
	}
}
