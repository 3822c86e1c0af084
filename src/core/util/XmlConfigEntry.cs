/*
 * Builds a tree of named string settings from an XML document, where each element becomes an entry
 * whose value comes from its "value" attribute or from its only text child. Lookups split a
 * colon-separated path and follow child names down from the entry they are called on. Typed
 * getters fall back to a default when the path is absent, and most setters create missing entries
 * along the way. The tree can be written back out as XML, with each value stored as an attribute.
 * When the tree is loaded from a file, a FileSystemWatcher reloads the same instance in place
 * after each write and then calls the optional reload handler.
 */
namespace core.util {
	/**
	 * Easy access class to handle Xml files as configuration files.
	 * Provides xpath-like entry acces to passed parameters: "root:path:param"
	 * 
	 * Usage:
	 *   XmlConfigEntry.CreateFromFile(@"file.xml") will create a root-element containing all settings of the file. Sub-entries passed eg. via "[root]:service:param" will get the setting 
	 */
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml;

	using System.IO;

	using core.util;

	public class XmlConfigEntry {

		/// <summary>
		/// Separates the names in a query path, so "service:port" means the child "service" and
		/// then that child's own child "port".
		/// </summary>
		protected const char m_QuerySeparator = ':';

		protected string m_SourcePath = null;
		protected string m_Name = string.Empty;
		protected string m_Value = string.Empty;
		protected EventHandler m_ReloadHandler;
		protected FileSystemWatcher m_Watcher;
		/// <summary>
		/// Maps a name to one child for lookups, while m_SubItems keeps every child in order,
		/// including repeated names, and is what GetXMLTree writes. Add and the indexer setter
		/// replace the dictionary slot but append to the list.
		/// </summary>
		protected Dictionary<string, XmlConfigEntry> m_SubEntries;
		protected List<XmlConfigEntry> m_SubItems;

		public List<XmlConfigEntry> SubItems {
			get { return m_SubItems;  }
		}
		
		public string Name {
			get { return m_Name; }
			set { m_Name = value; }
		}

		public string Value {
			get { return m_Value; }
			set { m_Value = value; }
		}

		/// <summary>
		/// Case-insensitive "1", "true" and "on" read as true, and anything else, including an
		/// empty value, reads as false. The setter stores "1" or "0".
		/// </summary>
		public bool BoolValue {
			get {
				string value = m_Value.ToLower();
				return (value == "1" || value == "true" || value == "on");
			}
			set {
				m_Value = value ? "1" : "0";
			}
		}

		public int IntValue {
			get {
				int parsed = 0;
				StringFormat.TryParseInt(m_Value, out parsed);
				return parsed;
			}
			set {
				m_Value = value.ToString();
			}
		}

		public Char CharValue {
			get {
				// An empty value gives '\0', which is also GetCharValue's default for a missing
				// path.
				return m_Value.Length > 0 ? m_Value[0] : '\x0';
			}
			set {
				m_Value = value.ToString();
			}
		}

		public XmlConfigEntry this[string name] {
			get {
				XmlConfigEntry result = null;
				// Returns null for an unknown name instead of throwing, and GetEntry and
				// CreatePath test for that null.
				lock (m_SubEntries) m_SubEntries.TryGetValue(name, out result);
				return result;
			}
			set {
				lock (m_SubEntries) { m_SubEntries[name] = value; m_SubItems.Add(value); }
			}
		}

		public XmlConfigEntry() {
			this.m_SubEntries = new Dictionary<string, XmlConfigEntry>();
			this.m_SubItems = new List<XmlConfigEntry>();
		}

		public XmlConfigEntry(string name, string value) : this() {
			this.m_Name = name;
			this.m_Value = value;
		}

		public XmlConfigEntry(string xml) : this() {
			XmlDocument doc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while parsing.
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			this.Load(doc);
		}

		public XmlConfigEntry(XmlDocument doc) : this() {
			this.Load(doc);
		}

		public XmlConfigEntry(XmlNode node) :this() {
			this.Load(node);
		}

		protected void Load(string xml) {
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);
			this.Load(doc);
		}

