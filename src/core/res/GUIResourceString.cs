/*
 * Builds localized text lazily. It keeps either a resource id or another IGUIText, together with
 * format arguments. Only when GetString is called does it look up the base text for the resolver's
 * language and fill it in with String.Format. Arguments that are themselves IGUIText are resolved
 * with the same resolver first, so texts can be nested.
 */
using System;
using System.Collections;
using core.res;
using core.application;

namespace core.res {

	public class GUIResourceString: IGUIText {

		protected String m_ResourceId;

		protected IGUIText m_Resource;

		protected ArrayList m_Parameters;

		public string ResourceId => m_ResourceId;

		protected ArrayList Parameters => m_Parameters;

		/// <summary>
		/// Empty only when the id is null or empty and no inner text is set; GetString then returns
		/// an empty string without any lookup.
		/// </summary>
		public bool IsEmpty => (m_ResourceId == String.Empty || m_ResourceId == null) && m_Resource == null;

		public static readonly GUIResourceString Empty = new GUIResourceString();

		public GUIResourceString() {
			m_Parameters = new ArrayList();
		}

		public GUIResourceString(string resId, params object[] parameters): this() {
			m_ResourceId = resId;
			m_Parameters.AddRange(parameters);
		}

		public GUIResourceString(IGUIText resource, params object[] parameters): this() {
			m_Resource = resource;
			m_Parameters.AddRange(parameters);
		}
 
		public String GetString(IGUITextResolver resolver) {
			if (IsEmpty) return String.Empty;
			string s;
			try {
				if(m_Resource!=null) s=m_Resource.GetString(resolver);
				else s=application.CurrentApplication.Instance.GUITextManager.GetString(resolver.LanguageId,m_ResourceId);
				if (m_Parameters!=null) {
					object[] args=new object[m_Parameters.Count];
					m_Parameters.CopyTo(args);
					for (int i=0; i<m_Parameters.Count; i++) {
						object o=m_Parameters[i];
						// Parameters are resolved into the copy, so the stored texts stay for later
						// calls in other languages.
						if (o is IGUIText) args[i]=((IGUIText)o).GetString(resolver);
					}
					// For example, a base text "{0} of {1}" with the parameters 3 and a GUIString
					// "items" gives "3 of items".
					s=String.Format(s,args);
				}
			}
			catch (Exception) {
				// Any failure, such as no application instance being set, a failed lookup or a
				// format string that asks for more arguments than were given, yields an empty
				// string instead of an exception.
				s=String.Empty;
			}
			return s;
		}
	
		public override string ToString() {
			// Uses the default resolver, so the language comes from TextResolver.Default.
			return TextResolver.Default.Str(this);
		}
	}
}
