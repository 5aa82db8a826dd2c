// Stand-in for the Windows printer-extension host (PrinterExtensionLibrary): not the real
// library, a small replacement written from this program's calls that serves a sample printer from files.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace PrinterExtensionLibrary
{
    /// <summary>
    /// A property bag kept in an XML file of &lt;Property Name="..."&gt;value&lt;/Property&gt;
    /// elements, so multi-line values survive. SetString writes the file at once; a missing file
    /// is an empty bag.
    /// </summary>
    public class PrinterPropertyBag : IPrinterPropertyBag
    {
        private readonly string m_path;
        private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

        public PrinterPropertyBag(string path)
        {
            m_path = path;
            if (File.Exists(path))
            {
                foreach (var property in XDocument.Load(path, LoadOptions.PreserveWhitespace).Root.Elements("Property"))
                {
                    m_values[(string)property.Attribute("Name")] = property.Value;
                }
            }
        }

        public string GetString(string name)
        {
            string value;
            if (!m_values.TryGetValue(name, out value))
            {
                throw new FileNotFoundException("No property " + name + " in " + m_path, name);
            }
            return value;
        }

        public void SetString(string name, string value)
        {
            m_values[name] = value;
            new XDocument(new XElement("Properties",
                m_values.Select(p => new XElement("Property", new XAttribute("Name", p.Key), p.Value)))).Save(m_path);
        }

        public bool GetBool(string name)
        {
            return bool.Parse(GetString(name).Trim());
        }

        public int GetInt(string name)
        {
            return int.Parse(GetString(name).Trim(), CultureInfo.InvariantCulture);
        }
    }
}
