// The language files and LanguageManager.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LanguageTests {
	[Fact]
	public void EveryTextKeyIsInEachLanguageFile() {
		string root = Path.Combine(AppContext.BaseDirectory, "../../../..");
		string code = string.Concat(Directory.GetFiles(Path.Combine(root, "src"), "*.cs").Select(File.ReadAllText));
		string scenes = File.ReadAllText(Path.Combine(root, "host/Scenes.cs"));
		// Keys are the literal arguments of GetTextValue calls in src plus quoted Init.text names
		// in Scenes.cs; the lookahead drops Init.texture names, which are image paths rather than
		// text keys.
		string[] keys = Regex.Matches(code, "GetTextValue\\(\"([^\"]+)\"\\)").Select(m => m.Groups[1].Value)
			.Concat(Regex.Matches(scenes, "\"(Init\\.text(?!ure)\\w+)\"").Select(m => m.Groups[1].Value)).Distinct().ToArray();
		// Guards against the patterns silently matching nothing, which would let the loop below
		// pass vacuously.
		Assert.True(keys.Length > 40);
		foreach (string language in new string[] { "en", "es" }) {
			LanguageManager.Instance.ChangeLanguage(language);
			Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(LanguageManager.Instance.GetTextValue(key)), language + ": " + key));
		}
		// LanguageManager.Instance is shared, so English is restored for later tests.
		LanguageManager.Instance.ChangeLanguage("en");
	}

	[Fact]
	public void ChangeLanguageSwitchesTheTextsAndTellsTheScreenAndAnUnknownCodeKeepsThem() {
		// Starts the Init scene so Game.Show reflects the on-screen texts and textures.
		Game.Start("Init");
		int told = 0;
		ChangeLanguageEventHandler handler = manager => told++;
		LanguageManager.Instance.OnChangeLanguage += handler;
		LanguageManager.Instance.ChangeLanguage("es");
		Assert.Equal("Récord", LanguageManager.Instance.GetTextValue("Tablero.textHighScoreTittle"));
		Assert.Equal(1, told);
		Assert.Contains("GUIText \"Contrarreloj\"", Game.Show());
		Assert.Contains("GUITexture \"Localization/es/Init.textureSubtitle\"", Game.Show());

		// An unknown code must leave the Spanish texts in place.
		LanguageManager.Instance.ChangeLanguage("xx");
		Assert.Equal("Récord", LanguageManager.Instance.GetTextValue("Tablero.textHighScoreTittle"));
		Assert.Null(LanguageManager.Instance.GetTextValue("No.suchKey"));
		// Unsubscribing keeps this counter out of later language changes.
		LanguageManager.Instance.OnChangeLanguage -= handler;
		LanguageManager.Instance.ChangeLanguage("en");
	}
}
