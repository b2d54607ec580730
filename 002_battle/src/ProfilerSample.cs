/*
 * Begin joins its arguments with underscores into a local builder; End takes no action.
 */
using System.Text;

public class ProfilerSample {
	public static void Begin(params object[] args) {
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < args.Length; i++) {
			stringBuilder.Append(args[i]);
			stringBuilder.Append("_");
		}
	}

	public static void End() {
	}
}
