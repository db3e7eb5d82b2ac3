// Stand-in of the missing host framework: CP-side values of reference and binary BL fields.
using System.IO;
using BL.Core.Interface;

namespace BL.Compile.Interface
{
    public enum ResolvedStatus
    {
        Unresolved,
        Resolved,
        RESOLVED = Resolved,
        Unsupported,
        Invalid,
        ValidValue,
    }

    /// <summary>CP value of a reference field: the record or prepended choice it points at.</summary>
    public class ReferenceValue
    {
        public IRecord ReferRecord { get; set; }
        public bool IsPrependValue { get; set; }
        public int ReferenceIndex { get; set; }
        public IshItemName IshItemName { get; set; }
        public ResolvedStatus ResolveStatus { get; set; }
        public bool FieldNotExistInCP { get; set; }
    }

    public class ByteArrayValue
    {
        public MemoryStream Data { get; set; }
    }
}
