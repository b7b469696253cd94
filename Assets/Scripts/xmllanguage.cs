/*
 * Loads the words of one language from an XML text asset and answers lookups by key. Awake
 * publishes the component as the static instance, keeps it across scene loads and calls
 * Select_Language_. That method maps the saved choice to an XML tag, IsFound checks the tag
 * exists, and Reader fills languages. GetLanguageWord then reads languages at currentLanguage,
 * reshapes Arabic text and writes missing keys to a file.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
using ArabicSupport;
using System;
using System.IO;


public class xmllanguage : MonoBehaviour
{
	public static xmllanguage instance;
	public TextAsset dictionary;
	public string languageName;
	/// <summary>
	/// This indexes languages, not the numbered list below; only the selected language is loaded,
	/// so with one matching element the only valid value is 0.
	/// </summary>
	public int currentLanguage;
	string languagetag;
    string button2 ;

	public bool tashkeel = true;
	public bool hinduNumbers = true;
	
	
	
	void Awake ()
	{
		instance = this;
		
		DontDestroyOnLoad(this.gameObject);
		Select_Language_();
	}
	
	
	public string text;
	

	public string GetLanguageWord (string word_)
	{
		string word = null;
		// currentLanguage must be below languages.Count; when the tag was missing, languages is
		// empty and this indexer throws.
		languages[currentLanguage].TryGetValue (word_, out word);
		// TryGetValue leaves word null when the key is absent, so a missing word is logged, recorded
		// and answered with a fixed placeholder.
		if (word == null) {
            Debug.Log("button1 not found" + word_);
            AppendDataToFile_("UnTranslatedWords", word_);
            return "not found";
        }
        if (languagetag == "Arabic") {
			// The two public flags are passed straight to ArabicFixer.Fix, so they can be switched
			// per component in the Inspector.
			return ArabicFixer.Fix (word, tashkeel, hinduNumbers);
		}
	
		return word;
	}


    public List<Dictionary<string,string>> languages = new List<Dictionary<string,string>>();
    private Dictionary<string,string> words;

    //0 = En
    //1 = Ita
    //2 = Fre
    //3 = Cha
    //4 = Rus
    //5 = Ger
    //6 = Spa
    //7 = Ind
    //8 = Ara
    //9 = por
    //10 = Hin
    //11 = urdu

    public void Select_Language_()
    {
        // Clearing first stops a repeat call from adding the new language after the old one, where
        // index 0 would still point at the old words.
        languages.Clear();

        // With no saved key GetInt returns -1, which falls to default and gives English, as does
        // any other value outside 0 to 11.
        switch (PlayerPrefs.GetInt("selected language" , -1))
        {
            case 0:
                languagetag = "English";
                break;
            case 1:
                languagetag = "Italian";
                break;

            case 2:
                languagetag = "French";
                break;
            case 3:
                languagetag = "Chinese";
                break;

            case 4:
                languagetag = "Russian";
                break;

            case 5:
                languagetag = "German";
                break;

            case 6:
                languagetag = "Spanish";
                break;

            case 7:
                languagetag = "Indonasian";
                break;

            case 8:
                languagetag = "Arabic";
                break;
            case 9:
                languagetag = "Portuguese";
                break;

            case 10:
                languagetag = "Hindi";
                break;

            case 11:
                languagetag = "Urdu";
                break;
            default :
                languagetag = "English";

                break;



        }
        if (IsFound(languagetag ))
        {
            Reader();
        }	else {
			Debug.LogError ("language not found");
		}
	}

    bool IsFound(string language_name )
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(dictionary.text);

        // Matching elements at any depth count, not just children of the root.
        XmlNodeList nodeList = doc.GetElementsByTagName(language_name); // xml tag name

        if (nodeList.Count  > 0) {
            return true;
        }
        
        return false;
    }

    void Reader ()
	{
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml (dictionary.text);
		XmlNodeList nodeList = doc.GetElementsByTagName (languagetag);

        // Each element with the language's name adds one dictionary, e.g.
        // <English><Play>Start</Play></English> gives Play → Start. Add throws on a repeated child
        // name, so names must be unique within each element.
        foreach (XmlNode languageValue in nodeList)
        {
            Debug.Log("languageValue: " + languageValue.Name);
            XmlNodeList childNodes = languageValue.ChildNodes;
            words = new Dictionary<string, string>();
            foreach (XmlNode subNode in childNodes)
            {
                words.Add(subNode.Name, subNode.InnerText);
            }
            languages.Add(words);
        }
		
	}


    public void AppendDataToFile_(string filename, string data_)
    {
         
        // Each word goes on its own line. AppendAllText creates the file but not the folder; with
        // no folder, or no right to write there, the word is only logged.
        try
        {
            File.AppendAllText(Application.dataPath  + "/AllObjectsNames/ " + filename + ".txt", data_ + "\n");
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
        {
            Debug.Log("could not record " + data_ + ": " + e.Message);
        }
         
    }


}

namespace SimpleJSON
{
    /// <summary>
    /// The seven tags run from 1 to 7, so the default value 0 matches none of them.
    /// </summary>
    public enum JSONBinaryTag : System.Int32
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7
    }
}
