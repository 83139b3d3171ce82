// Stand-in for UnityScript's runtime (Boo.Lang.Runtime, UnityScript.Lang): the two helpers that the
// scripts compiled from UnityScript (Timer.cs) call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (object lhs, object rhs) => string.Concat(lhs, rhs);
	}
}

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt (float value) => (int)value;
		public static int parseInt (string value) => int.Parse(value);
	}
}
