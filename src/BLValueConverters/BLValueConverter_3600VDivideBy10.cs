using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// <instance VsrsionLikeString="5.0" id="124">
    /// <SingletoneFrequencyItem>CnvCfgSingletoneFrequencyListToneHz_A9385</SingletoneFrequencyItem>
    /// <ASTRO25FixedNetworkEquipment>TrkSysDigitalF2TDMAFrameSyncBERThreshold_A1396</ASTRO25FixedNetworkEquipment>
    /// <ASTRO25FixedNetworkEquipment>TrkSysDigitalFDMAFrameSyncNIDBERThreshold_A8159</ASTRO25FixedNetworkEquipment>
    /// <CommonTypeIIFixedNetworkEquipment>TrkSysDigitalFDMAFrameSyncNIDBERThreshold_A8159</CommonTypeIIFixedNetworkEquipment>
    /// <ToneSignalingListTable>RadErgoAstroAlertingToneTableTone1Freq</ToneSignalingListTable>
    /// <ToneSignalingListTable>RadErgoAstroAlertingToneTableTone2Freq</ToneSignalingListTable>
    /// </instance>
    /// </summary>
    [BLValueConverter("SingletoneFrequencyItem", "CnvCfgSingletoneFrequencyListToneHz_A9385")]
    [BLValueConverter("ToneSignalingListTable", "RadErgoAstroAlertingToneTableTone1Freq")]
    [BLValueConverter("ToneSignalingListTable", "RadErgoAstroAlertingToneTableTone2Freq")]
    [BLValueConverter("ASTRO25FixedNetworkEquipment", "TrkSysDigitalF2TDMAFrameSyncBERThreshold_A1396")]
    [BLValueConverter("ASTRO25FixedNetworkEquipment", "TrkSysDigitalFDMAFrameSyncNIDBERThreshold_A8159")]
    [BLValueConverter("CommonTypeIIFixedNetworkEquipment", "TrkSysDigitalFDMAFrameSyncNIDBERThreshold_A8159")]
    public class FactorConverterWith10And1 : FactorConverterForFloatNumber
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public FactorConverterWith10And1()
            : base(0, 10, 1)
        {
        }
    }

    /// <summary>
    /// <instance VsrsionLikeString="4.19.00.00" id="9535">
    /// <ConventionalWide>CnvWideGeneralLatchEnableTime_A8421</ConventionalWide>
    /// </instance>
    /// </summary>
    [BLValueConverter("ConventionalWide", "CnvWideGeneralLatchEnableTime_A8421")]
    public class FactorConverterWith1IN2 : FactorConverterForFloatNumber
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public FactorConverterWith1IN2()
            : base(0, 1, 0.5)
        {
        }
    }

    /// <summary>
    /// <instance VsrsionLikeString="5.18.00.00" id="9498">
    /// <ConventionalSystem>AstTlkgrpLstGeneralSystemWideTalkgroupHangTimesec_A9279</ConventionalSystem>
    /// </instance>
    /// </summary>
    [BLValueConverter("ConventionalSystem", "AstTlkgrpLstGeneralSystemWideTalkgroupHangTimesec_A9279")]
    public class FactorConverterWith1IN40 : FactorConverterForFloatNumber
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public FactorConverterWith1IN40()
            : base(0, 40, 1)
        {
        }
    }
}
