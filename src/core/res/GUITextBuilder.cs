using System.Collections;
using System.Text;

namespace core.res {

	/// <summary>
	/// This object holds a array of strings and objects for deferred construction of strings.
	/// It might increase performance in cases where the string is never needed.
	/// </summary>
	public class GUITextBuilder : IGUIText {
		/// <summary>
		/// Items are kept unresolved until GetString; each may be an IGUIText or any object
		/// rendered via its ToString.
		/// </summary>
		protected ArrayList m_Objects;

		public GUITextBuilder() {
			m_Objects = new ArrayList();
		}
		public GUITextBuilder(params object[] parameters) {
			m_Objects = new ArrayList(parameters);
		}

		public void Append(object obj) {
			m_Objects.Add(obj);
		}

		public string GetString(IGUITextResolver resolver) { 
			StringBuilder ret = new StringBuilder();
			foreach(object o in m_Objects) {
				// Nested IGUIText items are resolved with the same resolver; a null item appends
				// nothing.
				if(o is IGUIText) {
					ret.Append(((IGUIText)o).GetString(resolver));
				} else {
					ret.Append(o);
				}
			}
			return ret.ToString();
		} 
		
		public bool IsEmpty {
			get { return m_Objects.Count == 0; }
		}

		/// <summary>
		/// Resolves through TextResolver.Default rather than any caller-specific resolver.
		/// </summary>
		public override string ToString() { 
			return TextResolver.Default.Str(this); 
		} 
	}
}
