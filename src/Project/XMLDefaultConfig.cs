using System.IO;
using System.Xml.Linq;

namespace Project
{
    /// <summary>
    /// The logger's settings file: one element a setting under its root.
    /// </summary>
    public class XMLDefaultConfig
    {
        public string SystemFilePath { get; set; }

        public string GetSetting(string name)
        {
            if (!File.Exists(SystemFilePath)) return "";
            XElement setting = XDocument.Load(SystemFilePath).Root.Element(name);
            return setting == null ? "" : setting.Value;
        }
    }
}
