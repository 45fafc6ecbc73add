/*
 * Reads key=value text: ReadLine splits a string into lines for ReadLines, and static helpers walk
 * those lines and split each entry at its first '='.
 */
using System;
using System.Collections;

namespace ObdaTra {
	internal partial class ConfigReader {
		ArrayList lines;
		internal bool ReadLine(string str) {
			if(str == null || str == string.Empty) {
				return false;
			}
			return ReadLines(DrawingHelpers.SplitLines(str));
		}
		internal static string GetKey(string str) {
			if(str == null || str == string.Empty) {
				return string.Empty;
			}
			// Splits at the first '=' only, so "a = b=c" gives key "a" and value "b=c"; a line
			// without '=' gives an empty string.
			int index = str.IndexOf("=");
			if(index == -1) return string.Empty;
			return str.Substring(0, index).Trim();
		}
		internal static string GetValue(string str) {
			if(str == null || str == string.Empty) {
				return string.Empty;
			}
			int index = str.IndexOf("=");
			if(index == -1) return string.Empty;
			return str.Substring(index + 1).Trim();
		}
		internal static bool ReadNextEntry(ArrayList all, ref int index, out string str) {
			for(int i = index; i < all.Count; i++) {
				str = ((string)all[i]).Trim();
				// Blank lines and lines starting with ';' are skipped; index ends just past the
				// returned line, so the next call resumes after it.
				if(str.Length != 0 && str[0] != ';') {
					index = index + 1;
					return true;
				}
				index = index + 1;
			}
			str = null;
			return false;
		}
	}
}
