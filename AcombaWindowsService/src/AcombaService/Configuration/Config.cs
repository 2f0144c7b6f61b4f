using System;
using System.IO;
using System.Xml.Serialization;

namespace AcombaService.Configuration
{
    /// <summary>
    /// The agent's settings, kept in config.xml in the agent's folder. A new Config holds empty
    /// TalraVik and Acomba sections.
    /// </summary>
    public class Config
    {
        public const string FILE_NAME = "config.xml";

        public TalraVikConfig TalraVik { get; set; } = new TalraVikConfig();

        public AcombaConfig Acomba { get; set; } = new AcombaConfig();

        /// <summary>
        /// Returns null when config.xml is absent from the folder or can't be read.
        /// </summary>
        public static Config ReadFromXmlFile(string folder)
        {
            try
            {
                using (var reader = new StreamReader(Path.Combine(folder, FILE_NAME)))
                {
                    return (Config)new XmlSerializer(typeof(Config)).Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class TalraVikConfig
    {
        public string Url { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class AcombaConfig
    {
        public string DataPath { get; set; }
        public string Company { get; set; }
    }
}
