// Stand-in of the missing host framework: helpers the plug-in calls while compiling.
using Pritatro.Common.Communication.Pba;

namespace BL.Compile.Interface
{
    public static partial class CompileUtility
    {
        /// <summary>Codeplug version of a radio image.</summary>
        public static string GetPbaCPVersion(PbaObject pba)
        {
            return pba.CodeplugData.CPVersion;
        }
    }
}
