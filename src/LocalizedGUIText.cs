using UnityEngine;

public class LocalizedGUIText : MonoBehaviour 
{
	public string localizedKey = "INSERT_KEY_HERE"; // The key to use to lookup the localized value
	
	private void Start() 
	{
		LanguageManager thisLanguageManager = LanguageManager.Instance;
		// This subscribes for later language changes, then applies the current language at once so
		// the text is correct from the start.
		thisLanguageManager.OnChangeLanguage += new ChangeLanguageEventHandler(OnChangeLanguage);
		this.OnChangeLanguage(thisLanguageManager);
	}
	
	private void OnChangeLanguage(LanguageManager thisLanguageManager) 
	{
		// Lookup the key in the resource table
		guiText.text = LanguageManager.Instance.GetTextValue(localizedKey);
	}
}
