/*
 * Wraps a fixed, untranslated text as an IGUIText; GetString ignores the resolver and returns the
 * text unchanged.
 */
using System;
using core.res;

namespace core.res {

	public class GUIString: IGUIText {

		protected String m_Text;

		public GUIString(String text) {
			m_Text = text;
		}

		public String GetString(IGUITextResolver resolver) {
			return m_Text;
		}

		public bool IsEmpty => m_Text == String.Empty;

		public override string ToString() {
			return m_Text;
		}
	}
}
