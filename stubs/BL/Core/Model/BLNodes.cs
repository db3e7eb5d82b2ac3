// Stand-in of the missing host framework: the BL document tree that the plug-in reads and edits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Model
{
    public abstract class BLNode : INode
    {
        protected BLNode(BLDocument doc, string name, INode parent)
        {
            Doc = doc;
            Name = name;
            Parent = parent;
        }

        public BLDocument Doc { get; private set; }
        public string Name { get; private set; }
        public INode Parent { get; internal set; }
        public IBLDocument Document { get { return Doc; } }
        public abstract string FullName { get; }
        public virtual IRecSet RecSet { get { return null; } }

        public IRecSet GetRecSetOfTopLevel(string topLevelSetName)
        {
            return Doc.RootRecord.GetRecSetFromSelf(topLevelSetName);
        }

        public virtual IField GetField(string fieldName) { return null; }
        public virtual INode GetChild(string childName) { return null; }

        public INode GetNode(string path)
        {
            return Doc.FindNode(path);
        }

        public IRecord GetRadioIdentityModelOptionRecord(string topLevelSetName)
        {
            IRecSet set = GetRecSetOfTopLevel(topLevelSetName);
            return set == null ? null : set[0];
        }

        public abstract void Accept(Visitor visitor);

        public override string ToString() { return FullName; }
    }

    public class BLRecord : BLNode, IRecord
    {
        internal readonly List<BLField> fields = new List<BLField>();
        internal readonly List<BLRecSet> sets = new List<BLRecSet>();

        public BLRecord(BLDocument doc, BLRecSet set, string uuid)
            : base(doc, set == null ? "Root" : set.Name, set)
        {
            UUID = uuid;
        }

        public string UUID { get; private set; }
        public BLRecSet Set { get { return Parent as BLRecSet; } }
        public IEnumerable<BLField> Fields { get { return fields; } }
        public IEnumerable<BLRecSet> ChildSets { get { return sets; } }
        public int RecNum { get { return Set == null ? 0 : Set.records.IndexOf(this); } }
        public override IRecSet RecSet { get { return Set; } }
        public override string FullName { get { return Set == null ? "" : Set.FullName + "[" + RecNum + "]"; } }

        public override IField GetField(string fieldName)
        {
            return fields.FirstOrDefault(f => f.Name == fieldName);
        }

        public override INode GetChild(string childName)
        {
            return (INode)GetField(childName) ?? GetRecSetFromSelf(childName);
        }

        public IRecSet GetRecSetFromSelf(string childSetName)
        {
            return sets.FirstOrDefault(s => s.Name == childSetName);
        }

        public IRecSet GetRecSetByAbsOrRelPath(string path)
        {
            return (path.StartsWith("/") ? Doc.FindNode(path) : Doc.FindNode(path, this)) as IRecSet;
        }

        public IRecord GetIntraTopSetRecord(string setName)
        {
            BLRecord record = this;
            while (record.Set != null && record.Set.Name != setName && record.Set.Parent is BLRecord parent && parent.Set != null)
            {
                record = parent;
            }
            return record;
        }

        public IList<IRefField> ListAllReferFieldsInSet(string referringSetName)
        {
            return ListAllReferFields().Where(f => f.RecSet != null && f.RecSet.Name == referringSetName).ToList();
        }

        public IEnumerable<IRefField> ListAllReferFields()
        {
            return Doc.AllFields().OfType<RefField>().Where(f => f.SelRecord == this).Cast<IRefField>().ToList();
        }

        public override void Accept(Visitor visitor)
        {
            foreach (BLField field in fields.ToList())
            {
                visitor.VisitField(field);
            }
            foreach (BLRecSet set in sets.ToList())
            {
                set.Accept(visitor);
            }
        }
    }

    public class BLRecSet : BLNode, IRecSet, IRecSetInternal
    {
        internal readonly List<BLRecord> records = new List<BLRecord>();

        public BLRecSet(BLDocument doc, string name, BLRecord owner)
            : base(doc, name, owner)
        {
        }

        /// <summary>Shape of a new record: the set's Default element, else its first record.</summary>
        public XElement Template { get; set; }
        public bool TemplateIsDefault { get; set; }
        public int MinNum { get; set; }
        public int MaxNum { get; set; }
        public int DefaultNum { get; set; }
        public int MaxPoolNum { get; set; }
        public bool TieredOut { get; set; }
        public int MaxNumOriginal { get { return MaxNum; } }
        public int TotalNum { get { return records.Count; } }
        public IEnumerable<IRecord> Children { get { return records.ToList(); } }
        public override IRecSet RecSet { get { return this; } }

        public override string FullName
        {
            get { return (Parent == null ? "" : ((BLNode)Parent).FullName) + "/" + Name; }
        }

        public IRecord this[int index]
        {
            get { return index >= 0 && index < records.Count ? records[index] : null; }
        }

        public IEnumerator<IRecord> GetEnumerator()
        {
            return records.ToList().Cast<IRecord>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        private bool Full { get { return MaxNum > 0 && records.Count >= MaxNum; } }

        public void AppendRecordsWiChildSet(int count = 1)
        {
            for (int i = 0; i < count && !Full; i++)
            {
                records.Add(Doc.NewRecord(this, true));
            }
        }

        public IRecord AppendRecordWiChildSet()
        {
            if (Full)
            {
                return null;
            }
            BLRecord record = Doc.NewRecord(this, true);
            records.Add(record);
            return record;
        }

        public void AppendRecordsWoChildSet(int count)
        {
            for (int i = 0; i < count && !Full; i++)
            {
                records.Add(Doc.NewRecord(this, false));
            }
        }

        public IRecord InsertRecordWiChildSet(int index)
        {
            BLRecord record = Doc.NewRecord(this, true);
            records.Insert(Math.Min(Math.Max(index, 0), records.Count), record);
            return record;
        }

        public void Add(BLRecord record)
        {
            record.Parent = this;
            records.Add(record);
        }

        public void DelRecord(IRecord record)
        {
            records.Remove(record as BLRecord);
        }

        public void DelRecords(IEnumerable<IRecord> toDelete)
        {
            foreach (IRecord record in toDelete.ToList())
            {
                DelRecord(record);
            }
        }

        public void MoveRecord(int index, int offset)
        {
            BLRecord record = records[index];
            records.RemoveAt(index);
            records.Insert(Math.Min(Math.Max(index + offset, 0), records.Count), record);
        }

        public override void Accept(Visitor visitor)
        {
            visitor.VisitRecSetHeader(this);
            foreach (BLRecord record in records.ToList())
            {
                record.Accept(visitor);
            }
        }
    }

    public class BLDocument : IBLDocument
    {
        private int uuidCounter;

        public BLDocument(ProductFamily families, ProductFamily productLine, string codeplugVersion)
        {
            Families = families;
            ProductLine = productLine;
            CodeplugVersion = codeplugVersion;
            RootRecord = new BLRecord(this, null, "Root");
            Configuration = new BLRecSet(this, "ConfigurationSet", null);
            Configuration.records.Add(RootRecord);
        }

        /// <summary>
        /// Choices of a list field, or prepended keys of a reference field, by field name, when
        /// the document file does not give them (the host fills it from the plug-in's LOV classes).
        /// </summary>
        public static Func<string, IList<KeyValuePair<int, ValueChoiceInfo>>> ChoiceSource = name => null;

        /// <summary>Families a registration is matched against.</summary>
        public ProductFamily Families { get; private set; }
        public ProductFamily ProductLine { get; private set; }
        public string CodeplugVersion { get; private set; }
        public BLVersion CPVersion { get { return new BLVersion(CodeplugVersion); } }
        public BLRecord RootRecord { get; private set; }
        public BLRecSet Configuration { get; private set; }
        public INode Root { get { return RootRecord; } }
        public IRecSet ConfigurationSet { get { return Configuration; } }
        public IRecSet RadioSet { get { return RootRecord.GetRecSetFromSelf("Radios"); } }
        public IRecord CurRadio { get { return RadioSet == null ? null : RadioSet[0]; } }

        public string NewUuid(string setName)
        {
            return setName + "-" + (++uuidCounter);
        }

        public IEnumerable<BLRecord> AllRecords()
        {
            Stack<BLRecord> stack = new Stack<BLRecord>();
            stack.Push(RootRecord);
            while (stack.Count > 0)
            {
                BLRecord record = stack.Pop();
                yield return record;
                foreach (BLRecSet set in Enumerable.Reverse(record.sets))
                {
                    foreach (BLRecord child in Enumerable.Reverse(set.records))
                    {
                        stack.Push(child);
                    }
                }
            }
        }

        public IEnumerable<BLField> AllFields()
        {
            return AllRecords().SelectMany(r => r.fields);
        }

        public BLRecord FindRecord(string uuid)
        {
            return AllRecords().FirstOrDefault(r => r.UUID == uuid);
        }

        /// <summary>Node at a path such as "/Zones[0]/Channel" (from the root) or "Channel" (from a record).</summary>
        public INode FindNode(string path, BLRecord from = null)
        {
            INode node = from ?? RootRecord;
            foreach (string segment in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int bracket = segment.IndexOf('[');
                string name = bracket < 0 ? segment : segment.Substring(0, bracket);
                BLRecord record = node as BLRecord;
                if (record == null)
                {
                    return null;
                }
                node = record.GetChild(name);
                if (bracket >= 0)
                {
                    IRecSet set = node as IRecSet;
                    node = set == null ? null : set[int.Parse(segment.Substring(bracket + 1).TrimEnd(']'))];
                }
                if (node == null)
                {
                    return null;
                }
            }
            return node;
        }

        /// <summary>A new record shaped like the set's template, with every field at its default.</summary>
        public BLRecord NewRecord(BLRecSet set, bool withChildSets)
        {
            BLRecord record = new BLRecord(this, set, NewUuid(set.Name));
            if (set.Template != null)
            {
                BLXml.FillRecord(this, record, set.Template, true, withChildSets);
            }
            return record;
        }
    }
}
