using System;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Linq;
using System.Collections.Generic;

namespace Pelretro {
	public static class EM_String {

		/// <summary>
		///  Removes certain characters in a string e.g.
		/// "Example Company; Ltd" => "Example Company Ltd"
		/// </summary>
		/// <param name="Input">The string to proceed</param>
		/// <param name="CharsToRemove">characters to delete e.g. ";"</param>
		/// <returns>a string without the selected characters (in the example semicolon)</returns>
		public static string RemoveCharacters(this string Input, string CharsToRemove) {
			if(string.IsNullOrEmpty(Input)) { return string.Empty; }

			int len = 0;
			char[] output = new char[Input.Length];
			for(int i = 0; i < Input.Length; i++) {
				if(!CharsToRemove.Contains(Input[i])) {
					output[len++] = Input[i];
				}
			}
			return new string(output, 0, len);
		}

		// Replaces all variations of a newline in Input with Replacement
		public static string ReplaceEndOfLines(this string Input, string Replacement) {
			if(String.IsNullOrEmpty(Input)) { return string.Empty; }

			return Input
				.Replace("\r\n", Replacement)
				.Replace("\r", Replacement)
				.Replace("\n", Replacement);
		}

		// Removes all newlines on the end of a string
		public static string TrimEndNewLines(this String Input) {
			if(String.IsNullOrEmpty(Input)) { return string.Empty; }

			bool found = false;
			string trimmed = String.Empty;

			while(!found) {
				trimmed = Input.TrimEnd('\r', '\n');
				if(String.Equals(Input, trimmed)) {
					found = true;
				} else {
					Input = trimmed;
				}
			}

			return trimmed;
		}

		public static string ReplaceCaseInsensitive(this String Original, String Pattern, String Replacement) {
			if(String.IsNullOrEmpty(Original)) { return string.Empty; }

			int count = 0;
			int start = 0;
			int startNew = 0;
			int resultLength = 0;
			String UpperOriginal = Original.ToUpper();
			String UpperPattern = Pattern.ToUpper();

			resultLength = (Original.Length / Pattern.Length) * (Replacement.Length - Pattern.Length);

			char[] result = new char[Original.Length + Math.Max(0, resultLength)];

			while((startNew = UpperOriginal.IndexOf(UpperPattern, start)) != -1) {
				for(int i = start; i < startNew; i++) {
					result[count++] = Original[i];
				}
				for(int i = 0; i < Replacement.Length; i++) {
					result[count++] = Replacement[i];
				}
				start = startNew + Pattern.Length;
			}
			if(start == 0) {
				return Original;
			}
			for(int i = start; i < Original.Length; i++) {
				result[count++] = Original[i];
			}
			return new String(result, 0, count);
		}

		public static string SafeSubstring(this String Original, int StartIndex) {
			if(Original == null) { return ""; }
			return SafeSubstring(Original, StartIndex, Original.Length - StartIndex);
		}

		public static string SafeSubstring(this String Original, int StartIndex, int Length) {
			if(Original == null) { return ""; }
			if(StartIndex >= Original.Length) { return ""; }

			if(StartIndex + Length > Original.Length) {
				Length = Original.Length - StartIndex;
			}

			if(Length < 1) {
				return "";
			}

			return Original.Substring(StartIndex, Length);
		}

		public static string SafeRemove(this String Original, int startIndex) {
			if(Original == null) { return ""; }
			return SafeRemove(Original, startIndex, Original.Length - startIndex);
		}

		public static string SafeRemove(this String Original, int startIndex, int count) {
			if(Original == null) { return ""; }
			if(startIndex >= Original.Length) { return Original; }

			if(startIndex + count > Original.Length) {
				count = Original.Length - startIndex;
			}

			if(count < 1) {
				return Original;
			}

			return Original.Remove(startIndex, count);
		}

		public static int[] GetBracketPair(this String Original, string openingBracket, string closingBracket, int startPos) {
			return GetBracketPair(Original, openingBracket, closingBracket, startPos, '\0');
		}

		public static int[] GetBracketPair(this String Original, string openingBracket, string closingBracket, int startPos, char CommentSign) {
			bool found = false;
			bool isComment = false;
			int bracketCount = 0;

			int[] bracketPos = new int[] { -1, -1 };

			int quotationCounter = 0;

			//start checking at startPos
			for(int i = startPos; i < Original.Length; i++) {
				if(CommentSign != '\0') {
					if(Original[i] == 10) {
						string line = "";

						int lineEndPos = Original.IndexOf("\r\n", i);
						//we found a new line
						if(lineEndPos > -1) {
							//get the line
							line = Original.SafeSubstring(i + 1, lineEndPos - i - 1).TrimStart();
						} else {
							//get the rest of the data
							line = Original.SafeSubstring(i + 1, Original.Length - i - 1).TrimStart();
						}

						if(line.Length > 0) {
							//check if this line is a comment
							if(line[0] == CommentSign) {
								isComment = true;
							} else {
								isComment = false;
							}
						}

					}
				}
				if(!isComment) {
					if(Original[i] == '\"') {
						quotationCounter++;
					}
					//1_Ich glaube inside Quotations darf nicht gezählt werden
					if(quotationCounter % 2 == 0) {
						//found a opening bracket
						if(Original.SafeSubstring(i, openingBracket.Length).Equals(openingBracket)) {
							//record position of the first opening bracket
							if(bracketPos[0] == -1) {
								bracketPos[0] = i;
							}
							bracketCount++;
						}

						//found a closing bracket
						if(bracketPos[0] != -1 && Original.SafeSubstring(i, closingBracket.Length).Equals(closingBracket)) {
							found = true;
							bracketCount--;
						}

						//if brackets are balanced
						if(found && bracketCount == 0) {
							//record position of the first closing bracket and stop to search
							bracketPos[1] = i;
							return bracketPos;
						}
					}
				}
			}

			return bracketPos;
		}

		public static bool IsNumber(this String Original) {
			if(Original.Length == 0) { return false; }

			//hier ersetzen wir , in . weil beides zu float führt, auch wenn amerikanische schreibweise einträge enthalten. Zahl soll int bleiben!!!
			string valueStr = Original.Replace(',', '.');

			float next = 0.0f;
			if(float.TryParse(valueStr, out next)) {
				return true;
			}
			return false;
		}

		public static bool IsNumeric(this String Original) {
			if(Original.Length == 0) { return false; }

			if(System.Text.RegularExpressions.Regex.IsMatch(Original, "^[0-9]*$")) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Search's a pattern containing '*' (as opto '%') and '?'
		/// </summary>
		/// <param name="Original"></param>
		/// <param name="Pattern"></param>
		/// <returns></returns>
		public static bool IsLike(this String Original, String Pattern) {
			// Convert the pattern into an equvalent regular expression pattern.
			Pattern = Regex.Escape(Pattern).Replace(@"\*", ".*").Replace(@"\?", ".");

			// Apply the regular expression.
			return (Regex.IsMatch(Original, "^" + Pattern + "$", RegexOptions.IgnoreCase));
		}

	}
}
