using System.Xml;
using Galdanor.Util;

namespace Galdanor.Appleman
{
    /// <summary>
    /// Persistent configuration
    /// </summary>
    internal class ProgramConfig
    {
        /// <summary>
        /// Last windows geometry
        /// </summary>
        private int m_LastWindowWidth;
        
        /// <summary>
        /// Last windows geometry
        /// </summary>
        private int m_LastWindowHeight;

        /// <summary>
        /// Constructor, initialize to default
        /// </summary>
        public ProgramConfig()
        {
            InitDefault();
        }

        /// <summary>
        /// Last windows geometry
        /// </summary>
        public int LastWindowWidth
        {
            get { return m_LastWindowWidth; }
            set { m_LastWindowWidth = value; }
        }
        public int LastWindowHeight
        {
            get { return m_LastWindowHeight; }
            set { m_LastWindowHeight = value; }
        }

        /// <summary>
        /// Reinitialize all with default values
        /// </summary>
        public void InitDefault()
        {
            // -1 marks that no window size is stored yet.
            m_LastWindowWidth = -1;
            m_LastWindowHeight = -1;
        }

        /// <summary>
        /// Save configuration to file
        /// </summary>
        /// <param name="fileName">much more then obvious...</param>
        public void SaveToFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            XmlElementWriter writer = new XmlElementWriter(doc);
            XmlElementWriter config = writer.AddNode("Config");
            
            config.AddIntegerValue("LastWindowWidth", m_LastWindowWidth);
            config.AddIntegerValue("LastWindowHeight", m_LastWindowHeight);
            
            doc.Save(fileName);
        }
        
        /// <summary>
        /// Load configuration from a file
        /// </summary>
        /// <param name="fileName">file to read</param>
        public void LoadFromFile(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.Load(fileName);
            }
            catch (System.IO.FileNotFoundException)
            {
                // A missing file is not an error; it simply means the defaults are used. Other
                // load errors still propagate to the caller.
                InitDefault();
                return;
            }
            
            XmlElementReader reader = new XmlElementReader(doc);
            // A file without a Config element is treated like a missing file and resets both
            // values to their defaults.
            XmlElementReader cfg = reader.GetItem("Config", false);
            if (cfg == null)
            {
                InitDefault();
                return;
            }
            
            // Values are overwritten only after the Config element has been found, so a broken
            // file never leaves a half-default state.
            m_LastWindowWidth = cfg.GetInteger("LastWindowWidth");
            m_LastWindowHeight = cfg.GetInteger("LastWindowHeight");
        }
    }
}
