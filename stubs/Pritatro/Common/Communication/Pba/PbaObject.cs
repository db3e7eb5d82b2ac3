// Stand-in of the missing host platform: a radio image, read from a CP document file.
using System.Linq;
using System.Xml.Linq;

namespace Pritatro.Common.Communication.Pba
{
    public class CodeplugData
    {
        public string CPVersion { get; set; }
    }

    public class PbaObject
    {
        public PbaObject(XDocument image)
        {
            Image = image;
            CodeplugData = new CodeplugData { CPVersion = (string)image.Root.Attribute("CodeplugVersion") };
        }

        public static PbaObject Load(string path)
        {
            return new PbaObject(XDocument.Load(path));
        }

        public XDocument Image { get; private set; }

        public CodeplugData CodeplugData { get; private set; }

        /// <summary>Value of the first field of that name anywhere in the image; null when absent.</summary>
        public string FindFieldValue(string fieldName)
        {
            XElement field = Image.Descendants("Field").FirstOrDefault(f => (string)f.Attribute("Name") == fieldName);
            return field == null ? null : (string)field.Attribute("Value");
        }
    }
}
