/*
 * Keeps id-to-text tables per language number, each read from the XML file named after that number
 * under CurrentApplication.Instance.ResourceRoot. The tables are cached in m_Languages, and every
 * cache access takes a lock on it. GetString looks an id up in the requested language and then in
 * English, which the constructor loads first. A successfully parsed file gets a FileSystemWatcher
 * only once per process, because m_WatchList is static. A write to that file reloads the language
 * into the cache through LangFileChanged and Reload.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Specialized;
using System.Collections.Generic;

using core.util;
using core.application;

namespace core.res
{
	public class GUITextManager {

	  public struct ConstId {
      public static int English = 1;
    }

    protected Dictionary<int, NameValueCollection> m_Languages;
    protected NameValueCollection m_English;

    protected static ArrayList m_WatchList = new ArrayList();

    public GUITextManager()
		{
      m_Languages = new Dictionary<int, NameValueCollection>();
      m_English = LoadLanguage(ConstId.English);
		  m_Languages[ConstId.English] = m_English; // dont load this file again
    }

    public NameValueCollection LanguageData(int lang, bool forceLoad) {
      lock (m_Languages) {
        // With forceLoad the file is read again but the result is not stored, so the cache keeps
        // its older copy.
        return forceLoad || !m_Languages.ContainsKey(lang) ?
          LoadLanguage(lang) : m_Languages[lang];
      }
    }

    protected NameValueCollection LoadLanguage(int lang)
    {
      NameValueCollection langCollection = new NameValueCollection();
      string resFile = CurrentApplication.Instance.ResourceRoot +
        lang + ".xml";

      if (File.Exists(resFile)) {
        try {
          XmlDocument xd = new XmlDocument();
          xd.Load(resFile);

          // Takes the second top-level node, after the declaration, as the root and reads the id
          // and value attributes of each child element; a missing file yields an empty collection.
          for (XmlNode n = xd.FirstChild.NextSibling.FirstChild; n != null; n = n.NextSibling) {
            if (n.NodeType == XmlNodeType.Element) {
              string strid = n.Attributes["id"].Value;
              string strvalue = n.Attributes["value"].Value;
              langCollection[strid] = strvalue;
            }
          } // for

          if (!m_WatchList.Contains(lang)) {
            FileSystemWatcher watcher = new FileSystemWatcher(Path.GetDirectoryName(resFile),
              Path.GetFileName(resFile));

        	  watcher.NotifyFilter = NotifyFilters.LastWrite;
			      watcher.Changed += new FileSystemEventHandler(LangFileChanged); 
			      watcher.EnableRaisingEvents = true;
                
            m_WatchList.Add(lang);
          }
        }
        catch(Exception ex) {
          CurrentApplication.Instance.EventLog.Log(ex, "res");
          // On a parse or watcher failure the error is logged, and the cached table, if there is
          // one, is returned instead of the partly filled one.
          if (m_Languages.ContainsKey(lang)) langCollection = m_Languages[lang];
        }
      }

      return langCollection;
    }

    public string GetString(int lang, string id)
    {
      NameValueCollection nvc;
      lock (m_Languages) {
        if (!m_Languages.ContainsKey(lang)) {
          m_Languages[lang] = LoadLanguage(lang);
        }
        nvc = m_Languages[lang];
      }
      // An id missing from both tables gives an empty string and a log entry rather than null.
      string resstr = nvc[id] != null ? nvc[id] : m_English[id];
      if (resstr == null) {
        resstr = string.Empty;
        CurrentApplication.Instance.EventLog.Log("Resource not found: " + id, "res");
      }
      return resstr;
    }

    public void Reload(int lang)
		{
		  lock (m_Languages) m_Languages[lang] = LoadLanguage(lang);
		}

    public void SaveLanguage(int langId, NameValueCollection langData)
    {
      XmlDocument xd = new XmlDocument();
      xd.AppendChild(xd.CreateXmlDeclaration("1.0", "", "yes"));
      
      XmlElement resourcesElement = XmlServices.AddElement(xd, "resources");
      
      foreach (string id in langData.Keys) {
        string val = langData[id] == null ? "" : langData[id];
        // Empty and null values are left out of the file, yet the cache receives langData as
        // passed, with the empty values included.
        if (val != "") {
          XmlElement textElement = XmlServices.AddElement(resourcesElement, "text");
          XmlServices.AddAttribute(textElement, "id", id);
          XmlServices.AddAttribute(textElement, "value", val);
        }
      }

      xd.Save(CurrentApplication.Instance.ResourceRoot + langId + ".xml");
      lock (m_Languages) m_Languages[langId] = langData;
    }

    private void LangFileChanged(object sender, FileSystemEventArgs e)
    {
      int lang = 0;
      StringFormat.TryParseInt(Path.GetFileNameWithoutExtension(e.Name), out lang);
      if (lang != 0) Reload(lang);
    }

	}
}
