// Stand-in for the script runtime (Boo.Lang), which no registry serves: the one call the scripts make.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins two strings, a null side read as empty.</summary>
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
