/*
 * Holds a user's configuration as a tree of `XmlConfigEntry` nodes under `m_Root` and forwards
 * every typed get and set to that tree. `ReadData` and `SaveData` are empty hooks for subclasses
 * that load and persist the tree. Only the parameterless constructor creates `m_Root`. The user
 * constructor leaves that to `ReadData`, so an overriding `ReadData` has to assign it before any
 * getter runs.
 */
using core.system;

namespace core.util {
    public class SystemConfigEntries {
        /// <summary>
        /// Query path "decimal" for the decimal separator setting.
        /// </summary>
        public const string DecimalSeparator = "decimal";
    }

    public class SIUserConfig {
        /// <summary>
        /// Root of the configuration tree. Every query path is resolved against it.
        /// </summary>
        protected XmlConfigEntry m_Root;
        protected ISystemUser m_User;

        public SIUserConfig() {
            // Empty root named "config".
            m_Root = new XmlConfigEntry("config", string.Empty);
        }

        public SIUserConfig(ISystemUser user) {
            // The user is set before `ReadData` runs, so an override can use `m_User`.
            SetUser(user);
            ReadData();
        }

        public void SetUser(ISystemUser user) {
            m_User = user;
        }

        public virtual void ReadData() {
        }

        public virtual void SaveData() {
        }

        /// <summary>
        /// Returns `defaultIfMissing` when the path is absent. The overload without a default
        /// leaves that case to `XmlConfigEntry`.
        /// </summary>
        public string GetValue(string queryPath, string defaultIfMissing) {
            return m_Root.GetValue(queryPath, defaultIfMissing);
        }

        public string GetValue(string queryPath) {
            return m_Root.GetValue(queryPath);
        }

        public bool GetBoolValue(string queryPath, bool defaultIfMissing) {
            return m_Root.GetBoolValue(queryPath, defaultIfMissing);
        }

        public bool GetBoolValue(string queryPath) {
            return m_Root.GetBoolValue(queryPath);
        }

        public int GetIntValue(string queryPath, int defaultIfMissing) {
            return m_Root.GetIntValue(queryPath, defaultIfMissing);
        }

        public int GetIntValue(string queryPath) {
            return m_Root.GetIntValue(queryPath);
        }

        public char GetCharValue(string queryPath, char defaultIfMissing) {
            return m_Root.GetCharValue(queryPath, defaultIfMissing);
        }

        public char GetCharValue(string queryPath) {
            return m_Root.GetCharValue(queryPath);
        }

        public void SetValue(string queryPath, string value) {
            m_Root.SetValue(queryPath, value);
        }

        public void SetValue(string queryPath, bool value) {
            m_Root.SetValue(queryPath, value);
        }

        public void SetValue(string queryPath, int value) {
            m_Root.SetValue(queryPath, value);
        }

        public void SetValue(string queryPath, char value) {
            m_Root.SetValue(queryPath, value);
        }
    }
}
