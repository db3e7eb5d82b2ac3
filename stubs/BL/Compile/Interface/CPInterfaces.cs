// Stand-in of the missing host framework: the codeplug (CP) document model and mapping descriptors.
using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Interface
{
    public interface ICPElement
    {
        string Name { get; }
        ICPElement Parent { get; }
    }

    public interface ICPDocument : ICPElement
    {
        ICPBlockType this[string blockName] { get; }
        ICPBlockType this[int ishType] { get; }
        ICPRecord this[IshItemName item] { get; }
        ProductFamily ProductFamily { get; }
        string CodeplugVersion { get; }
        void DelBlockType(string blockName);
        void DelCPRecord(IshItemName item);
    }

    public interface ICPBlockType : ICPElement, IEnumerable<ICPRecord>
    {
        /// <summary>Record at a position; null when out of range.</summary>
        ICPRecord this[int index] { get; }
        /// <summary>Record whose item id (IshItemName.Id) is id; null when none.</summary>
        ICPRecord this[ushort id] { get; }
        object Tag { get; set; }
        void RemoveAll();
        void AppendOneRecord(ICPRecord rec);
        ICPRecord AppendOneDefaultRecord(ICPRecord template);
    }

    public interface ICPFieldContainer : IEnumerable<ICPField>
    {
        ICPField this[string fieldName] { get; }
    }

    public interface ICPRecord : ICPElement, ICPFieldContainer
    {
        int Index { get; }
        IshItemName IshItem { get; }
        List<IRecord> MappedBLRecords { get; }
        object Tag { get; set; }
        IList<ICPListEntry> CPListEntries { get; }
        ICPDocument Document { get; }
        ICPListEntry AppendOneDefaultListEntry(ICPListEntry template);
    }

    public interface ICPListEntry : ICPElement, ICPFieldContainer
    {
        int Index { get; }
    }

    public interface ICPField
    {
        object CPValue { get; set; }
        string FieldName { get; }
    }

    public interface ICPRefField : ICPField
    {
    }

    /// <summary>
    /// CP item name: the item's type (its block) and its id within the type. The id has its own
    /// type, so that a block indexed with an item's id finds the record by id, and indexed with an
    /// int finds it by position.
    /// </summary>
    public struct IshItemName
    {
        public IshItemName(int type, int id)
        {
            Type = type;
            Id = (ushort)id;
        }

        public static readonly IshItemName Null = new IshItemName(0, 0);

        public int Type { get; private set; }
        public ushort Id { get; private set; }
        public bool IsNull { get { return Type == 0 && Id == 0; } }

        public override string ToString()
        {
            return Type + ":" + Id;
        }
    }

    public class CPRecordDescriptor
    {
        public CPRecordDescriptor()
        {
            EntryIndex = -1;
        }

        public ICPBlockType BlockType { get; set; }
        public int RecIndex { get; set; }
        public bool IsListEntry { get; set; }
        public int EntryIndex { get; set; }
    }

    public class BLRecordDescriptor
    {
        public IRecSet Recset { get; set; }
        public string RecsetPath { get; set; }
        public int Index { get; set; }
    }
}
