using System.Xml;

namespace core.util
{
	/// <summary>
	/// Shortcuts for building XML documents.
	/// </summary>
	public class XmlServices
	{
		private XmlServices()
		{
		}

		/// <summary>
		/// Appends a new element with the given name to the parent node and returns it.
		/// </summary>
		public static XmlElement AddElement(XmlNode parent, string name)
		{
			XmlDocument document = parent as XmlDocument ?? parent.OwnerDocument;
			return (XmlElement)parent.AppendChild(document.CreateElement(name));
		}

		public static XmlAttribute AddAttribute(XmlElement element, string name, string value)
		{
			XmlAttribute attribute = element.OwnerDocument.CreateAttribute(name);
			attribute.Value = value;
			return element.Attributes.Append(attribute);
		}
	}
}
