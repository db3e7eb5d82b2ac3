// Stand-in of the missing host framework: reads and writes the BL document file (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Core.Model
{
    public static class BLXml
    {
        public static BLDocument Load(string path)
        {
            return Read(XDocument.Load(path));
        }

        public static ProductFamily ParseFamily(string text)
        {
            return string.IsNullOrWhiteSpace(text) ? ProductFamily.None : (ProductFamily)Enum.Parse(typeof(ProductFamily), text);
        }

        public static BLDocument Read(XDocument xml)
        {
            XElement root = xml.Root;
            string families = (string)root.Attribute("ProductFamily");
            BLDocument doc = new BLDocument(ParseFamily(families), ParseFamily((string)root.Attribute("ProductLine") ?? families),
                (string)root.Attribute("CodeplugVersion") ?? "");
            List<Action> pending = new List<Action>();
            foreach (XElement set in root.Elements("RecSet"))
            {
                doc.RootRecord.sets.Add(ReadSet(doc, doc.RootRecord, set, pending));
            }
            pending.ForEach(a => a());
            return doc;
        }

        internal static int Int(XElement element, string name, int fallback)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? fallback : int.Parse(attribute.Value, CultureInfo.InvariantCulture);
        }

        private static BLRecSet NewSet(BLDocument doc, BLRecord owner, XElement element)
        {
            BLRecSet set = new BLRecSet(doc, (string)element.Attribute("Name"), owner);
            set.MinNum = Int(element, "MinNum", 0);
            set.MaxNum = Int(element, "MaxNum", 0);
            set.DefaultNum = Int(element, "DefaultNum", set.MinNum);
            set.MaxPoolNum = Int(element, "MaxPoolNum", set.MaxNum);
            set.TieredOut = (bool?)element.Attribute("TieredOut") ?? false;
            set.Template = element.Element("Default");
            set.TemplateIsDefault = set.Template != null;
            if (set.Template == null)
            {
                set.Template = element.Element("Record");
            }
            return set;
        }

        private static BLRecSet ReadSet(BLDocument doc, BLRecord owner, XElement element, List<Action> pending)
        {
            BLRecSet set = NewSet(doc, owner, element);
            foreach (XElement recordElement in element.Elements("Record"))
            {
                BLRecord record = new BLRecord(doc, set, (string)recordElement.Attribute("UUID") ?? doc.NewUuid(set.Name));
                set.Add(record);
                FillRecord(doc, record, recordElement, false, true, pending);
            }
            return set;
        }

        /// <summary>Fields and child sets of a record, from the file or, with defaults, from a set's template.</summary>
        public static void FillRecord(BLDocument doc, BLRecord record, XElement element, bool defaults, bool withChildSets, List<Action> pending = null)
        {
            foreach (XElement child in element.Elements())
            {
                if (child.Name == "Field")
                {
                    record.fields.Add(ReadField(doc, record, child, defaults, pending));
                }
                else if (child.Name == "RecSet" && withChildSets)
                {
                    if (defaults)
                    {
                        BLRecSet set = NewSet(doc, record, child);
                        record.sets.Add(set);
                        set.AppendRecordsWiChildSet(set.DefaultNum);
                    }
                    else
                    {
                        record.sets.Add(ReadSet(doc, record, child, pending));
                    }
                }
            }
        }

        private static List<string> Split(string text)
        {
            return text == null ? null : text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
        }

        private static BLField ReadField(BLDocument doc, BLRecord record, XElement element, bool defaults, List<Action> pending)
        {
            string name = (string)element.Attribute("Name");
            string type = (string)element.Attribute("Type") ?? "Str";
            BLField field;
            switch (type)
            {
                case "Bool": field = new BoolField(doc, name, record); break;
                case "Integer": field = new IntegerField(doc, name, record); break;
                case "Decimal": field = new DecimalField(doc, name, record); break;
                case "Binary": field = new BinaryField(doc, name, record); break;
                case "List":
                    ListField list = new ListField(doc, name, record);
                    List<string> choices = Split((string)element.Attribute("Choices"));
                    list.ValueChoiceMap = choices != null
                        ? choices.Select(c => c.Split('=')).Select(p => new KeyValuePair<int, ValueChoiceInfo>(int.Parse(p[1], CultureInfo.InvariantCulture), new ValueChoiceInfo(p[0], true))).ToList()
                        : BLDocument.ChoiceSource(name) ?? new List<KeyValuePair<int, ValueChoiceInfo>>();
                    field = list;
                    break;
                case "Ref":
                    RefField reference = new RefField(doc, name, record);
                    (Split((string)element.Attribute("Refer")) ?? new List<string>()).ForEach(reference.ReferSets.Add);
                    IList<KeyValuePair<int, ValueChoiceInfo>> prepend = BLDocument.ChoiceSource(name);
                    (Split((string)element.Attribute("Prepend")) ?? (prepend == null ? new List<string>() : prepend.Select(p => p.Value.Value).ToList())).ForEach(reference.PrependKeys.Add);
                    field = reference;
                    break;
                default: field = new StrField(doc, name, record); break;
            }
            field.Source = element;
            field.DefaultText = (string)element.Attribute("Default");
            field.Applicable = (bool?)element.Attribute("Applicable") ?? true;
            field.IsTieredOutFromTopSet = (bool?)element.Attribute("TieredOut") ?? false;
            field.ValueText = defaults ? field.DefaultText : ((string)element.Attribute("Value") ?? field.DefaultText);
            string cp = (string)element.Attribute("CPValue");
            if (!defaults && cp != null)
            {
                field.CPValue = ParseCP(field, cp, (string)element.Attribute("CPType"), pending);
            }
            return field;
        }

        private static object Number(string text)
        {
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
            return decimal.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A CP value typed after the field kind, or after CPType (string, int, long, byte, bool, decimal).
        /// A reference field's CP value is "#N" (record N of the set it refers to), "P#N" (prepended
        /// choice N), "/PATH" (the record at that path, e.g. "/Zones[0]/Channel[2]") or "TYPE:ID" (a
        /// CP item name), optionally followed by words: a ResolvedStatus name (else Resolved) and
        /// "NotInCP" (the field is absent from the codeplug), e.g. "#0 Invalid".
        /// </summary>
        public static object ParseCP(BLField field, string text, string cpType, List<Action> pending)
        {
            object typed = ParseTyped(text, cpType);
            if (typed != null) return typed;
            if (field is BoolField) return bool.Parse(text);
            if (field is StrField) return text;
            if (field is BinaryField) return new ByteArrayValue { Data = new MemoryStream(Convert.FromHexString(text)) };
            if (field is RefField reference)
            {
                ReferenceValue value = new ReferenceValue { ResolveStatus = ResolvedStatus.Resolved };
                string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                text = words.Length > 0 ? words[0] : "";
                foreach (string word in words.Skip(1))
                {
                    if (word == "NotInCP") value.FieldNotExistInCP = true;
                    else value.ResolveStatus = (ResolvedStatus)Enum.Parse(typeof(ResolvedStatus), word);
                }
                if (text.StartsWith("P#"))
                {
                    value.IsPrependValue = true;
                    value.ReferenceIndex = int.Parse(text.Substring(2), CultureInfo.InvariantCulture);
                }
                else if (text.StartsWith("#"))
                {
                    value.ReferenceIndex = int.Parse(text.Substring(1), CultureInfo.InvariantCulture);
                    Action resolve = () => value.ReferRecord = reference.AllAvailableRecords.ElementAtOrDefault(value.ReferenceIndex);
                    if (pending == null) resolve(); else pending.Add(resolve);
                }
                else if (text.StartsWith("/"))
                {
                    string path = text;
                    Action resolve = () => value.ReferRecord = reference.Doc.FindNode(path) as IRecord;
                    if (pending == null) resolve(); else pending.Add(resolve);
                }
                else
                {
                    string[] parts = text.Split(':');
                    value.IshItemName = new IshItemName(int.Parse(parts[0], CultureInfo.InvariantCulture), int.Parse(parts[1], CultureInfo.InvariantCulture));
                }
                return value;
            }
            return Number(text);
        }

        /// <summary>Text as the type named (string, int, long, byte, bool, decimal); null when no type is named.</summary>
        internal static object ParseTyped(string text, string type)
        {
            switch (type)
            {
                case "string": return text;
                case "int": return int.Parse(text, CultureInfo.InvariantCulture);
                case "long": return long.Parse(text, CultureInfo.InvariantCulture);
                case "byte": return byte.Parse(text, CultureInfo.InvariantCulture);
                case "bool": return bool.Parse(text);
                case "decimal": return decimal.Parse(text, CultureInfo.InvariantCulture);
            }
            return null;
        }

        public static string FormatCP(object value)
        {
            switch (value)
            {
                case null: return null;
                case bool b: return b ? "true" : "false";
                case ReferenceValue r:
                    string status = (r.ResolveStatus == ResolvedStatus.Resolved || r.ResolveStatus == ResolvedStatus.Unresolved ? "" : " " + r.ResolveStatus)
                        + (r.FieldNotExistInCP ? " NotInCP" : "");
                    if (r.IsPrependValue) return "P#" + r.ReferenceIndex + status;
                    if (r.ReferRecord != null) return (r.ReferRecord.RecSet == null || r.ReferRecord.RecSet.Parent == r.ReferRecord.Document.Root ? "#" + r.ReferRecord.RecNum : r.ReferRecord.FullName) + status;
                    return (r.IshItemName.IsNull ? "#" + r.ReferenceIndex : r.IshItemName.ToString()) + status;
                case ByteArrayValue a: return a.Data == null ? "" : Convert.ToHexString(a.Data.ToArray());
                case IRecord rec: return rec.FullName;
                default: return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public static XDocument Write(BLDocument doc)
        {
            XElement root = new XElement("BLDocument",
                new XAttribute("ProductFamily", doc.Families.ToString()),
                new XAttribute("ProductLine", doc.ProductLine.ToString()),
                new XAttribute("CodeplugVersion", doc.CodeplugVersion));
            foreach (BLRecSet set in doc.RootRecord.ChildSets)
            {
                root.Add(WriteSet(set));
            }
            return new XDocument(root);
        }

        private static XElement WriteSet(BLRecSet set)
        {
            XElement element = new XElement("RecSet", new XAttribute("Name", set.Name),
                new XAttribute("MinNum", set.MinNum), new XAttribute("MaxNum", set.MaxNum));
            if (set.TemplateIsDefault)
            {
                element.Add(new XElement(set.Template));
            }
            foreach (BLRecord record in set.records)
            {
                XElement recordElement = new XElement("Record", new XAttribute("UUID", record.UUID));
                foreach (BLField field in record.Fields)
                {
                    recordElement.Add(WriteField(field));
                }
                foreach (BLRecSet child in record.ChildSets)
                {
                    recordElement.Add(WriteSet(child));
                }
                element.Add(recordElement);
            }
            return element;
        }

        private static XElement WriteField(BLField field)
        {
            XElement element = new XElement("Field", new XAttribute("Name", field.Name),
                new XAttribute("Type", field.Source == null ? "Str" : (string)field.Source.Attribute("Type") ?? "Str"));
            if (field.ValueText != null)
            {
                element.Add(new XAttribute("Value", field.ValueText));
            }
            string cp = FormatCP(field.CPValue);
            if (cp != null)
            {
                element.Add(new XAttribute("CPValue", cp));
                string cpType = field.CPValue is long ? "long" : field.CPValue is byte ? "byte" : field.CPValue is string && !(field is StrField) ? "string" : null;
                if (cpType != null)
                {
                    element.Add(new XAttribute("CPType", cpType));
                }
            }
            foreach (string name in new[] { "Default", "Choices", "Refer", "Prepend" })
            {
                if (field.Source != null && field.Source.Attribute(name) != null)
                {
                    element.Add(new XAttribute(name, field.Source.Attribute(name).Value));
                }
            }
            return element;
        }
    }
}
