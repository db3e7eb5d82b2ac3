using System.Collections.Generic;

namespace ASTRO.RadioFeatures.CompileLogic.Consts
{
    // Lists of values that the compile logic reaches as Consts.X from inside
    // ASTRO.RadioFeatures.CompileLogic, or that a file importing both constant namespaces uses
    // unqualified. Same scheme as ASTRO.RadioFeatures.Consts: Key is the member's own name, Value
    // its position in the class from 0. ZnChanCfgChannelsChannelType_A22241_Lov is also needed in
    // ASTRO.RadioFeatures.Consts; the copy there takes its members from this one.

    /// <summary>
    /// Choices of the list field RadioErgDispAdvanceStatusAutoExit_42158.
    /// </summary>
    public static class RadioErgDispAdvanceStatusAutoExit_42158_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_ALWAYS = new KeyValuePair<string, int?>("ID_ALWAYS", 0);
    }

    /// <summary>
    /// Choices of the list field ZnChanCfgChannelsChannelType_A22241.
    /// </summary>
    public static class ZnChanCfgChannelsChannelType_A22241_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CNV = new KeyValuePair<string, int?>("ID_CNV", 0);
        public static readonly KeyValuePair<string, int?> ID_TRK = new KeyValuePair<string, int?>("ID_TRK", 1);
    }

    /// <summary>
    /// Choices of the list field ZnChanCfgChannelsConventionalChannelReference_A20560.
    /// </summary>
    public static class ZnChanCfgChannelsConventionalChannelReference_A20560_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
    }
}
