// Stand-in of the missing host framework: the codeplug (CP) document that the plug-in reads and
// edits: blocks of records, records with fields and list entries. Without the radio's layout a
// read document has exactly the fields of its file, while a document built by packing ("open")
// gains a field when one is first asked for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Model
{
    public class CPDocument : ICPDocument
    {
        internal readonly List<CPBlockType> blocks = new List<CPBlockType>();

        public CPDocument(ProductFamily family, string codeplugVersion, bool open)
        {
            ProductFamily = family;
            CodeplugVersion = codeplugVersion;
            Open = open;
        }

        public string Name { get { return "CPDocument"; } }
        public ICPElement Parent { get { return null; } }
        public ProductFamily ProductFamily { get; private set; }
        public string CodeplugVersion { get; private set; }
        /// <summary>True for a document built by packing: a missing field is added when asked for.</summary>
        public bool Open { get; private set; }
        public IEnumerable<CPBlockType> Blocks { get { return blocks; } }

        /// <summary>The block of that name; a block the document lacks is added, empty.</summary>
        public ICPBlockType this[string blockName]
        {
            get { return Block(blockName, 0); }
        }

        /// <summary>The block of that item type; null when none.</summary>
        public ICPBlockType this[int ishType]
        {
            get { return blocks.FirstOrDefault(b => b.Type == ishType); }
        }

        /// <summary>The record of that item name in any block; null for the null name or none.</summary>
        public ICPRecord this[IshItemName item]
        {
            get { return item.IsNull ? null : blocks.SelectMany(b => b.records).FirstOrDefault(r => r.IshItem.Type == item.Type && r.IshItem.Id == item.Id); }
        }

        /// <summary>The block of that name, added when missing with the given item type, else the next free one.</summary>
        public CPBlockType Block(string blockName, int type)
        {
            CPBlockType block = blocks.FirstOrDefault(b => b.Name == blockName);
            if (block == null)
            {
                block = new CPBlockType(this, blockName, type != 0 ? type : blocks.Select(b => b.Type).DefaultIfEmpty(0).Max() + 1);
                blocks.Add(block);
            }
            return block;
        }

        public void DelBlockType(string blockName)
        {
            blocks.RemoveAll(b => b.Name == blockName);
        }

        public void DelCPRecord(IshItemName item)
        {
            CPRecord record = this[item] as CPRecord;
            if (record != null)
            {
                record.Block.records.Remove(record);
            }
        }
    }

    public class CPBlockType : ICPBlockType
    {
        internal readonly List<CPRecord> records = new List<CPRecord>();
        private int lastId = -1;

        public CPBlockType(CPDocument doc, string name, int type)
        {
            Document = doc;
            Name = name;
            Type = type;
        }

        public CPDocument Document { get; private set; }
        public string Name { get; private set; }
        public ICPElement Parent { get { return Document; } }
        /// <summary>Item type of the block's records.</summary>
        public int Type { get; private set; }
        public object Tag { get; set; }

        public ICPRecord this[int index]
        {
            get { return index >= 0 && index < records.Count ? records[index] : null; }
        }

        public ICPRecord this[ushort id]
        {
            get { return records.FirstOrDefault(r => r.IshItem.Id == id); }
        }

        public IEnumerator<ICPRecord> GetEnumerator()
        {
            return records.Cast<ICPRecord>().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>Adds a record read from a file, keeping its item name.</summary>
        public CPRecord Add(IshItemName item)
        {
            lastId = Math.Max(lastId, item.Id);
            CPRecord record = new CPRecord(this, item);
            records.Add(record);
            return record;
        }

        /// <summary>Appends a record with the block's item type and the next unused id.</summary>
        public CPRecord AppendNew()
        {
            return Add(new IshItemName(Type, lastId + 1));
        }

        public void RemoveAll()
        {
            records.Clear();
        }

        /// <summary>Appends an existing record, taking it out of the block it is in.</summary>
        public void AppendOneRecord(ICPRecord rec)
        {
            CPRecord record = (CPRecord)rec;
            record.Block.records.Remove(record);
            record.Block = this;
            lastId = Math.Max(lastId, record.IshItem.Id);
            records.Add(record);
        }

        /// <summary>Appends a record with the template's fields at their defaults (a reference at the null name).</summary>
        public ICPRecord AppendOneDefaultRecord(ICPRecord template)
        {
            CPRecord record = AppendNew();
            record.AddDefaults(template);
            return record;
        }
    }

    public abstract class CPFieldContainer : ICPFieldContainer
    {
        internal readonly List<CPField> fields = new List<CPField>();

        protected CPFieldContainer()
        {
            MappedBLRecords = new List<IRecord>();
        }

        public abstract string Name { get; }
        /// <summary>BL records this record or entry was unpacked into.</summary>
        public List<IRecord> MappedBLRecords { get; private set; }
        protected abstract CPDocument Doc { get; }
        public IEnumerable<CPField> Fields { get { return fields; } }

        /// <summary>The field of that name; a missing one is added in an open document and fails in a read one.</summary>
        public ICPField this[string fieldName]
        {
            get
            {
                CPField field = fields.FirstOrDefault(f => f.FieldName == fieldName);
                if (field == null)
                {
                    if (!Doc.Open)
                    {
                        throw new KeyNotFoundException("no field '" + fieldName + "' in " + Name);
                    }
                    field = Add(fieldName, false);
                }
                return field;
            }
        }

        /// <summary>Adds fields named like the template's, at their defaults: null, or the null item name for a reference.</summary>
        internal void AddDefaults(ICPFieldContainer template)
        {
            foreach (ICPField field in template)
            {
                Add(field.FieldName, field is ICPRefField);
            }
        }

        public CPField Add(string fieldName, bool reference)
        {
            CPField field = reference ? new CPRefField(fieldName) : new CPField(fieldName);
            fields.Add(field);
            return field;
        }

        /// <summary>Sets a field's value, adding the field (a reference one for an item name) when missing.</summary>
        public void Set(string fieldName, object value)
        {
            CPField field = fields.FirstOrDefault(f => f.FieldName == fieldName) ?? Add(fieldName, value is IshItemName);
            field.CPValue = value;
        }

        public IEnumerator<ICPField> GetEnumerator()
        {
            return fields.Cast<ICPField>().ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class CPRecord : CPFieldContainer, ICPRecord
    {
        internal readonly List<ICPListEntry> entries = new List<ICPListEntry>();

        public CPRecord(CPBlockType block, IshItemName item)
        {
            Block = block;
            IshItem = item;
        }

        public CPBlockType Block { get; internal set; }
        public override string Name { get { return Block.Name + "[" + Index + "]"; } }
        public ICPElement Parent { get { return Block; } }
        public int Index { get { return Block.records.IndexOf(this); } }
        public IshItemName IshItem { get; private set; }
        public object Tag { get; set; }
        public IList<ICPListEntry> CPListEntries { get { return entries; } }
        public ICPDocument Document { get { return Block.Document; } }
        protected override CPDocument Doc { get { return Block.Document; } }
        /// <summary>
        /// The BL record (full name, e.g. "/Zones[1]") the host's layout maps this record to when
        /// no resolver of the plug-in handles its block; read from the file.
        /// </summary>
        public string LayoutBLRecord { get; set; }

        public CPListEntry AppendEntry()
        {
            CPListEntry entry = new CPListEntry(this);
            entries.Add(entry);
            return entry;
        }

        public ICPListEntry AppendOneDefaultListEntry(ICPListEntry template)
        {
            CPListEntry entry = AppendEntry();
            entry.AddDefaults(template);
            return entry;
        }
    }

    public class CPListEntry : CPFieldContainer, ICPListEntry
    {
        public CPListEntry(CPRecord record)
        {
            Record = record;
        }

        public CPRecord Record { get; private set; }
        public override string Name { get { return Record.Name + "[" + Index + "]"; } }
        public ICPElement Parent { get { return Record; } }
        public int Index { get { return Record.entries.IndexOf(this); } }
        protected override CPDocument Doc { get { return Record.Block.Document; } }
    }

    public class CPField : ICPField
    {
        public CPField(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; private set; }
        public object CPValue { get; set; }
    }

    public class CPRefField : CPField, ICPRefField
    {
        public CPRefField(string fieldName)
            : base(fieldName)
        {
            CPValue = IshItemName.Null;
        }
    }
}
