/*
 * Awake parses Resources/settings.xml into two statics: ForMobile as a bool and exitGame as text.
 * A missing file or node makes Awake throw.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// Reads the game's settings (Resources/settings.xml) at Awake.
/// </summary>
public class LoadXML : MonoBehaviour
{
	public static bool ForMobile;
	public static string exitGame = "";

	void Awake()
	{
		TextAsset settings = Resources.Load("settings") as TextAsset;
		XmlDocument xml = new XmlDocument();
		xml.LoadXml(settings.text);
		ForMobile = bool.Parse(xml.SelectSingleNode("settings/ForMobile").InnerText);
		exitGame = xml.SelectSingleNode("settings/exitGame").InnerText;
	}
}
