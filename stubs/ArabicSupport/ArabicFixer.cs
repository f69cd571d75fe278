// Stand-in for the Arabic text shaping library: gives the text back as it is.
namespace ArabicSupport {
	public class ArabicFixer {
		public static string Fix (string str, bool showTashkeel, bool useHinduNumbers) { return str; }
	}
}
