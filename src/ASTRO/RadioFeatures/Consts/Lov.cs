using System.Collections.Generic;

namespace ASTRO.RadioFeatures.Consts
{
    // Lists of values of BL list fields. Each class is named after its field (class name minus
    // "_Lov"); each member pairs the BL choice string (Key, the member's own name) with the value
    // that the choice has in the codeplug (Value, the member's position in its class from 0, unless
    // the code that reads the value shows another number). Only the choices that the compile logic
    // refers to are listed.

    /// <summary>
    /// Choices of the list field AudioEqualizationGroupSettingAccessory_42605.
    /// </summary>
    public static class AudioEqualizationGroupSettingAccessory_42605_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CUSTOM = new KeyValuePair<string, int?>("ID_CUSTOM", 0);
    }

    /// <summary>
    /// Choices of the list field AudioEqualizationGroupSettingAccessory_42614.
    /// </summary>
    public static class AudioEqualizationGroupSettingAccessory_42614_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CUSTOM = new KeyValuePair<string, int?>("ID_CUSTOM", 0);
    }

    /// <summary>
    /// Choices of the list field AudioEqualizationGroupSettingRadio_42604.
    /// </summary>
    public static class AudioEqualizationGroupSettingRadio_42604_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CUSTOM = new KeyValuePair<string, int?>("ID_CUSTOM", 0);
    }

    /// <summary>
    /// Choices of the list field AudioEqualizationGroupSettingRadio_42613.
    /// </summary>
    public static class AudioEqualizationGroupSettingRadio_42613_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CUSTOM = new KeyValuePair<string, int?>("ID_CUSTOM", 0);
    }

    /// <summary>
    /// Choices of the list field BtnSideUpDownArrowButtonMFBBCO_A41633.
    /// </summary>
    public static class BtnSideUpDownArrowButtonMFBBCO_A41633_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_PORTABLESIDEUPARROWBUTTON = new KeyValuePair<string, int?>("ID_PORTABLESIDEUPARROWBUTTON", 0);
        public static readonly KeyValuePair<string, int?> ID_PORTABLESIDEDOWNARROWBUTTON = new KeyValuePair<string, int?>("ID_PORTABLESIDEDOWNARROWBUTTON", 1);
    }

    /// <summary>
    /// Choices of the list field BtnSideUpDownArrowButtonPrimaryFunction_A41568.
    /// </summary>
    public static class BtnSideUpDownArrowButtonPrimaryFunction_A41568_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CHANNELUP = new KeyValuePair<string, int?>("ID_CHANNELUP", 0);
        public static readonly KeyValuePair<string, int?> ID_CHANNELDOWN = new KeyValuePair<string, int?>("ID_CHANNELDOWN", 1);
    }

    /// <summary>
    /// Choices of the list field BtnSideUpDownArrowButtonSecondaryFunction_A41592.
    /// </summary>
    public static class BtnSideUpDownArrowButtonSecondaryFunction_A41592_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_VOLUMEUP = new KeyValuePair<string, int?>("ID_VOLUMEUP", 0);
        public static readonly KeyValuePair<string, int?> ID_VOLUMEDOWN = new KeyValuePair<string, int?>("ID_VOLUMEDOWN", 1);
    }

    /// <summary>
    /// Choices of the list field CHO9BottomFunctionButtonBCO_A36660.
    /// </summary>
    public static class CHO9BottomFunctionButtonBCO_A36660_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON1 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON1", 0);
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON2 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON2", 1);
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON3 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON3", 2);
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON4 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON4", 3);
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON5 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON5", 4);
    }

    /// <summary>
    /// Choices of the list field CHO9BottomFunctionButtonBCO_A36827.
    /// </summary>
    public static class CHO9BottomFunctionButtonBCO_A36827_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON1 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON1", 0);
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON2 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON2", 1);
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON3 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON3", 2);
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON4 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON4", 3);
        public static readonly KeyValuePair<string, int?> ID_BOTTOMPROGRAMMABLEBUTTON5 = new KeyValuePair<string, int?>("ID_BOTTOMPROGRAMMABLEBUTTON5", 4);
        public static readonly KeyValuePair<string, int?> ID_RESPONSESELECTOR = new KeyValuePair<string, int?>("ID_RESPONSESELECTOR", 5);
    }

    /// <summary>
    /// Choices of the list field CHO9BottomFunctionButtonFeature_A36826.
    /// </summary>
    public static class CHO9BottomFunctionButtonFeature_A36826_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_RESPONSESELECTOR = new KeyValuePair<string, int?>("ID_RESPONSESELECTOR", 0);
    }

    /// <summary>
    /// Choices of the list field CHO9PASirenButtonsBCO_A41538.
    /// </summary>
    public static class CHO9PASirenButtonsBCO_A41538_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_SIRENAIRHORN = new KeyValuePair<string, int?>("ID_SIRENAIRHORN", 0);
        public static readonly KeyValuePair<string, int?> ID_SIRENMANUAL = new KeyValuePair<string, int?>("ID_SIRENMANUAL", 1);
        public static readonly KeyValuePair<string, int?> ID_SIRENWAIL = new KeyValuePair<string, int?>("ID_SIRENWAIL", 2);
        public static readonly KeyValuePair<string, int?> ID_SIRENYELP = new KeyValuePair<string, int?>("ID_SIRENYELP", 3);
        public static readonly KeyValuePair<string, int?> ID_SIRENHILO_1 = new KeyValuePair<string, int?>("ID_SIRENHILO_1", 4);
        public static readonly KeyValuePair<string, int?> ID_SIRENPA = new KeyValuePair<string, int?>("ID_SIRENPA", 5);
    }

    /// <summary>
    /// Choices of the list field CnvPerConventionalChannelOptionsASTROTalkgroupID_A9281.
    /// </summary>
    public static class CnvPerConventionalChannelOptionsASTROTalkgroupID_A9281_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DYN = new KeyValuePair<string, int?>("ID_DYN", 0);
        public static readonly KeyValuePair<string, int?> ID_ATG = new KeyValuePair<string, int?>("ID_ATG", 1);
    }

    /// <summary>
    /// Choices of the list field CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029.
    /// </summary>
    public static class CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ID_ALL = new KeyValuePair<string, int?>("ID_ALL", 1);
    }

    /// <summary>
    /// Choices of the list field CnvPerRxOptionsRxVoiceSignalType_A9044. The codeplug values are the
    /// ones the conventional personality checks test for: 0 analog (MDC, no signalling), 1 mixed
    /// mode, 2 ASTRO.
    /// </summary>
    public static class CnvPerRxOptionsRxVoiceSignalType_A9044_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NONASTRO = new KeyValuePair<string, int?>("ID_NONASTRO", 0);
        public static readonly KeyValuePair<string, int?> ID_MIXEDMODE = new KeyValuePair<string, int?>("ID_MIXEDMODE", 1);
        public static readonly KeyValuePair<string, int?> ID_ASTRO = new KeyValuePair<string, int?>("ID_ASTRO", 2);
    }

    /// <summary>
    /// Choices of the list field CnvPerSignalingSignalingType_A9129. No signalling is 0 and MDC is 4,
    /// as the conventional personality checks test.
    /// </summary>
    public static class CnvPerSignalingSignalingType_A9129_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NONE = new KeyValuePair<string, int?>("ID_NONE", 0);
        public static readonly KeyValuePair<string, int?> ID_QCII = new KeyValuePair<string, int?>("ID_QCII", 1);
        public static readonly KeyValuePair<string, int?> ID_MDC = new KeyValuePair<string, int?>("ID_MDC", 4);
    }

    /// <summary>
    /// Choices of the list field CnvPerTxOptionsTxVoiceSignalType_A9574, with the same codeplug
    /// values as the receive voice signal type.
    /// </summary>
    public static class CnvPerTxOptionsTxVoiceSignalType_A9574_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NONASTRO = new KeyValuePair<string, int?>("ID_NONASTRO", 0);
        public static readonly KeyValuePair<string, int?> ID_ASTRO = new KeyValuePair<string, int?>("ID_ASTRO", 2);
    }

    /// <summary>
    /// Choices of the list field CnvSysGeneralSystemType_A13262. ASTRO is 0 and DVRS is 2, as the
    /// conventional personality checks test.
    /// </summary>
    public static class CnvSysGeneralSystemType_A13262_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_ASTRO = new KeyValuePair<string, int?>("ID_ASTRO", 0);
        public static readonly KeyValuePair<string, int?> ID_MDC = new KeyValuePair<string, int?>("ID_MDC", 1);
        public static readonly KeyValuePair<string, int?> ID_DVRS = new KeyValuePair<string, int?>("ID_DVRS", 2);
    }

    /// <summary>
    /// Choices of the list field CnvTopFunctionButtonBCO_A36628.
    /// </summary>
    public static class CnvTopFunctionButtonBCO_A36628_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON1 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON1", 0);
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON2 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON2", 1);
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON3 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON3", 2);
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON4 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON4", 3);
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON5 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON5", 4);
    }

    /// <summary>
    /// Choices of the list field ConventionalPersonalityType.
    /// </summary>
    public static class ConventionalPersonalityType_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_ASTRO = new KeyValuePair<string, int?>("ID_ASTRO", 0);
        public static readonly KeyValuePair<string, int?> ID_DVRS = new KeyValuePair<string, int?>("ID_DVRS", 1);
        public static readonly KeyValuePair<string, int?> ID_MIXEDMODE = new KeyValuePair<string, int?>("ID_MIXEDMODE", 2);
        public static readonly KeyValuePair<string, int?> ID_MDC = new KeyValuePair<string, int?>("ID_MDC", 3);
        public static readonly KeyValuePair<string, int?> ID_QCII = new KeyValuePair<string, int?>("ID_QCII", 4);
        public static readonly KeyValuePair<string, int?> ID_NOSIG = new KeyValuePair<string, int?>("ID_NOSIG", 5);
    }

    /// <summary>
    /// Choices of the list field DataProfBroadbandSource_A42858.
    /// </summary>
    public static class DataProfBroadbandSource_A42858_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_INTERNALLTEMODEM = new KeyValuePair<string, int?>("ID_INTERNALLTEMODEM", 0);
    }

    /// <summary>
    /// Choices of the list field DataProfFeaturesARSMode_A7465.
    /// </summary>
    public static class DataProfFeaturesARSMode_A7465_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ID_NONSERVER = new KeyValuePair<string, int?>("ID_NONSERVER", 1);
    }

    /// <summary>
    /// Choices of the list field DataProfGeneralDataProfileType_A21320.
    /// </summary>
    public static class DataProfGeneralDataProfileType_A21320_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONAL = new KeyValuePair<string, int?>("ID_CONVENTIONAL", 0);
        public static readonly KeyValuePair<string, int?> ID_TRUNKING = new KeyValuePair<string, int?>("ID_TRUNKING", 1);
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALBROADBAND = new KeyValuePair<string, int?>("ID_CONVENTIONALBROADBAND", 2);
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGBROADBAND = new KeyValuePair<string, int?>("ID_TRUNKINGBROADBAND", 3);
        public static readonly KeyValuePair<string, int?> ID_BROADBANDONLY = new KeyValuePair<string, int?>("ID_BROADBANDONLY", 4);
    }

    /// <summary>
    /// Choices of the list field DataProfGeneralPacketDataMode_A8689.
    /// </summary>
    public static class DataProfGeneralPacketDataMode_A8689_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_FNE = new KeyValuePair<string, int?>("ID_FNE", 0);
    }

    /// <summary>
    /// Choices of the list field DataProfVPNSecClrStrp_A42120.
    /// </summary>
    public static class DataProfVPNSecClrStrp_A42120_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_SECURE = new KeyValuePair<string, int?>("ID_SECURE", 0);
    }

    /// <summary>
    /// Choices of the list field DEKDirectMessageBCO_A8506.
    /// </summary>
    public static class DEKDirectMessageBCO_A8506_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NULL = new KeyValuePair<string, int?>("ID_NULL", 0);
    }

    /// <summary>
    /// Choices of the list field DEKDirectModeBCO_A8534.
    /// </summary>
    public static class DEKDirectModeBCO_A8534_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NULL = new KeyValuePair<string, int?>("ID_NULL", 0);
    }

    /// <summary>
    /// Choices of the list field DEKDirectStatusBCO_A9196.
    /// </summary>
    public static class DEKDirectStatusBCO_A9196_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NULL = new KeyValuePair<string, int?>("ID_NULL", 0);
    }

    /// <summary>
    /// Choices of the list field DEKVIPInputFeature_A21338.
    /// </summary>
    public static class DEKVIPInputFeature_A21338_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_BLANK = new KeyValuePair<string, int?>("ID_BLANK", 0);
    }

    /// <summary>
    /// Choices of the list field DEKVIPOutputFeature_A21346.
    /// </summary>
    public static class DEKVIPOutputFeature_A21346_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NULL = new KeyValuePair<string, int?>("ID_NULL", 0);
    }

    /// <summary>
    /// Choices of the list field EmerWideManDownMotionlessSensitivity_A40002.
    /// </summary>
    public static class EmerWideManDownMotionlessSensitivity_A40002_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_MEDIUMSENSITIVITY = new KeyValuePair<string, int?>("ID_MEDIUMSENSITIVITY", 0);
    }

    /// <summary>
    /// Choices of the list field GainSensitivityGroupSettingAccessory_42610.
    /// </summary>
    public static class GainSensitivityGroupSettingAccessory_42610_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NORMAL = new KeyValuePair<string, int?>("ID_NORMAL", 0);
        public static readonly KeyValuePair<string, int?> ID_CUSTOM = new KeyValuePair<string, int?>("ID_CUSTOM", 1);
    }

    /// <summary>
    /// Choices of the list field GainSensitivityGroupSettingRadio_42608.
    /// </summary>
    public static class GainSensitivityGroupSettingRadio_42608_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NORMAL = new KeyValuePair<string, int?>("ID_NORMAL", 0);
        public static readonly KeyValuePair<string, int?> ID_CUSTOM = new KeyValuePair<string, int?>("ID_CUSTOM", 1);
    }

    /// <summary>
    /// Choices of the list field NoiseReductionGroupSettingAccessory_42585.
    /// </summary>
    public static class NoiseReductionGroupSettingAccessory_42585_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NORMAL = new KeyValuePair<string, int?>("ID_NORMAL", 0);
        public static readonly KeyValuePair<string, int?> ID_AGGRESSIVE = new KeyValuePair<string, int?>("ID_AGGRESSIVE", 1);
        public static readonly KeyValuePair<string, int?> ID_EXTREME = new KeyValuePair<string, int?>("ID_EXTREME", 2);
        public static readonly KeyValuePair<string, int?> ID_CUSTOM = new KeyValuePair<string, int?>("ID_CUSTOM", 3);
    }

    /// <summary>
    /// Choices of the list field NoiseReductionGroupSettingRadio_42584.
    /// </summary>
    public static class NoiseReductionGroupSettingRadio_42584_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NORMAL = new KeyValuePair<string, int?>("ID_NORMAL", 0);
        public static readonly KeyValuePair<string, int?> ID_AGGRESSIVE = new KeyValuePair<string, int?>("ID_AGGRESSIVE", 1);
        public static readonly KeyValuePair<string, int?> ID_EXTREME = new KeyValuePair<string, int?>("ID_EXTREME", 2);
        public static readonly KeyValuePair<string, int?> ID_CUSTOM = new KeyValuePair<string, int?>("ID_CUSTOM", 3);
    }

    /// <summary>
    /// Choices of the list field O9CHTrkTopFunctionButtonBCO_A36636.
    /// </summary>
    public static class O9CHTrkTopFunctionButtonBCO_A36636_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON1 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON1", 0);
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON2 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON2", 1);
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON3 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON3", 2);
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON4 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON4", 3);
        public static readonly KeyValuePair<string, int?> ID_TOPPROGRAMMABLEBUTTON5 = new KeyValuePair<string, int?>("ID_TOPPROGRAMMABLEBUTTON5", 4);
    }

    /// <summary>
    /// Choices of the list field RadErgCtrlHeadO9DirLightBarBCO_A36559.
    /// </summary>
    public static class RadErgCtrlHeadO9DirLightBarBCO_A36559_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_FRONTLIGHTBUTTON = new KeyValuePair<string, int?>("ID_FRONTLIGHTBUTTON", 0);
        public static readonly KeyValuePair<string, int?> ID_LEFTLIGHTBUTTON = new KeyValuePair<string, int?>("ID_LEFTLIGHTBUTTON", 1);
        public static readonly KeyValuePair<string, int?> ID_RIGHTLIGHTBUTTON = new KeyValuePair<string, int?>("ID_RIGHTLIGHTBUTTON", 2);
    }

    /// <summary>
    /// Choices of the list field RadErgCtrlHeadO9DirLightBarFeature_A36597.
    /// </summary>
    public static class RadErgCtrlHeadO9DirLightBarFeature_A36597_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_BLANK = new KeyValuePair<string, int?>("ID_BLANK", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgCtrlKeypadGeneralKeypadBCO_A41070.
    /// </summary>
    public static class RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONZERO = new KeyValuePair<string, int?>("ID_KEYPADBUTTONZERO", 0);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONONE = new KeyValuePair<string, int?>("ID_KEYPADBUTTONONE", 1);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONTWO = new KeyValuePair<string, int?>("ID_KEYPADBUTTONTWO", 2);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONTHREE = new KeyValuePair<string, int?>("ID_KEYPADBUTTONTHREE", 3);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONFOUR = new KeyValuePair<string, int?>("ID_KEYPADBUTTONFOUR", 4);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONFIVE = new KeyValuePair<string, int?>("ID_KEYPADBUTTONFIVE", 5);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONSIX = new KeyValuePair<string, int?>("ID_KEYPADBUTTONSIX", 6);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONSEVEN = new KeyValuePair<string, int?>("ID_KEYPADBUTTONSEVEN", 7);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONEIGHT = new KeyValuePair<string, int?>("ID_KEYPADBUTTONEIGHT", 8);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONNINE = new KeyValuePair<string, int?>("ID_KEYPADBUTTONNINE", 9);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONSTAR = new KeyValuePair<string, int?>("ID_KEYPADBUTTONSTAR", 10);
        public static readonly KeyValuePair<string, int?> ID_KEYPADBUTTONPOUND = new KeyValuePair<string, int?>("ID_KEYPADBUTTONPOUND", 11);
    }

    /// <summary>
    /// Choices of the list field RadErgoCfgCnvBtnListType_A21164.
    /// </summary>
    public static class RadErgoCfgCnvBtnListType_A21164_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALFOBBUTTONLISTTYPE = new KeyValuePair<string, int?>("ID_CONVENTIONALFOBBUTTONLISTTYPE", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgoCfgFobConventionalBCO_A41577.
    /// </summary>
    public static class RadErgoCfgFobConventionalBCO_A41577_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALFOBSLOCKUP = new KeyValuePair<string, int?>("ID_CONVENTIONALFOBSLOCKUP", 0);
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALFOBSLOCKDOWN = new KeyValuePair<string, int?>("ID_CONVENTIONALFOBSLOCKDOWN", 1);
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALFOBSUNLOCKUP = new KeyValuePair<string, int?>("ID_CONVENTIONALFOBSUNLOCKUP", 2);
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALFOBSUNLOCKDOWN = new KeyValuePair<string, int?>("ID_CONVENTIONALFOBSUNLOCKDOWN", 3);
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALFOBSUNLOCKTRUNK = new KeyValuePair<string, int?>("ID_CONVENTIONALFOBSUNLOCKTRUNK", 4);
        public static readonly KeyValuePair<string, int?> ID_CONVENTIONALFOBSALARM = new KeyValuePair<string, int?>("ID_CONVENTIONALFOBSALARM", 5);
    }

    /// <summary>
    /// Choices of the list field RadErgoCfgFobConventionalFeature_A41574.
    /// </summary>
    public static class RadErgoCfgFobConventionalFeature_A41574_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_UNPROGRAMMED = new KeyValuePair<string, int?>("ID_UNPROGRAMMED", 0);
        public static readonly KeyValuePair<string, int?> ID_VOLUMEUP = new KeyValuePair<string, int?>("ID_VOLUMEUP", 1);
        public static readonly KeyValuePair<string, int?> ID_VOLUMEDOWN = new KeyValuePair<string, int?>("ID_VOLUMEDOWN", 2);
        public static readonly KeyValuePair<string, int?> ID_CHANNELUP = new KeyValuePair<string, int?>("ID_CHANNELUP", 3);
        public static readonly KeyValuePair<string, int?> ID_CHANNELDOWN = new KeyValuePair<string, int?>("ID_CHANNELDOWN", 4);
        public static readonly KeyValuePair<string, int?> ID_BLUETOOTHHEADSETPTT = new KeyValuePair<string, int?>("ID_BLUETOOTHHEADSETPTT", 5);
    }

    /// <summary>
    /// Choices of the list field RadErgoCfgFobTrunkingBCO_A41578.
    /// </summary>
    public static class RadErgoCfgFobTrunkingBCO_A41578_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGFOBSLOCKUP = new KeyValuePair<string, int?>("ID_TRUNKINGFOBSLOCKUP", 0);
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGFOBSLOCKDOWN = new KeyValuePair<string, int?>("ID_TRUNKINGFOBSLOCKDOWN", 1);
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGFOBSUNLOCKUP = new KeyValuePair<string, int?>("ID_TRUNKINGFOBSUNLOCKUP", 2);
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGFOBSUNLOCKDOWN = new KeyValuePair<string, int?>("ID_TRUNKINGFOBSUNLOCKDOWN", 3);
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGFOBSUNLOCKTRUNK = new KeyValuePair<string, int?>("ID_TRUNKINGFOBSUNLOCKTRUNK", 4);
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGFOBSALARM = new KeyValuePair<string, int?>("ID_TRUNKINGFOBSALARM", 5);
    }

    /// <summary>
    /// Choices of the list field RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777.
    /// </summary>
    public static class RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonBCO_A19777_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_SIRENAIRHORN = new KeyValuePair<string, int?>("ID_SIRENAIRHORN", 0);
        public static readonly KeyValuePair<string, int?> ID_SIRENMANUAL = new KeyValuePair<string, int?>("ID_SIRENMANUAL", 1);
        public static readonly KeyValuePair<string, int?> ID_SIRENYELP = new KeyValuePair<string, int?>("ID_SIRENYELP", 2);
        public static readonly KeyValuePair<string, int?> ID_SIRENHILO = new KeyValuePair<string, int?>("ID_SIRENHILO", 3);
        public static readonly KeyValuePair<string, int?> ID_SIRENWAIL = new KeyValuePair<string, int?>("ID_SIRENWAIL", 4);
        public static readonly KeyValuePair<string, int?> ID_SIRENPA = new KeyValuePair<string, int?>("ID_SIRENPA", 5);
        public static readonly KeyValuePair<string, int?> ID_BACKLIGHTUP = new KeyValuePair<string, int?>("ID_BACKLIGHTUP", 6);
        public static readonly KeyValuePair<string, int?> ID_BACKLIGHTDOWN = new KeyValuePair<string, int?>("ID_BACKLIGHTDOWN", 7);
        public static readonly KeyValuePair<string, int?> ID_DAYNIGHTMODE = new KeyValuePair<string, int?>("ID_DAYNIGHTMODE", 8);
        public static readonly KeyValuePair<string, int?> ID_SURVEILLANCE = new KeyValuePair<string, int?>("ID_SURVEILLANCE", 9);
        public static readonly KeyValuePair<string, int?> ID_UPARROW = new KeyValuePair<string, int?>("ID_UPARROW", 10);
        public static readonly KeyValuePair<string, int?> ID_DOWNARROW = new KeyValuePair<string, int?>("ID_DOWNARROW", 11);
        public static readonly KeyValuePair<string, int?> ID_CONTINUOUSROTARY = new KeyValuePair<string, int?>("ID_CONTINUOUSROTARY", 12);
        public static readonly KeyValuePair<string, int?> ID_COMBINEDVOLUMEANDCHANNELCHANGE = new KeyValuePair<string, int?>("ID_COMBINEDVOLUMEANDCHANNELCHANGE", 13);
        public static readonly KeyValuePair<string, int?> ID_PORTABLESIDEUPARROWBUTTON = new KeyValuePair<string, int?>("ID_PORTABLESIDEUPARROWBUTTON", 14);
        public static readonly KeyValuePair<string, int?> ID_PORTABLESIDEDOWNARROWBUTTON = new KeyValuePair<string, int?>("ID_PORTABLESIDEDOWNARROWBUTTON", 15);
        public static readonly KeyValuePair<string, int?> ID_SMARTKEYFOBSLOCKUNLOCKSWITCH = new KeyValuePair<string, int?>("ID_SMARTKEYFOBSLOCKUNLOCKSWITCH", 16);
    }

    /// <summary>
    /// Choices of the list field RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778.
    /// </summary>
    public static class RadErgoCfgSignalIndependentProductIndependentNonProgrammableButtonFeature_A19778_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CP_NULL = new KeyValuePair<string, int?>("ID_CP_NULL", 0);
        public static readonly KeyValuePair<string, int?> ID_AIRHORN = new KeyValuePair<string, int?>("ID_AIRHORN", 1);
        public static readonly KeyValuePair<string, int?> ID_DIRECTMANUAL = new KeyValuePair<string, int?>("ID_DIRECTMANUAL", 2);
        public static readonly KeyValuePair<string, int?> ID_YELP = new KeyValuePair<string, int?>("ID_YELP", 3);
        public static readonly KeyValuePair<string, int?> ID_HILO = new KeyValuePair<string, int?>("ID_HILO", 4);
        public static readonly KeyValuePair<string, int?> ID_WAIL = new KeyValuePair<string, int?>("ID_WAIL", 5);
        public static readonly KeyValuePair<string, int?> ID_PA = new KeyValuePair<string, int?>("ID_PA", 6);
        public static readonly KeyValuePair<string, int?> ID_BRIGHTNESSUP = new KeyValuePair<string, int?>("ID_BRIGHTNESSUP", 7);
        public static readonly KeyValuePair<string, int?> ID_BRIGHTNESSDOWN = new KeyValuePair<string, int?>("ID_BRIGHTNESSDOWN", 8);
        public static readonly KeyValuePair<string, int?> ID_DAYNIGHT = new KeyValuePair<string, int?>("ID_DAYNIGHT", 9);
        public static readonly KeyValuePair<string, int?> ID_SURVEILLANCE = new KeyValuePair<string, int?>("ID_SURVEILLANCE", 10);
        public static readonly KeyValuePair<string, int?> ID_CONTINUOUSROTARY = new KeyValuePair<string, int?>("ID_CONTINUOUSROTARY", 11);
        public static readonly KeyValuePair<string, int?> ID_CONTINOUSROTARYFEATURESELECT = new KeyValuePair<string, int?>("ID_CONTINOUSROTARYFEATURESELECT", 12);
        public static readonly KeyValuePair<string, int?> ID_EMERGENCYFOOTSWITCH = new KeyValuePair<string, int?>("ID_EMERGENCYFOOTSWITCH", 13);
        public static readonly KeyValuePair<string, int?> ID_MULTIFUNCTIONBUTTONASSIGNMENTINDICATOR = new KeyValuePair<string, int?>("ID_MULTIFUNCTIONBUTTONASSIGNMENTINDICATOR", 14);
        public static readonly KeyValuePair<string, int?> ID_LOCKSMARTKEYFOB = new KeyValuePair<string, int?>("ID_LOCKSMARTKEYFOB", 15);
    }

    /// <summary>
    /// Choices of the list field RadErgoCfgTrkBtnListType_A21167.
    /// </summary>
    public static class RadErgoCfgTrkBtnListType_A21167_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_TRUNKINGFOBBUTTONLISTTYPE = new KeyValuePair<string, int?>("ID_TRUNKINGFOBBUTTONLISTTYPE", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgoControlO2MFKButtonPress_A42217.
    /// </summary>
    public static class RadErgoControlO2MFKButtonPress_A42217_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_EMERGENCY = new KeyValuePair<string, int?>("ID_EMERGENCY", 0);
        public static readonly KeyValuePair<string, int?> ID_ROTARYFEATURESELECT = new KeyValuePair<string, int?>("ID_ROTARYFEATURESELECT", 1);
    }

    /// <summary>
    /// Choices of the list field RadErgoControlO2MFKFeatureAssignment_A41275.
    /// </summary>
    public static class RadErgoControlO2MFKFeatureAssignment_A41275_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CHANNELSELECT = new KeyValuePair<string, int?>("ID_CHANNELSELECT", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgoControlO9ACBCOListBco_A36666.
    /// </summary>
    public static class RadErgoControlO9ACBCOListBco_A36666_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DATABUTTON_1 = new KeyValuePair<string, int?>("ID_DATABUTTON_1", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgoControlSwitchsMFKFeatureAssignment_A38514.
    /// </summary>
    public static class RadErgoControlSwitchsMFKFeatureAssignment_A38514_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_VOLUMESELECT = new KeyValuePair<string, int?>("ID_VOLUMESELECT", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgoWideAdvancedActiveMicForBTPTT_43051.
    /// </summary>
    public static class RadErgoWideAdvancedActiveMicForBTPTT_43051_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_WIRELESSMIC = new KeyValuePair<string, int?>("ID_WIRELESSMIC", 0);
        public static readonly KeyValuePair<string, int?> ID_WIRELESSMICONLY = new KeyValuePair<string, int?>("ID_WIRELESSMICONLY", 1);
    }

    /// <summary>
    /// Choices of the list field RadErgoWideAdvancedLogicalSwitch2_A7756. Low power open is 0 and low
    /// power closed 1, the codeplug values that unpack chooses from the switch table.
    /// </summary>
    public static class RadErgoWideAdvancedLogicalSwitch2_A7756_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_LOWPOWEROPEN = new KeyValuePair<string, int?>("ID_LOWPOWEROPEN", 0);
        public static readonly KeyValuePair<string, int?> ID_LOWPOWERCLOSED = new KeyValuePair<string, int?>("ID_LOWPOWERCLOSED", 1);
    }

    /// <summary>
    /// Special values of the integer field RadErgoWideAuxControlActiveDuration_A37249 (active duration
    /// in ms, stored in 100 ms units). Momentary and toggle are not durations: their values are kept
    /// unchanged on pack and unpack, so they are negative and can never be mistaken for a real
    /// duration or for a stored count of 100 ms units.
    /// </summary>
    public static class RadErgoWideAuxControlActiveDuration_A37249_CustomRangeLov
    {
        public static readonly KeyValuePair<string, int?> ID_MOMENTARY = new KeyValuePair<string, int?>("ID_MOMENTARY", -1);
        public static readonly KeyValuePair<string, int?> ID_TOGGLE = new KeyValuePair<string, int?>("ID_TOGGLE", -2);
    }

    /// <summary>
    /// Choices of the list field RadErgoWideControlHeadRemoteMicSource_A8930.
    /// </summary>
    public static class RadErgoWideControlHeadRemoteMicSource_A8930_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgoWideControlHeadTransceiverDEKDimControl_A9404.
    /// </summary>
    public static class RadErgoWideControlHeadTransceiverDEKDimControl_A9404_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgoWideControlHeadTransceiverVolumeControl_A9405.
    /// </summary>
    public static class RadErgoWideControlHeadTransceiverVolumeControl_A9405_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
    }

    /// <summary>
    /// Choices of the list field RadErgoWidePASirenSirenOperation_A9139.
    /// </summary>
    public static class RadErgoWidePASirenSirenOperation_A9139_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_SIRENPA_1 = new KeyValuePair<string, int?>("ID_SIRENPA_1", 0);
    }

    /// <summary>
    /// Choices of the list field RadInfoLabtoolPrimaryBands_A23987.
    /// </summary>
    public static class RadInfoLabtoolPrimaryBands_A23987_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_QA00570VHF = new KeyValuePair<string, int?>("ID_QA00570VHF", 0);
        public static readonly KeyValuePair<string, int?> ID_GA00307VHFHP = new KeyValuePair<string, int?>("ID_GA00307VHFHP", 1);
        public static readonly KeyValuePair<string, int?> ID_QA00571UHFRANGE1 = new KeyValuePair<string, int?>("ID_QA00571UHFRANGE1", 2);
        public static readonly KeyValuePair<string, int?> ID_GA00342UHFR1HP = new KeyValuePair<string, int?>("ID_GA00342UHFR1HP", 3);
        public static readonly KeyValuePair<string, int?> ID_QA00572UHFRANGE2 = new KeyValuePair<string, int?>("ID_QA00572UHFRANGE2", 4);
        public static readonly KeyValuePair<string, int?> ID_QA005697800MHZ = new KeyValuePair<string, int?>("ID_QA005697800MHZ", 5);
    }

    /// <summary>
    /// Choices of the list field RadInfoLabtoolSecondaryBands_A23988.
    /// </summary>
    public static class RadInfoLabtoolSecondaryBands_A23988_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NONE = new KeyValuePair<string, int?>("ID_NONE", 0);
        public static readonly KeyValuePair<string, int?> ID_QA00574VHF = new KeyValuePair<string, int?>("ID_QA00574VHF", 1);
        public static readonly KeyValuePair<string, int?> ID_GA00309VHFHP = new KeyValuePair<string, int?>("ID_GA00309VHFHP", 2);
        public static readonly KeyValuePair<string, int?> ID_QA00575UHFRANGE1 = new KeyValuePair<string, int?>("ID_QA00575UHFRANGE1", 3);
        public static readonly KeyValuePair<string, int?> ID_GA00344UHFR1HP = new KeyValuePair<string, int?>("ID_GA00344UHFR1HP", 4);
        public static readonly KeyValuePair<string, int?> ID_QA00576UHFRANGE2 = new KeyValuePair<string, int?>("ID_QA00576UHFRANGE2", 5);
    }

    /// <summary>
    /// Choices of the list field RadioErgoConfigACActionID_A36590.
    /// </summary>
    public static class RadioErgoConfigACActionID_A36590_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_MODE = new KeyValuePair<string, int?>("ID_MODE", 0);
        public static readonly KeyValuePair<string, int?> ID_DIRECTSTATUS = new KeyValuePair<string, int?>("ID_DIRECTSTATUS", 1);
    }

    /// <summary>
    /// Choices of the list field RadProfAlertTonesEnhancedMuteTonesOperation_A42150.
    /// </summary>
    public static class RadProfAlertTonesEnhancedMuteTonesOperation_A42150_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ID_KEYPADTONES = new KeyValuePair<string, int?>("ID_KEYPADTONES", 1);
        public static readonly KeyValuePair<string, int?> ID_ALLTONES = new KeyValuePair<string, int?>("ID_ALLTONES", 2);
        public static readonly KeyValuePair<string, int?> ID_VATONES = new KeyValuePair<string, int?>("ID_VATONES", 3);
    }

    /// <summary>
    /// Choices of the list field RadProfAlertTonesMuteTonesOperation_A8562.
    /// </summary>
    public static class RadProfAlertTonesMuteTonesOperation_A8562_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ID_KEYPADTONES = new KeyValuePair<string, int?>("ID_KEYPADTONES", 1);
        public static readonly KeyValuePair<string, int?> ID_ALLTONES = new KeyValuePair<string, int?>("ID_ALLTONES", 2);
    }

    /// <summary>
    /// Choices of the list field RadProfAlertTonesNewMuteTonesOperation_A42149.
    /// </summary>
    public static class RadProfAlertTonesNewMuteTonesOperation_A42149_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
        public static readonly KeyValuePair<string, int?> ID_ALLTONES = new KeyValuePair<string, int?>("ID_ALLTONES", 1);
        public static readonly KeyValuePair<string, int?> ID_VATONES = new KeyValuePair<string, int?>("ID_VATONES", 2);
    }

    /// <summary>
    /// Choices of the list field RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291.
    /// </summary>
    public static class RadProfAudioSettingsExternalMicGeneralNoiseReductionLevelSelection_A22291_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_XTREME1_SIDED = new KeyValuePair<string, int?>("ID_XTREME1_SIDED", 0);
    }

    /// <summary>
    /// Choices of the list field RadProfAudioSettingsExternalMicWindNoiseReductionMode_A21550.
    /// </summary>
    public static class RadProfAudioSettingsExternalMicWindNoiseReductionMode_A21550_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_OFF = new KeyValuePair<string, int?>("ID_OFF", 0);
    }

    /// <summary>
    /// Choices of the list field RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292.
    /// </summary>
    public static class RadProfAudioSettingsInternalMicGeneralNoiseReductionLevelSelection_A22292_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_XTREME1_SIDED = new KeyValuePair<string, int?>("ID_XTREME1_SIDED", 0);
    }

    /// <summary>
    /// Choices of the list field RadProfAudioSettingsInternalMicSourceMode_A22193.
    /// </summary>
    public static class RadProfAudioSettingsInternalMicSourceMode_A22193_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_PROXIMITYMIC1 = new KeyValuePair<string, int?>("ID_PROXIMITYMIC1", 0);
        public static readonly KeyValuePair<string, int?> ID_PROXIMITYMIC2 = new KeyValuePair<string, int?>("ID_PROXIMITYMIC2", 1);
    }

    /// <summary>
    /// Choices of the list field RadProfAudioSettingsInternalMicWindNoiseReductionLevelSelection_A22194.
    /// </summary>
    public static class RadProfAudioSettingsInternalMicWindNoiseReductionLevelSelection_A22194_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_OFF = new KeyValuePair<string, int?>("ID_OFF", 0);
    }

    /// <summary>
    /// Choices of the list field RadVipInputFeature_A21329.
    /// </summary>
    public static class RadVipInputFeature_A21329_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_BLANK = new KeyValuePair<string, int?>("ID_BLANK", 0);
    }

    /// <summary>
    /// Choices of the list field RadVipOutputFeature_A20947.
    /// </summary>
    public static class RadVipOutputFeature_A20947_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NULL = new KeyValuePair<string, int?>("ID_NULL", 0);
    }

    /// <summary>
    /// Choices of the list field RadWideEmergencyRxTxAlertToneSet_A41508.
    /// </summary>
    public static class RadWideEmergencyRxTxAlertToneSet_A41508_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_TACTICALTONESET = new KeyValuePair<string, int?>("ID_TACTICALTONESET", 0);
    }

    /// <summary>
    /// Choices of the list field RadWidePowerLevelBandFrequency_A41063.
    /// </summary>
    public static class RadWidePowerLevelBandFrequency_A41063_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_UHF1 = new KeyValuePair<string, int?>("ID_UHF1", 0);
        public static readonly KeyValuePair<string, int?> ID_UHF2 = new KeyValuePair<string, int?>("ID_UHF2", 1);
        public static readonly KeyValuePair<string, int?> P_7800_mhz = new KeyValuePair<string, int?>("P_7800_mhz", 2);
        public static readonly KeyValuePair<string, int?> ID_P_900MHZ = new KeyValuePair<string, int?>("ID_P_900MHZ", 3);
    }

    /// <summary>
    /// Choices of the list field RadWideTransmitPowerLevelsBandSplitOverride_A41064.
    /// </summary>
    public static class RadWideTransmitPowerLevelsBandSplitOverride_A41064_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_NONE = new KeyValuePair<string, int?>("ID_NONE", 0);
        public static readonly KeyValuePair<string, int?> ID_UHFR1 = new KeyValuePair<string, int?>("ID_UHFR1", 1);
        public static readonly KeyValuePair<string, int?> ID_UHFR2 = new KeyValuePair<string, int?>("ID_UHFR2", 2);
    }

    /// <summary>
    /// Choices of the list field RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453.
    /// The codeplug value is the display width in characters that the soft ID username is padded to.
    /// </summary>
    public static class RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_8 = new KeyValuePair<string, int?>("ID_8", 8);
        public static readonly KeyValuePair<string, int?> ID_20 = new KeyValuePair<string, int?>("ID_20", 20);
    }

    /// <summary>
    /// Choices of the list field RdEgoO9DirLtbarPatternBcoListBco_A36661.
    /// </summary>
    public static class RdEgoO9DirLtbarPatternBcoListBco_A36661_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_FRONTLIGHTBUTTON = new KeyValuePair<string, int?>("ID_FRONTLIGHTBUTTON", 0);
        public static readonly KeyValuePair<string, int?> ID_LEFTLIGHTBUTTON = new KeyValuePair<string, int?>("ID_LEFTLIGHTBUTTON", 1);
        public static readonly KeyValuePair<string, int?> ID_RIGHTLIGHTBUTTON = new KeyValuePair<string, int?>("ID_RIGHTLIGHTBUTTON", 2);
    }

    /// <summary>
    /// Choices of the list field ScanLstScanListChannel_A7620.
    /// </summary>
    public static class ScanLstScanListChannel_A7620_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_UNASSIGNED = new KeyValuePair<string, int?>("ID_UNASSIGNED", 0);
    }

    /// <summary>
    /// Choices of the list field ScanLstScanListZone_A9718.
    /// </summary>
    public static class ScanLstScanListZone_A9718_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_UNASSIGNED = new KeyValuePair<string, int?>("ID_UNASSIGNED", 0);
    }

    /// <summary>
    /// Choices of the list field SecureWideKeyloadingSource_43204.
    /// </summary>
    public static class SecureWideKeyloadingSource_43204_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_ENCRYPTIONKEYLIST = new KeyValuePair<string, int?>("ID_ENCRYPTIONKEYLIST", 0);
    }

    /// <summary>
    /// Choices of the list field SecWideGeneralSecureOperation_A9067.
    /// </summary>
    public static class SecWideGeneralSecureOperation_A9067_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_SOFTWARE = new KeyValuePair<string, int?>("ID_SOFTWARE", 0);
        public static readonly KeyValuePair<string, int?> ID_HARDWARE = new KeyValuePair<string, int?>("ID_HARDWARE", 1);
    }

    /// <summary>
    /// Choices of the list field SwitchConventionalSwitchTablePosition1Feature_A19655. Blank is 38 and
    /// TX low power 42, the values from which logical switch 2 is recovered on unpack.
    /// </summary>
    public static class SwitchConventionalSwitchTablePosition1Feature_A19655_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_BLANK = new KeyValuePair<string, int?>("ID_BLANK", 38);
        public static readonly KeyValuePair<string, int?> ID_TXLOWPOWER = new KeyValuePair<string, int?>("ID_TXLOWPOWER", 42);
    }

    /// <summary>
    /// Choices of the list field SwitchConventionalSwitchTablePosition2Feature_A19656. Blank is 38 and
    /// TX low power 42, the values from which logical switch 2 is recovered on unpack.
    /// </summary>
    public static class SwitchConventionalSwitchTablePosition2Feature_A19656_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_BLANK = new KeyValuePair<string, int?>("ID_BLANK", 38);
        public static readonly KeyValuePair<string, int?> ID_TXLOWPOWER = new KeyValuePair<string, int?>("ID_TXLOWPOWER", 42);
    }

    /// <summary>
    /// Choices of the list field SwitchConventionalSwitchTablePosition3Feature_A19657. Blank is 38, the
    /// value from which logical switch 2 is recovered on unpack.
    /// </summary>
    public static class SwitchConventionalSwitchTablePosition3Feature_A19657_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_BLANK = new KeyValuePair<string, int?>("ID_BLANK", 38);
    }

    /// <summary>
    /// Choices of the list field TrkSysASTRO25GeoFenceMode_42322.
    /// </summary>
    public static class TrkSysASTRO25GeoFenceMode_42322_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_AUTOMATIC = new KeyValuePair<string, int?>("ID_AUTOMATIC", 0);
    }

    /// <summary>
    /// Choices of the list field TrkSysGeneralCoverageType_A7782.
    /// </summary>
    public static class TrkSysGeneralCoverageType_A7782_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_INTRAWACNROAMING = new KeyValuePair<string, int?>("ID_INTRAWACNROAMING", 0);
    }

    /// <summary>
    /// Choices of the list field UclAstro25Trk_SystemAlias_A00010.
    /// </summary>
    public static class UclAstro25Trk_SystemAlias_A00010_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_UNASSIGNED = new KeyValuePair<string, int?>("ID_UNASSIGNED", 0);
        public static readonly KeyValuePair<string, int?> ID_CUSTOMIZED = new KeyValuePair<string, int?>("ID_CUSTOMIZED", 1);
    }

    /// <summary>
    /// Choices of the list field UclAstroCnv_SystemAlias_A00022.
    /// </summary>
    public static class UclAstroCnv_SystemAlias_A00022_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_UNASSIGNED = new KeyValuePair<string, int?>("ID_UNASSIGNED", 0);
        public static readonly KeyValuePair<string, int?> ID_CUSTOMIZED = new KeyValuePair<string, int?>("ID_CUSTOMIZED", 1);
    }

    /// <summary>
    /// Choices of the list field UclMDCCnv_SystemAlias_A00028.
    /// </summary>
    public static class UclMDCCnv_SystemAlias_A00028_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_UNASSIGNED = new KeyValuePair<string, int?>("ID_UNASSIGNED", 0);
        public static readonly KeyValuePair<string, int?> ID_CUSTOMIZED = new KeyValuePair<string, int?>("ID_CUSTOMIZED", 1);
    }

    /// <summary>
    /// Choices of the list field UclT2Trk_SystemAlias_A00017.
    /// </summary>
    public static class UclT2Trk_SystemAlias_A00017_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_UNASSIGNED = new KeyValuePair<string, int?>("ID_UNASSIGNED", 0);
        public static readonly KeyValuePair<string, int?> ID_CUSTOMIZED = new KeyValuePair<string, int?>("ID_CUSTOMIZED", 1);
    }

    /// <summary>
    /// Choices of the list field VoiceAnnouncementEncodeType.
    /// </summary>
    public static class VoiceAnnouncementEncodeType_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_AMR = new KeyValuePair<string, int?>("ID_AMR", 0);
    }

    /// <summary>
    /// Choices of the list field ZnChanCfgChannelsTalkgroup_A9276.
    /// </summary>
    public static class ZnChanCfgChannelsTalkgroup_A9276_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_DISABLED = new KeyValuePair<string, int?>("ID_DISABLED", 0);
    }

    /// <summary>
    /// Choices of the list field ZnChanCfgChannelsChannelType_A22241. The same list is kept in
    /// ASTRO.RadioFeatures.CompileLogic.Consts, where the data lives; this copy takes its members
    /// from there so that Keys and Values are identical in both namespaces.
    /// </summary>
    public static class ZnChanCfgChannelsChannelType_A22241_Lov
    {
        public static readonly KeyValuePair<string, int?> ID_CNV = ASTRO.RadioFeatures.CompileLogic.Consts.ZnChanCfgChannelsChannelType_A22241_Lov.ID_CNV;
        public static readonly KeyValuePair<string, int?> ID_TRK = ASTRO.RadioFeatures.CompileLogic.Consts.ZnChanCfgChannelsChannelType_A22241_Lov.ID_TRK;
    }
}
