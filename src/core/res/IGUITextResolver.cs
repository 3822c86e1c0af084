/*
 * Resolves GUI text for one language id, from either an IGUIText resource or a string id, and
 * supplies number formatting.
 */
using core.system;
using System.Globalization;

namespace core.res
{
    public interface IGUITextResolver
    {
        NumberFormatInfo NumberFormatInfo{get;}
        
        int LanguageId { get; }

        string Str(IGUIText resource);

        string Str(string id);
    }
}
