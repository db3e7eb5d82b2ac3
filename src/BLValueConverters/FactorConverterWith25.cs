using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// <instance VsrsionLikeString="5.0" id="127">
    /// <ConventionalSystem>CnvSysLabtoolCPTotalPretimeMDC_A7789</ConventionalSystem>
    /// <ConventionalWide>CnvWideFeaturesSmartPTTQuickKeyTimerms_A9162</ConventionalWide>
    /// <Display>DispMenuAdvancedAlternatingDisplayTimems_A7436</Display>
    /// <Display>DispMenuAdvancedTemporaryMessageDisplayTimems_A9287</Display>
    /// <Display>DispMenuGeneralFastScrollRatems_A8014</Display>
    /// <Display>DispMenuGeneralSlowScrollRatems_A9161</Display>
    /// </instance>
    /// </summary>
    [BLValueConverter("ConventionalSystem", "CnvSysLabtoolCPTotalPretimeMDC_A7789")]
    [BLValueConverter("ConventionalWide", "CnvWideFeaturesSmartPTTQuickKeyTimerms_A9162")]
    [BLValueConverter("Display", "DispMenuAdvancedAlternatingDisplayTimems_A7436")]
    [BLValueConverter("Display", "DispMenuAdvancedTemporaryMessageDisplayTimems_A9287")]
    [BLValueConverter("Display", "DispMenuGeneralFastScrollRatems_A8014")]
    [BLValueConverter("Display", "DispMenuGeneralSlowScrollRatems_A9161")]
    public class FactorConverterWith25 : FactorConverterForInteger
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public FactorConverterWith25()
            : base(25)
        {
        }
    }
}
