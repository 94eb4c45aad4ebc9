// Replacement for the localisation plug-in: one key=value text file per language in
// Resources/Localization, and a texture per language and key in Resources/Localization/<code>/.
using System.Collections.Generic;
using UnityEngine;

public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

public class LanguageManager {
	static LanguageManager instance;
	readonly Dictionary<string, string> texts = new Dictionary<string, string>();
	string language;

	public event ChangeLanguageEventHandler OnChangeLanguage;

	public static LanguageManager Instance {
		get {
			if (instance == null) {
				instance = new LanguageManager();
				instance.Load("en");
			}
			return instance;
		}
	}

	// Loads the language where it has a file (an unknown code keeps the current one), then tells the listeners.
	public void ChangeLanguage(string language) {
		Load(language);
		if (OnChangeLanguage != null)
			OnChangeLanguage(this);
	}

	void Load(string code) {
		TextAsset file = Resources.Load("Localization/" + code) as TextAsset;
		if (file == null)
			return;
		language = code;
		texts.Clear();
		foreach (string line in file.text.Split('\n')) {
			int eq = line.IndexOf('=');
			if (eq > 0)
				texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
		}
	}

	// Null for an unknown key.
	public string GetTextValue(string key) {
		string value;
		return texts.TryGetValue(key, out value) ? value : null;
	}

	public Texture GetTexture(string key) {
		return Resources.Load("Localization/" + language + "/" + key) as Texture;
	}
}
