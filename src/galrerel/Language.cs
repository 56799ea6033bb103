using System;
using System.Collections.Generic;
using UnityEngine;

namespace galrerel
{
	/// <summary>
	/// A language the texts are shown in, named by its two-letter code.
	/// </summary>
	public class Locale
	{
		public readonly string LanguageCode;

		public Locale(string _languageCode)
		{
			LanguageCode = _languageCode;
		}
	}

	/// <summary>
	/// The text table: a key a line, tab-separated, one column for each language code named in the
	/// first line, English first. Texts come from the system language's column when the table has one,
	/// else from English.
	/// </summary>
	public static class Language
	{
		private static readonly Dictionary<string, string> texts = new Dictionary<string, string>();
		private static Locale currentLocale = new Locale("en");

		/// <summary>
		/// Loads the table from a TextAsset in Resources; a null language code takes the system
		/// language.
		/// </summary>
		public static void Load(string _resourcePath, string _languageCode)
		{
			texts.Clear();
			TextAsset table = Resources.Load(_resourcePath) as TextAsset;
			if (table == null)
			{
				Debug.LogError("Language table not found: " + _resourcePath);
				return;
			}

			string[] lines = table.text.Replace("\r", string.Empty).Split('\n');
			List<string> codes = new List<string>(lines[0].Split('\t'));
			int column = codes.IndexOf(_languageCode ?? SystemLanguageCode());
			if (column < 1)
			{
				column = 1;
			}
			currentLocale = new Locale(codes[column]);

			for (int i = 1; i < lines.Length; i++)
			{
				string[] cells = lines[i].Split('\t');
				if (cells[0].Length == 0)
				{
					continue;
				}
				string text = column < cells.Length && cells[column].Length > 0 ? cells[column] : cells[Math.Min(1, cells.Length - 1)];
				texts[cells[0]] = text.Replace("\\n", "\n");
			}
		}

		/// <summary>
		/// The text for a key; a key the table lacks gives back the key itself.
		/// </summary>
		public static string Get(string _key)
		{
			string text;
			return _key != null && texts.TryGetValue(_key, out text) ? text : _key;
		}

		public static Locale GetCurrentLocale()
		{
			return currentLocale;
		}

		private static string SystemLanguageCode()
		{
			switch (Application.systemLanguage)
			{
				case SystemLanguage.German: return "de";
				case SystemLanguage.French: return "fr";
				case SystemLanguage.Spanish: return "es";
				case SystemLanguage.Italian: return "it";
				case SystemLanguage.Japanese: return "ja";
				case SystemLanguage.Thai: return "th";
				default: return "en";
			}
		}
	}
}
