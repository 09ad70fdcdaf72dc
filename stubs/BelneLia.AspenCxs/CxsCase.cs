// Stand-in for the case library's CxsCase, holding only the member the launcher reads.
namespace BelneLia.AspenCxs
{
	public class CxsCase
	{
		public string CaseFullFilePath { get; set; }
	}
}
