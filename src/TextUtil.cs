using UnityEngine;

// Text helpers for GUIText, which does not wrap by itself.
public class TextUtil {

	/// <summary>Breaks each line of the text after every maxCharsPerLine characters.</summary>
	public static void TextAdaptive (GUIText text, int maxCharsPerLine) {
		string[] lines = text.text.Split('\n');
		for (int i = 0; i < lines.Length; i++) {
			string line = lines[i];
			string wrapped = string.Empty;
			while (line.Length > maxCharsPerLine) {
				wrapped += line.Substring(0, maxCharsPerLine) + "\n";
				line = line.Substring(maxCharsPerLine);
			}
			lines[i] = wrapped + line;
		}
		text.text = string.Join("\n", lines);
	}
}
