using BelneLia.AspenCxs;
using BelneLia.AVCA.RemoteLauncher;
using Unity;

// Does the COM host's part: creates the launcher and calls it as a host does.
class Program
{
	static void Main(string[] args)
	{
		MainEntryPoint entry = new MainEntryPoint();
		CxsCase cxsCase = new CxsCase { CaseFullFilePath = args[1] };
		entry.Start(args[0], cxsCase);
		entry.StartGivenPath(args[0], args[1]);
		UnityContainer container = new UnityContainer();
		entry.DoInitialization(args[0], container);
		entry.ShowSingleCompareScreen(args[0], cxsCase, container);
	}
}
