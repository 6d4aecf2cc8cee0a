// Stand-in for the Boo runtime (Boo.Lang, not served by NuGet): the one helper the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
