// Stand-in of the missing host framework: reads and writes the CP document file (see README):
// <CPDocument ProductFamily=.. CodeplugVersion=..> with <Block Name=.. [ItemType=..]>,
// <Record ItemType=.. ItemId=.. [BLRecord=..]>, <ListEntry> and <Field Name=.. Value=..>; a
// reference field gives ItemType and ItemId instead of Value.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using BL.Compile.Interface;
using BL.Core.Model;

namespace BL.Compile.Model
{
    public static class CPXml
    {
        public static CPDocument Load(string path)
        {
            return Read(XDocument.Load(path));
        }

        public static CPDocument Read(XDocument xml)
        {
            XElement root = xml.Root;
            CPDocument doc = new CPDocument(BLXml.ParseFamily((string)root.Attribute("ProductFamily")), (string)root.Attribute("CodeplugVersion") ?? "", false);
            foreach (XElement blockElement in root.Elements("Block"))
            {
                XElement first = blockElement.Element("Record");
                int type = BLXml.Int(blockElement, "ItemType", first == null ? 0 : BLXml.Int(first, "ItemType", 0));
                CPBlockType block = doc.Block((string)blockElement.Attribute("Name"), type);
                foreach (XElement recordElement in blockElement.Elements("Record"))
                {
                    CPRecord record = block.Add(new IshItemName(BLXml.Int(recordElement, "ItemType", type), BLXml.Int(recordElement, "ItemId", 0)));
                    record.LayoutBLRecord = (string)recordElement.Attribute("BLRecord");
                    ReadFields(record, recordElement);
                    foreach (XElement entryElement in recordElement.Elements("ListEntry"))
                    {
                        ReadFields(record.AppendEntry(), entryElement);
                    }
                }
            }
            return doc;
        }

        private static void ReadFields(CPFieldContainer container, XElement element)
        {
            foreach (XElement fieldElement in element.Elements("Field"))
            {
                string name = (string)fieldElement.Attribute("Name");
                if (fieldElement.Attribute("ItemType") != null)
                {
                    container.Add(name, true).CPValue = new IshItemName(BLXml.Int(fieldElement, "ItemType", 0), BLXml.Int(fieldElement, "ItemId", 0));
                }
                else
                {
                    string text = (string)fieldElement.Attribute("Value");
                    container.Add(name, false).CPValue = text == null ? null : Parse(text, (string)fieldElement.Attribute("Type"));
                }
            }
        }

        /// <summary>A field value: typed by Type (string, int, long, byte, bool, decimal), else a number, true/false or text.</summary>
        private static object Parse(string text, string type)
        {
            object typed = BLXml.ParseTyped(text, type);
            if (typed != null) return typed;
            if (int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int i)) return i;
            if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out long l)) return l;
            if (decimal.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out decimal d)) return d;
            if (text == "true" || text == "false") return text == "true";
            return text;
        }

        public static XDocument Write(CPDocument doc)
        {
            XElement root = new XElement("CPDocument",
                new XAttribute("ProductFamily", doc.ProductFamily.ToString()),
                new XAttribute("CodeplugVersion", doc.CodeplugVersion));
            foreach (CPBlockType block in doc.Blocks.Where(b => b.records.Count > 0))
            {
                XElement blockElement = new XElement("Block", new XAttribute("Name", block.Name), new XAttribute("ItemType", block.Type));
                foreach (CPRecord record in block.records)
                {
                    XElement recordElement = new XElement("Record",
                        new XAttribute("ItemType", record.IshItem.Type), new XAttribute("ItemId", record.IshItem.Id));
                    WriteFields(recordElement, record);
                    foreach (CPListEntry entry in record.entries)
                    {
                        XElement entryElement = new XElement("ListEntry");
                        WriteFields(entryElement, entry);
                        recordElement.Add(entryElement);
                    }
                    blockElement.Add(recordElement);
                }
                root.Add(blockElement);
            }
            return new XDocument(root);
        }

        private static void WriteFields(XElement element, CPFieldContainer container)
        {
            foreach (CPField field in container.Fields)
            {
                XElement fieldElement = new XElement("Field", new XAttribute("Name", field.FieldName));
                if (field.CPValue is IshItemName item)
                {
                    fieldElement.Add(new XAttribute("ItemType", item.Type), new XAttribute("ItemId", item.Id));
                }
                else if (field.CPValue != null)
                {
                    string text = BLXml.FormatCP(field.CPValue);
                    fieldElement.Add(new XAttribute("Value", text));
                    string type = field.CPValue is long ? "long" : field.CPValue is byte ? "byte" : field.CPValue is decimal ? "decimal"
                        : field.CPValue is string && !(Parse(text, null) is string) ? "string" : null;
                    if (type != null)
                    {
                        fieldElement.Add(new XAttribute("Type", type));
                    }
                }
                element.Add(fieldElement);
            }
        }
    }
}
