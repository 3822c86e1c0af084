/*
 * Gives static access to the selection configuration read from selection\bin\selection.xml under
 * the application root. The file is loaded on the first use of Root and kept. The excluded SFP
 * list is built from the hru:excludeSFP entry on first request, and rebuilt after Reloaded clears
 * it.
 */
using System;
using System.Collections.Generic;
using core.util;
using core.application;

namespace madam.selection
{
    public class SelectionConfig
    {
        protected static XmlConfigEntry m_Config;
        protected static List<string> m_HRUExcludedSFPItems;

        private SelectionConfig()
        {
        }

        public static XmlConfigEntry Root
        {
            get
            {
                if (m_Config == null)
                {
                    try
                    {
                        m_Config = XmlConfigEntry.CreateFromFile(CurrentApplication.Instance.AbsoluteRoot + @"selection\bin\selection.xml", new EventHandler(Reloaded));
                    }
                    catch
                    {
                        // Any failure while loading falls back to an empty entry, which is cached
                        // too, so the file is not retried.
                        m_Config = new XmlConfigEntry();
                    }
                }
                return m_Config;
            }
        }

        protected static void Reloaded(object sender, EventArgs args)
        {
            m_HRUExcludedSFPItems = null;
        }

        public static List<string> HRUExcludedSFPItems
        {
            get
            {
                if (m_HRUExcludedSFPItems == null)
                {
                    m_HRUExcludedSFPItems = new List<string>();
                    XmlConfigEntry entry = Root.GetEntry("hru:excludeSFP");
                    // When GetEntry returns null the list stays empty, and it is still cached.
                    if (entry != null)
                    {
                        foreach (XmlConfigEntry item in entry.SubItems)
                            m_HRUExcludedSFPItems.Add(item.Value);
                    }
                }
                        
                return m_HRUExcludedSFPItems;
            }
        }
    }
}