		protected void Load(XmlDocument doc) {
			// Only an XML declaration in first position is skipped; any other first node is loaded
			// as the root.
			XmlNode curNode = doc.FirstChild;
			if (curNode.NodeType == XmlNodeType.XmlDeclaration)
				this.Load(curNode.NextSibling);
			else
				this.Load(curNode);
		}

		protected void Load(XmlNode node) {
			this.m_Name = node.Name;

			// Parameter-node with value-attribute or Parameter-node with containing only text without child-nodes
			if (node.Attributes["value"] != null) {
				this.m_Value = node.Attributes["value"].Value;
			} else {
				this.m_Value = string.Empty;
				if (node.HasChildNodes)
					if (node.FirstChild == node.LastChild)
						if (node.FirstChild.NodeType == XmlNodeType.Text)
							this.m_Value = node.FirstChild.InnerText;
			}


			lock (m_SubEntries) {
				// Clearing first makes a reload replace the old children instead of merging with
				// them.
				this.m_SubEntries.Clear();
				this.m_SubItems.Clear();
				XmlConfigEntry cfgEntry;
				foreach (XmlNode childNode in node.ChildNodes) {
					if (childNode.NodeType == XmlNodeType.Element) {
						cfgEntry = new XmlConfigEntry(childNode);
						// With repeated element names, only the first is reachable by name, but
						// every one is kept in m_SubItems.
						if (!this.m_SubEntries.ContainsKey(childNode.Name))
							this.m_SubEntries[childNode.Name] = cfgEntry;
						this.m_SubItems.Add(cfgEntry);
					}
				}
			}
		}

		/// <summary>
		/// Example: "service:port" resolves to this["service"]["port"]. If any name is missing, the
		/// loop breaks early and the method returns null.
		/// </summary>
		public XmlConfigEntry GetEntry(string queryPath) {
			string[] keys = queryPath.Split(m_QuerySeparator);
			XmlConfigEntry entry = this;
			int i = 0;
			lock (m_SubEntries) {
				for (; i < keys.Length; ++i) {
					if (entry[keys[i]] != null)
						entry = entry[keys[i]];
					else
						break;
				}
			}

			// i reaches keys.Length only when every name along the path was found.
			return (i == keys.Length) ? entry : null;
		}

		public string GetValue(string queryPath, string defaultIfMissing) {
			XmlConfigEntry entry = this.GetEntry(queryPath);
			return (entry != null) ? entry.Value : defaultIfMissing;
		}

		public string GetValue(string queryPath) {
			return this.GetValue(queryPath, string.Empty);
		}

		public bool GetBoolValue(string queryPath, bool defaultIfMissing) {
			XmlConfigEntry entry = this.GetEntry(queryPath);
			return (entry != null) ? entry.BoolValue : defaultIfMissing;
		}

		public bool GetBoolValue(string queryPath) {
			return this.GetBoolValue(queryPath, false);
		}

		public int GetIntValue(string queryPath, int defaultIfMissing) {
			XmlConfigEntry entry = this.GetEntry(queryPath);
			return (entry != null) ? entry.IntValue : defaultIfMissing;
		}

		public int GetIntValue(string queryPath) {
			return this.GetIntValue(queryPath, 0);
		}

		public char GetCharValue(string queryPath, char defaultIfMissing) {
			XmlConfigEntry entry = this.GetEntry(queryPath);
			return (entry != null) ? entry.CharValue : defaultIfMissing;
		}

		public char GetCharValue(string queryPath) {
			return this.GetCharValue(queryPath, '\x0');
		}

		/// <summary>
		/// When createPathIfNotExists is false, a missing path is left alone and the value is
		/// dropped.
		/// </summary>
		public void SetValue(string queryPath, string value, bool createPathIfNotExists) {
			XmlConfigEntry entry = this.GetEntry(queryPath);
			if (entry != null)
				entry.Value = value;
			else if (createPathIfNotExists)
				this.CreatePath(queryPath).Value = value;
		}

		public void SetValue(string queryPath, string value) {
			this.SetValue(queryPath, value, true);
		}

		/// <summary>
		/// The bool, int and char overloads always create a missing path.
		/// </summary>
		public void SetValue(string queryPath, bool value) {
			XmlConfigEntry entry = this.GetEntry(queryPath);
			if (entry == null)
				entry = this.CreatePath(queryPath);
			entry.BoolValue = value;
		}

