// Small working replacement of I2 Localization: ScriptLocalization.Get reads the terms of
// Resources/I2Languages.csv (one `TERM,text` a line) once and returns the term's text.
using System;
using System.Collections.Generic;
using System.IO;

namespace I2.Loc {

	public static class ScriptLocalization {
		static Dictionary<string, string> terms;

		public static string Get(string term) {
			if (terms == null) {
				terms = new Dictionary<string, string>();
				foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv"))) {
					string[] cells = line.Split(',', 2);
					terms[cells[0]] = cells[1];
				}
			}
			return terms[term];
		}
	}
}
