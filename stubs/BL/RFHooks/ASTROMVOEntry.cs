// Stand-in of the missing host framework: the family's model/version/option entries.
using System.Collections.Generic;
using BL.Compile.Interface.DataContract;

namespace BL.RFHooks
{
    public class ASTROMVOEntry : MVOEntry
    {
        public string ModelNumber { get; set; }
        public string FlashCode { get; set; }
        public List<string> Options { get; set; }
    }

    public class ASTROMVOEntryExt : ASTROMVOEntry
    {
        public string SecuirtyPartitionVersion { get; set; }
        public string ProductIdentifier { get; set; }
    }
}
