// Stand-in of the missing host framework: the helpers the plug-in's resolvers and classifiers call.
// Names and paths share one index syntax: "X[3]" is element 3 of X, as in a BL full name
// ("/Contact[2]/ContactRef") and in a CP record's name ("TRK_SYS_CDA[2]").
using System.Text.RegularExpressions;
using BL.Core.Interface;

namespace BL.Compile.Interface
{
    public static partial class CompileUtility
    {
        /// <summary>The name without its last index suffix: "X[3]" gives "X", "X[3][5]" gives "X[3]".</summary>
        public static string RemoveLastIndex(string name)
        {
            return Regex.Replace(name, "\\[[0-9]+\\]$", "");
        }

        /// <summary>A set's path with a record index appended: ("/Contact", 2) gives "/Contact[2]".</summary>
        public static string AddLastIndex(string blPath, int index)
        {
            return blPath + "[" + index + "]";
        }

        /// <summary>A child's path below a record's path: ("/Contact[2]", "ContactRef") gives "/Contact[2]/ContactRef".</summary>
        public static string CombineBLPath(string blPath, string childName)
        {
            return blPath.TrimEnd('/') + "/" + childName;
        }

        /// <summary>Points a BL reference field at a record while unpacking: its value and its CP value.</summary>
        public static void SetupCompileReference(IRefField field, IRecord target)
        {
            ReferenceValue old = field.CPValue as ReferenceValue;
            field.CPValue = new ReferenceValue
            {
                ReferRecord = target,
                ReferenceIndex = target.RecNum,
                IshItemName = old == null ? IshItemName.Null : old.IshItemName,
                ResolveStatus = ResolvedStatus.Resolved,
            };
            field.CurReferSetType = target.Parent.Name;
            field.Value = target.UUID;
        }
    }
}
