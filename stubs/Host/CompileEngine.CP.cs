// Stand-in of the missing host framework: the CP steps of both passes. Unpack: the CP document's
// unpacking fixups, then every CP record and list entry through the plug-in's record-set
// resolvers into BL records, CP field values into the same-named BL fields, then the relationship
// classifiers. Pack: every BL record through the CP structure resolvers into a new CP document,
// BL CP values into the same-named CP fields, the structure classifiers, then the packing fixups.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BL.Compile.Interface;
using BL.Compile.Model;
using BL.Core.Interface;
using BL.Core.Model;

namespace BL.Compile.Host
{
    public partial class CompileEngine
    {
        /// <summary>Blocks whose records later resolvers read back (MappedBLRecords), so they are resolved first.</summary>
        public static readonly string[] FirstBlocks = { "TRK_SYS_CDA", "TRK_PER_CDA", "CNV_PER_CDA" };

        /// <summary>Per key, the method of the registrations of one kind that apply.</summary>
        private Dictionary<string, MethodInfo> Chosen<TAttribute>(ICPDocument cp, string version) where TAttribute : System.Attribute
        {
            return Registry.Select(Registry.Of<TAttribute>(), cp.ProductFamily, version).ToDictionary(r => r.Key, r => r.Method);
        }

        partial void UnpackCP(BLDocument doc, ICPDocument cp)
        {
            RunOperationLogic(cp, cp.ProductFamily, cp.CodeplugVersion, OperationLogicType.CpsUnpackingFixups);
            CPDocument cpDoc = (CPDocument)cp;
            Dictionary<string, MethodInfo> resolvers = Chosen<BLRecsetResolverAttribute>(cp, cp.CodeplugVersion);
            Dictionary<string, MethodInfo> classifiers = Chosen<BLRelationshipClassifierAttribute>(cp, cp.CodeplugVersion);

            // Records of the first blocks, then the other records, then every list entry, record
            // by record in index order (the talkgroup offsets of a list record build on the
            // previous record's).
            List<CPBlockType> blocks = cpDoc.Blocks.ToList();
            List<CPFieldContainer> items = new List<CPFieldContainer>();
            items.AddRange(FirstBlocks.SelectMany(name => blocks.Where(b => b.Name == name)).SelectMany(b => b.records));
            items.AddRange(blocks.Where(b => !FirstBlocks.Contains(b.Name)).SelectMany(b => b.records));
            items.AddRange(blocks.SelectMany(b => b.records).SelectMany(r => r.entries.Cast<CPListEntry>()));

            foreach (CPFieldContainer item in items)
            {
                CPRecord record = item as CPRecord;
                MethodInfo resolver;
                List<BLRecordDescriptor> descriptors = null;
                if (resolvers.TryGetValue(KeyOf(item), out resolver))
                {
                    descriptors = (List<BLRecordDescriptor>)Invoke(resolver, item, doc);
                }
                else if (record != null && record.LayoutBLRecord != null)
                {
                    // No resolver: the layout's mapping given in the file, "/Set[i]/Child[j]".
                    Match m = Regex.Match(record.LayoutBLRecord, "^(.*)\\[([0-9]+)\\]$");
                    if (!m.Success)
                    {
                        throw new System.ArgumentException("BLRecord names no record: " + record.LayoutBLRecord);
                    }
                    descriptors = new List<BLRecordDescriptor> { new BLRecordDescriptor { RecsetPath = m.Groups[1].Value, Index = int.Parse(m.Groups[2].Value) } };
                }
                List<IRecord> mapped = item.MappedBLRecords;
                foreach (BLRecordDescriptor descriptor in descriptors ?? new List<BLRecordDescriptor>())
                {
                    IRecord target = Realise(doc, descriptor);
                    if (target == null)
                    {
                        Trace.WriteLine("unpack: " + item.Name + " maps to no BL record (" + (descriptor.RecsetPath ?? "no set") + " [" + descriptor.Index + "])");
                    }
                    else if (!mapped.Contains(target))
                    {
                        mapped.Add(target);
                    }
                }
            }

            foreach (CPFieldContainer item in items)
            {
                foreach (IRecord target in item.MappedBLRecords)
                {
                    foreach (CPField field in item.Fields)
                    {
                        IField blField = target.GetField(field.FieldName);
                        if (blField != null)
                        {
                            blField.CPValue = ToBL(cpDoc, field.CPValue, blField);
                        }
                    }
                }
            }

            foreach (CPFieldContainer item in items)
            {
                MethodInfo classifier;
                if (item.MappedBLRecords.Count > 0 && classifiers.TryGetValue(KeyOf(item), out classifier))
                {
                    Invoke(classifier, item, item.MappedBLRecords);
                }
            }
        }

        /// <summary>Registration key of a CP item: its block's name, with "/entry" for a list entry (as the registry keys them).</summary>
        private static string KeyOf(CPFieldContainer item)
        {
            return item is CPRecord record ? record.Block.Name : ((CPListEntry)item).Record.Block.Name + "/entry";
        }

        /// <summary>
        /// The BL record a descriptor names: record Index of its set (given, or found by path),
        /// appending records (with their child sets) up to that index; null when the set is missing.
        /// </summary>
        public static IRecord Realise(BLDocument doc, BLRecordDescriptor descriptor)
        {
            IRecSet set = descriptor.Recset ?? (descriptor.RecsetPath == null ? null : SetAt(doc, descriptor.RecsetPath));
            return set == null ? null : RecordAt(set, descriptor.Index);
        }

        private static IRecord RecordAt(IRecSet set, int index)
        {
            while (index >= 0 && set.TotalNum <= index && set.AppendRecordWiChildSet() != null)
            {
            }
            return set[index];
        }

