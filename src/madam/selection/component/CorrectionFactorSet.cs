/*
 * Parses named multiplier factors from key and value pairs, then scales values by name, leaving a
 * value unchanged when it has no factor.
 */
using System;
using System.Collections.Generic;
using core.util;

namespace madam.selection.component
{
    class CorrectionFactorSet
    {
        public bool TryRead(string prefix, string name, string key, string value)
        {
            if (prefix == null) prefix = DefaultPrefix;
            // Example: with the default prefix and name "Flow", only the key "factor-Flow"
            // matches. This key test is case-sensitive, but stored names are looked up ignoring
            // case.
            if (key != prefix + name) return false;
            double factor;
            if (StringFormat.TryParseDouble(value, out factor))
            {
                // Reading the same name again overwrites the earlier factor. A failed parse
                // returns false and keeps the old factor.
                _factors[name] = factor;
                return true;
            }
            return false;
        }

        public double Apply(string name, double value)
        {
            double factor;
            // Example: a factor of 1.1 turns 200 into 220, and an unknown name returns 200
            // unchanged.
            if (!_factors.TryGetValue(name, out factor)) return value;
            return value * factor;
        }

        private const string DefaultPrefix = "factor-";
        private Dictionary<string, double> _factors = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
    }
}
