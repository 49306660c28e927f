// Stand-in for I2 Localization's LocalizationManager: terms come from the CSV resource "I2Languages"
// (a TextAsset registered with Resources): a header row "Key,<language>,<language>,..." and one row
// per term. GetTranslation gives the term's cell for CurrentLanguage; an empty cell falls back to the
// first language with text for the term, as I2 does; no term, no such language or no text gives null.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        const string ResourceName = "I2Languages";

        /// <summary>The language column read; until set, the first language of the CSV.</summary>
        public static string CurrentLanguage
        {
            get
            {
                if (!string.IsNullOrEmpty(currentLanguage)) return currentLanguage;
                Load();
                return languages.Count > 0 ? languages[0] : currentLanguage;
            }
            set => currentLanguage = value;
        }

        static string currentLanguage;
        static string loadedText;
        static readonly List<string> languages = new List<string>();
        static readonly Dictionary<string, List<string>> terms = new Dictionary<string, List<string>>();

        public static string GetTranslation(string Term)
        {
            Load();
            if (Term == null || !terms.TryGetValue(Term, out var row)) return null;
            int column = languages.IndexOf(CurrentLanguage);
            if (column < 0) return null;
            string cell = column < row.Count && !string.IsNullOrEmpty(row[column]) ? row[column] : row.Find(c => !string.IsNullOrEmpty(c));
            return string.IsNullOrEmpty(cell) ? null : cell;
        }

        /// <summary>Reads the CSV resource again whenever its text changes (or it goes away).</summary>
        static void Load()
        {
            var asset = Resources.Load(ResourceName) as TextAsset;
            string text = asset != null ? asset.text : null;
            if (ReferenceEquals(text, loadedText)) return;
            loadedText = text;
            languages.Clear();
            terms.Clear();
            if (string.IsNullOrEmpty(text)) return;

            var rows = ParseCsv(text);
            if (rows.Count == 0) return;
            for (int i = 1; i < rows[0].Count; i++) languages.Add(rows[0][i].Trim());
            for (int r = 1; r < rows.Count; r++)
            {
                var row = rows[r];
                if (row.Count == 0 || string.IsNullOrEmpty(row[0]) || terms.ContainsKey(row[0])) continue;
                terms[row[0]] = row.GetRange(1, row.Count - 1);
            }
        }

        /// <summary>Comma-separated rows; a field in double quotes may hold commas, line breaks and "" for a quote.</summary>
        static List<List<string>> ParseCsv(string text)
        {
            var rows = new List<List<string>>();
            var row = new List<string>();
            var field = new StringBuilder();
            bool quoted = false, rowHasData = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c != '"') field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else quoted = false;
                    continue;
                }
                switch (c)
                {
                    case '"':
                        quoted = true;
                        rowHasData = true;
                        break;
                    case ',':
                        row.Add(field.ToString());
                        field.Clear();
                        rowHasData = true;
                        break;
                    case '\r':
                        break;
                    case '\n':
                        if (rowHasData || field.Length > 0) { row.Add(field.ToString()); rows.Add(row); }
                        row = new List<string>();
                        field.Clear();
                        rowHasData = false;
                        break;
                    default:
                        field.Append(c);
                        rowHasData = true;
                        break;
                }
            }
            if (rowHasData || field.Length > 0) { row.Add(field.ToString()); rows.Add(row); }
            return rows;
        }
    }
}
