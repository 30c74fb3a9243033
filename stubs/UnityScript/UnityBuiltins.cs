// Stand-in for UnityScript.Lang.UnityBuiltins, the UnityScript runtime's number parsing, in the
// invariant culture.
using System.Globalization;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(string value)
		{
			return int.Parse(value, CultureInfo.InvariantCulture);
		}

		public static float parseFloat(string value)
		{
			return float.Parse(value, CultureInfo.InvariantCulture);
		}
	}
}
