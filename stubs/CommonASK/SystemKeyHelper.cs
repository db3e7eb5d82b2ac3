// Stand-in of the missing host framework: the system-key rule of a write job. It is a licence
// check and stays in force: the stand-in has no system key, so the rule always refuses.
using ASK.Interface;

namespace CommonASK
{
    public static class SystemKeyHelper
    {
        /// <summary>Whether the system key rule lets the write go ahead; without a key it never does.</summary>
        public static bool CheckASKRuleWhenScheduleWriteJob(KeyType mode, int systemOrWacnId, bool enableLegacyKeySwitch, bool isAskRequired,
            bool qa01749LegacySwEnable, bool qa01648AskEnable, string codeplugVersion, bool radioInhibit)
        {
            return false;
        }
    }

    public static class ConstsKey
    {
        public const string QA01841 = "QA01841";
    }
}
