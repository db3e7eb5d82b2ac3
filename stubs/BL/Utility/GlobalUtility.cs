// Stand-in of the missing host framework: version comparison helper.
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Utility
{
    public static class GlobalUtility
    {
        /// <summary>Compares "Rxx.yy.zz" strings numerically, field by field.</summary>
        public static int CompareVersion(this string v1, string v2)
        {
            return new BLVersion(v1).CompareTo(new BLVersion(v2));
        }
    }
}
