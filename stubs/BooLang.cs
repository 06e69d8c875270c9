// Stand-in for Boo's runtime helper (Boo.Lang): a small working replacement of the one call the scripts make.
namespace Boo.Lang.Runtime {

public static class RuntimeServices {
	/// <summary>Joins the two strings.</summary>
	public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
}
}
