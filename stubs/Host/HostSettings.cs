// Stand-in of the missing host framework: the settings of its services, read from host-settings.xml.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BL.Core.Model;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Host
{
    public class HostSettings
    {
        private readonly XDocument xml;

        public HostSettings(XDocument xml)
        {
            this.xml = xml;
        }

        public static HostSettings Load()
        {
            return new HostSettings(XDocument.Load(Path.Combine(AppContext.BaseDirectory, "host-settings.xml")));
        }

        private XElement Family(ProductFamily family)
        {
            XElement entry = xml.Root.Elements("Family").FirstOrDefault(f => (BLXml.ParseFamily((string)f.Attribute("Name")) & family) != 0);
            if (entry == null)
            {
                throw new ArgumentException("no supported codeplug versions for " + family);
            }
            return entry;
        }

        public string LatestVersion(ProductFamily family) { return (string)Family(family).Attribute("LatestVersion"); }

        public string MinimalVersion(ProductFamily family) { return (string)Family(family).Attribute("MinimalVersion"); }

        public bool IsModelInGroup(string modelNumber, string groupName)
        {
            return xml.Root.Elements("ModelGroup").Where(g => (string)g.Attribute("Name") == groupName)
                .SelectMany(g => g.Elements("Model")).Any(m => m.Value == modelNumber);
        }
    }
}