		public void SetValue(string queryPath, int value) {
			XmlConfigEntry entry = this.GetEntry(queryPath);
			if (entry == null)
				entry = this.CreatePath(queryPath);
			entry.Value = value.ToString();
		}

		public void SetValue(string queryPath, char value) {
			XmlConfigEntry entry = this.GetEntry(queryPath);
			if (entry == null)
				entry = this.CreatePath(queryPath);
			entry.Value = value.ToString();
		}

		/// <summary>
		/// Example: for "a:b" where only "a" exists, it finds "a", adds "b" with an empty value and
		/// returns "b". New intermediate entries also get empty values.
		/// </summary>
		public XmlConfigEntry CreatePath(string queryPath) {
			string[] keys = queryPath.Split(m_QuerySeparator);
			XmlConfigEntry entry = this, childEntry;
			for (int i = 0; i < keys.Length; ++i) {
				childEntry = entry[keys[i]];
				if (childEntry == null)
					entry.Add(keys[i], string.Empty);
				entry = entry[keys[i]];
			}
			return entry;
		}

		public XmlConfigEntry Add(string name, string value) {
			XmlConfigEntry entry = new XmlConfigEntry(name, value);
			lock (m_SubEntries) {
				this.m_SubEntries[name] = entry;
				this.m_SubItems.Add(entry);
			}
			return entry;
		}

		public XmlNode GetXMLTree() {
			XmlDocument doc = new XmlDocument();
			return this.GetXMLTree(doc);
		}

		protected XmlNode GetXMLTree(XmlDocument doc) {
			// Entries with an empty value get no attribute, so a value read from element text is
			// written back as a "value" attribute.
			XmlNode node = doc.CreateNode(XmlNodeType.Element, this.Name, string.Empty);
			if (this.Value != string.Empty) {
				XmlAttribute attrib = (doc.CreateNode(XmlNodeType.Attribute, "value", string.Empty) as XmlAttribute);
				attrib.Value = this.Value;
				node.Attributes.Append(attrib);
			}
			lock (m_SubEntries) {
				foreach (XmlConfigEntry entry in this.m_SubItems) {
					node.AppendChild(entry.GetXMLTree(doc));
				}
			}
			return node;
		}

		public string GetXmlText() {
			// Returns only the root element's markup, without an XML declaration.
			XmlNode node = GetXMLTree();
			return node.OuterXml;
		}

		/// <summary>
		/// The file is parsed before the watcher is created, so a read or parse failure throws
		/// before any watching starts. The watcher watches only this file name and reacts only to
		/// last-write changes.
		/// </summary>
		protected void LoadFromFile(string path, EventHandler reloadHandler) {
			this.Load(File.ReadAllText(path));
			m_SourcePath = path;
			m_ReloadHandler = reloadHandler;
			var watcher = m_Watcher = new FileSystemWatcher(Path.GetDirectoryName(path), Path.GetFileName(path));
			watcher.NotifyFilter =  NotifyFilters.LastWrite;
			watcher.EnableRaisingEvents = true;
			watcher.Changed += new FileSystemEventHandler(watcher_Changed);
		}

		protected void watcher_Changed(object sender, FileSystemEventArgs e) {
			// A file still being written may not be readable or parseable yet; the tree then stays
			// as it was until a later change event loads the file.
			try {
				this.Load(File.ReadAllText(m_SourcePath));
			} catch (IOException) {
				return;
			} catch (XmlException) {
				return;
			}
			// The handler runs only after a successful reload, on the watcher's event thread, with
			// this root entry as the sender.
			if (m_ReloadHandler != null)
				m_ReloadHandler(this, System.EventArgs.Empty);
		}


		public static XmlConfigEntry CreateFromFile(string path) {
			return CreateFromFile(path, null);
		}

		/// <summary>
		/// Starts from an empty entry, because LoadFromFile fills in the name, value and children
		/// from the file's root element.
		/// </summary>
		public static XmlConfigEntry CreateFromFile(string path, EventHandler reloadHandler) {
			XmlConfigEntry cfgEntry = new XmlConfigEntry();
			cfgEntry.LoadFromFile(path, reloadHandler);
			return cfgEntry;
		}

	}
}