        /// <summary>The set at a full path such as "/Contact[2]/ContactRef", creating the records on the way.</summary>
        private static IRecSet SetAt(BLDocument doc, string path)
        {
            IRecord record = doc.RootRecord;
            IRecSet set = null;
            foreach (string segment in path.Split(new[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries))
            {
                if (record == null)
                {
                    return null;
                }
                Match m = Regex.Match(segment, "^(.*?)(\\[([0-9]+)\\])?$");
                set = record.GetRecSetFromSelf(m.Groups[1].Value);
                if (set == null)
                {
                    return null;
                }
                record = m.Groups[3].Success ? RecordAt(set, int.Parse(m.Groups[3].Value)) : null;
            }
            return set;
        }

        /// <summary>
        /// A CP value as the CP value of a BL field: an item name becomes, for a reference field,
        /// a reference to the BL record its CP record maps to (the null name is the prepended
        /// choice 0, as the plug-in's own converters write it).
        /// </summary>
        private static object ToBL(CPDocument cp, object value, IField field)
        {
            if (!(value is IshItemName) || !(field is IRefField))
            {
                return value;
            }
            IshItemName item = (IshItemName)value;
            if (item.IsNull)
            {
                return new ReferenceValue { IsPrependValue = true, ReferenceIndex = 0, IshItemName = item, ResolveStatus = ResolvedStatus.Resolved };
            }
            ICPRecord target = cp[item];
            IList<IRecord> available = ((IRefField)field).AllAvailableRecords;
            IRecord record = target == null ? null
                : target.MappedBLRecords.FirstOrDefault(r => available.Contains(r)) ?? target.MappedBLRecords.FirstOrDefault();
            return new ReferenceValue
            {
                IshItemName = item,
                ReferRecord = record,
                ReferenceIndex = record == null ? 0 : record.RecNum,
                ResolveStatus = record == null ? ResolvedStatus.Unresolved : ResolvedStatus.Resolved,
            };
        }

        partial void PackCP(BLDocument doc, ref ICPDocument cp)
        {
            CPDocument cpDoc = new CPDocument(doc.Families, doc.CodeplugVersion, true);
            cp = cpDoc;
            Dictionary<string, MethodInfo> resolvers = Chosen<CPStructureResolverAttribute>(cpDoc, doc.CodeplugVersion);
            Dictionary<string, MethodInfo> classifiers = Chosen<CPStructureClassifierAttribute>(cpDoc, doc.CodeplugVersion);

            // Every record in document order: a record before the records of its child sets, and
            // the first Contact (whose resolver places every contact) before any ContactRef or ID list.
            Dictionary<IRecord, List<CPFieldContainer>> packed = new Dictionary<IRecord, List<CPFieldContainer>>();
            foreach (BLRecord record in doc.AllRecords().Where(r => r.Set != null && r.Set != doc.Configuration))
            {
                MethodInfo resolver;
                if (!resolvers.TryGetValue(record.Set.Name, out resolver))
                {
                    continue;
                }
                List<CPFieldContainer> containers = new List<CPFieldContainer>();
                foreach (CPRecordDescriptor descriptor in (List<CPRecordDescriptor>)Invoke(resolver, record, cpDoc))
                {
                    CPFieldContainer container = Realise(descriptor);
                    if (container == null)
                    {
                        Trace.WriteLine("pack: " + record.FullName + " maps to no CP block");
                    }
                    else if (!containers.Contains(container))
                    {
                        containers.Add(container);
                    }
                }
                packed[record] = containers;
            }

            foreach (KeyValuePair<IRecord, List<CPFieldContainer>> pair in packed)
            {
                foreach (BLField field in ((BLRecord)pair.Key).Fields.Where(f => f.CPValue != null))
                {
                    object value = ToCP(packed, field.CPValue);
                    pair.Value.ForEach(c => c.Set(field.Name, value));
                }
            }

            foreach (KeyValuePair<IRecord, List<CPFieldContainer>> pair in packed)
            {
                MethodInfo classifier;
                if (classifiers.TryGetValue(pair.Key.Parent.Name, out classifier))
                {
                    pair.Value.ForEach(c => Invoke(classifier, pair.Key, c));
                }
            }

            RunOperationLogic(cpDoc, cpDoc.ProductFamily, cpDoc.CodeplugVersion, OperationLogicType.CpsPackingFixups);
        }

        /// <summary>The record (or its list entry) a descriptor names, appended up to its index; null without a block.</summary>
        private static CPFieldContainer Realise(CPRecordDescriptor descriptor)
        {
            CPBlockType block = descriptor.BlockType as CPBlockType;
            if (block == null || descriptor.RecIndex < 0)
            {
                return null;
            }
            while (block.records.Count <= descriptor.RecIndex)
            {
                block.AppendNew();
            }
            CPRecord record = block.records[descriptor.RecIndex];
            if (!descriptor.IsListEntry)
            {
                return record;
            }
            while (record.entries.Count <= descriptor.EntryIndex)
            {
                record.AppendEntry();
            }
            return descriptor.EntryIndex < 0 ? null : (CPListEntry)record.entries[descriptor.EntryIndex];
        }

        /// <summary>
        /// A BL CP value as a CP value: a reference becomes the item name of the CP record its
        /// record was packed into (else the item name it carries).
        /// </summary>
        private static object ToCP(Dictionary<IRecord, List<CPFieldContainer>> packed, object value)
        {
            ReferenceValue reference = value as ReferenceValue;
            if (reference == null)
            {
                return value;
            }
            List<CPFieldContainer> containers;
            CPRecord target = reference.ReferRecord != null && packed.TryGetValue(reference.ReferRecord, out containers)
                ? containers.OfType<CPRecord>().FirstOrDefault() : null;
            return target == null ? reference.IshItemName : target.IshItem;
        }
    }
}
