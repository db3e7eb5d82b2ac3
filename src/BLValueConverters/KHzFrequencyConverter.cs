using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// <instance VsrsionLikeString="5.0" id="126">
    /// <ASTRO25FNEChannelID>TrkSysASTRO25ChannelIDChannelSpacingkHz_A7660</ASTRO25FNEChannelID>
    /// </instance>
    /// </summary>
    [BLValueConverter("ASTRO25FNEChannelID", "TrkSysASTRO25ChannelIDChannelSpacingkHz_A7660")]
    public class KHzFrequencyConverter : CPFreqConverter
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public KHzFrequencyConverter() : base(true) { }
    }
}
