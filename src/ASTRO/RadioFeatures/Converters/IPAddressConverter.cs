/*
 * Ties frequency and IP address fields to shared conversion classes by attribute alone. Each
 * BLValueConverter attribute gives a group name, a field name, the product family ALL and a final
 * string. The three classes below add no code beyond a constructor: MhzFrequencyConverter takes
 * its behaviour from CPFreqConverter with false passed in, IPAddressConverter from
 * CPIPAddressConverter, and IPAddressConverterThreeSection from CPIPAddressConverterThreeSection.
 * Changing how a field converts means changing those base classes or moving its attribute to
 * another class here. Adding a field means adding one attribute line with the matching group and
 * field names.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace ASTRO.RadioFeatures.Converters
{
    #region IPAddressConverter, .* (for labtool field)

    // Frequency fields from these groups: transmit power, trunking personality, channel
    // assignment, channel ID, control channel, talkgroup, conventional channel and labtool split.
    // Several field names recur under two groups. Examples are the announcement-group failsoft
    // frequencies under both ASTRO25TrunkingPersonality and CommonTypeIITrunkingPersonality, and
    // the control channel and talkgroup frequencies under both the ASTRO25FNE and CommonTypeIIFNE
    // groups. Each group-and-field pair has its own attribute line. The two transmit power groups
    // use different field names for their start and end frequencies.
    [BLValueConverter("TxPowerLevels",       "RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A41856",      Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("TxPowerLevels",       "RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A41857",        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("TxPowerLevelsbyFrequencyRange",       "RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A19994",      Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("TxPowerLevelsbyFrequencyRange",       "RadWideTransmitPowerLevelsFrequencyRangeEndMHz_A20037",        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("ASTRO25TrunkingPersonality",       "TrkPerAnnouncementGroupAGSecondaryFSRxFrequencyMHz_A8895",      Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ASTRO25TrunkingPersonality",       "TrkPerAnnouncementGroupAGFailsoftRxFrequencyMHz_A9582",        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ASTRO25TrunkingPersonality",       "TrkPerAnnouncementGroupAGFailsoftTxFrequencyMHz_A9583",        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ASTRO25TrunkingPersonality",       "TrkPerAnnouncementGroupAGSecondaryFSTxFrequencyMHz_A12903",    Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("CommonTypeIITrunkingPersonality",       "TrkPerAnnouncementGroupAGSecondaryFSRxFrequencyMHz_A8895",      Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIITrunkingPersonality",       "TrkPerAnnouncementGroupAGFailsoftRxFrequencyMHz_A9582",        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIITrunkingPersonality",       "TrkPerAnnouncementGroupAGFailsoftTxFrequencyMHz_A9583",        Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIITrunkingPersonality",       "TrkPerAnnouncementGroupAGSecondaryFSTxFrequencyMHz_A12903",    Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIITrunkingPersonality",       "TrkPerGeneralRxFrequencyMHz_A8910",           Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIITrunkingPersonality",       "TrkPerGeneralTxFrequencyMHz_A9413",           Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIITrunkingPersonality",       "TrkPerGeneralSecondaryRxFrequencyMHz_A8904",  Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIITrunkingPersonality",       "TrkPerGeneralSecondaryTxFrequencyMHz_A12902", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("CommonTypeIIFNEOBTChanAssign", "TrkSysOBTChannelAssignmentListRxStartFrequencyMHz_A9029", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIIFNEOBTChanAssign", "TrkSysOBTChannelAssignmentListRxEndFrequencyMHz_A9012", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIIFNEOBTChanAssign", "TrkSysOBTChannelAssignmentListTxStartFrequencyMHz_A9568", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIIFNEOBTChanAssign", "TrkSysOBTChannelAssignmentListTxEndFrequencyMHz_A9529", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("ASTRO25FNEChannelID", "TrkSysASTRO25ChannelIDBaseFrequencyMHz_A7546", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ASTRO25FNEChannelID", "TrkSysASTRO25ChannelIDTransmitOffsetMHz_A9416", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("ASTRO25FNEControlChannel", "TrkSysControlChannelsRxFrequencyMHz_A9018", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ASTRO25FNEControlChannel", "TrkSysControlChannelsTxFrequencyMHz_A9535", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("CommonTypeIIFNEControlChannel", "TrkSysControlChannelsRxFrequencyMHz_A9018", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIIFNEControlChannel", "TrkSysControlChannelsTxFrequencyMHz_A9535", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("ASTRO25FNETalkgroup", "TrkPerTalkgroupFailsoftRxFrequencyMHz_A8001", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ASTRO25FNETalkgroup", "TrkPerTalkgroupFailsoftTxFrequencyMHz_A8003", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ASTRO25FNETalkgroup", "TrkPerTalkgroupSecondaryFailsoftRxFrequencyMHz_A8900", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ASTRO25FNETalkgroup", "TrkPerTalkgroupSecondaryFailsoftTxFrequencyMHz_A8902", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("CommonTypeIIFNETalkgroup", "TrkPerTalkgroupFailsoftRxFrequencyMHz_A8001", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIIFNETalkgroup", "TrkPerTalkgroupFailsoftTxFrequencyMHz_A8003", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIIFNETalkgroup", "TrkPerTalkgroupSecondaryFailsoftRxFrequencyMHz_A8900", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("CommonTypeIIFNETalkgroup", "TrkPerTalkgroupSecondaryFailsoftTxFrequencyMHz_A8902", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("ConventionalFreqOptions", "CnvPerConventionalChannelOptionsRxFrequency_A8911", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ConventionalFreqOptions", "CnvPerConventionalChannelOptionsTxFrequency_A9414", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ConventionalFreqOptions", "CnvPerConventionalChannelOptionsTAFrequency_A9260", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("FCCNarrowBandingFrequencySplit", "RadWideLabtoolFCCNarrowBandStartFrequency_A38270", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("FCCNarrowBandingFrequencySplit", "RadWideLabtoolFCCNarrowBandEndFrequency_A38271", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("RxFrequencySplit", "RadWideLabtoolRxStartFrequencySplit_A9032", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("RxFrequencySplit", "RadWideLabtoolRxEndFrequencySplit_A9015", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]

    [BLValueConverter("TxFrequencySplit", "RadWideLabtoolTxStartFrequencySplit_A9571", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("TxFrequencySplit", "RadWideLabtoolTxEndFrequencySplit_A9532", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    public class MhzFrequencyConverter : CPFreqConverter
    {
        // This constructor is the only code in the class. It hands false to the CPFreqConverter
        // constructor, so every field listed above is converted exactly as that base class does
        // with that argument.
        public MhzFrequencyConverter() : base (false) { }
    }

    // IP address fields from data profiles, radio-wide and data-wide settings, the NAT list, the
    // secure KMF profile and the EID bypass list. Most entries end with an empty string.
    // DataProfVPNGatewayIPAddress carries "12.00.00" and DataProfFeaturesLocServerIPAddr carries
    // "13.00.00". The same class also serves the Bluetooth PAN network address in the RadioWide
    // group.
    [BLValueConverter("DataProfiles", "DataProfGeneralMobileComputerIPAddress_A8523", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DataProfGeneralSubscriberAirInterfaceIPAddress_A9220", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DataProfGeneralSubscriberIPAddress_A21157", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DataProfilesGeneralBTDUNSUIPAddress_A41126", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DataProfilesGeneralBTDUNPeerIPAddress_A41127", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DataProfFeaturesAutomaticRegistrationServerAddress_A7524", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DatProFeaturesDestinationAddress_A20543", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DataProfNLSEncGatewayAddr_A36412", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DataProfVPNGatewayIPAddress_A42079", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "12.00.00")]
    [BLValueConverter("Radios", "DataWideGeneralBTDUNSUIPAddress_A41120", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("Radios", "DataWideGeneralBTDUNPeerIPAddress_A41123", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("Radios", "DataWideGeneralPeerIPAddress1_A8524", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("Radios", "DataWideGeneralSubscriberIPAddress1_A9222", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("NATList", "DataWideNATListStaticNATIPAddress_A9181", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("SecureKMFProfile", "SecKmfProfDataTransportKMFIPAddress_A8375", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("EIDBypassList", "DataProfEIDByPassListIPAddr_A36417", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("RadioWide", "RadWideBluetoothBluetoothPANNetworkAddress_41983", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataWide", "DataWideGeneralDVRIPAddress_A41818", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataWide", "DataWideGeneralMobileSubIPAddress_A41819", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("DataProfiles", "DataProfFeaturesLocServerIPAddr_A42333", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "13.00.00")]
    public class IPAddressConverter : CPIPAddressConverter
    {
        // Adds nothing to CPIPAddressConverter; each listed field is converted entirely by that
        // base class.
        public IPAddressConverter() : base() { }
    }

    #endregion

    /// <summary>
    /// Only one field, the data-wide internal radio subnet, is bound to this class, with "12.00.00"
    /// as its final attribute argument. The class sits outside the IPAddressConverter region above.
    /// </summary>
    [BLValueConverter("DataWide", "DataWideGeneralInternalRadioSubnet_A42073", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "12.00.00")]
    public class IPAddressConverterThreeSection : CPIPAddressConverterThreeSection
    {
        /// <summary>
        /// Like the other two classes, this only calls the base constructor; all conversion for the
        /// subnet field happens in CPIPAddressConverterThreeSection.
        /// </summary>
        public IPAddressConverterThreeSection() : base() { }
    }
}
