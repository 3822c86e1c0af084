using System.Globalization;
using core.application;

namespace core.res {
	/// <summary>
	/// Summary description for TextResolver.
	/// </summary>
	public class TextResolver : IGUITextResolver {
		protected static TextResolver m_Default;
		/// <summary>
		/// The default resolver is created lazily for English on first use. The check is not
		/// locked, so concurrent first calls may each build one instance.
		/// </summary>
		public static TextResolver Default { get { if (m_Default == null) m_Default = new TextResolver(GUITextManager.ConstId.English); return m_Default; } }

		protected int m_Language = 0;

		/// <summary>
		/// Creates a new text resolver with the given language id.
		/// </summary>
		/// <param name="language">The language used with the resolver.</param>
		public TextResolver(int language) {
			m_Language = language;
		}

		/// <summary>
		/// Numbers are always formatted with the invariant culture, whatever the resolver's
		/// language.
		/// </summary>
		public System.Globalization.NumberFormatInfo NumberFormatInfo {
			get {
				return System.Globalization.NumberFormatInfo.InvariantInfo;
			}
		}

		/// <summary>
		/// Gets the language id if the resolver.
		/// </summary>
		public int LanguageId { get { return m_Language; } }

		/// <summary>
		/// Resolves the given text.
		/// </summary>
		/// <param name="resource">The text resource to get the text for.</param>
		/// <returns>A text in the same language as the language specified
		/// when the resolver was created.</returns>
		public string Str(IGUIText resource) {
			// The resource resolves itself against this resolver. A null resource throws here.
			return resource.GetString(this);
		}

		/// <summary>
		/// Resolves the given text.
		/// </summary>
		/// <param name="id">The id of the text to get.</param>
		/// <returns>A text in the same language as the language specified
		/// when the resolver was created.</returns>
		public string Str(string id) {
			// The lookup goes through the current application's text manager, so an application
			// instance must exist when this is called.
			return CurrentApplication.Instance.GUITextManager.GetString(m_Language, id);
		}
	}
}
