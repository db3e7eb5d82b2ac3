/*
 * Runs the pack and unpack commands on small BL documents assembled here as XML strings, then
 * parses the printed document to check each field's Value and CPValue. Doc, Set, Rec and F nest
 * BLDocument, RecSet, Record and Field elements. Run hands the text to Start.File and Start.Run.
 * Field cuts the printed document out of output that also holds trace lines. Rejected checks a
 * failing run's exit code and error line. The tests are grouped by job: numbers, addresses,
 * strings, references, derived fields, the unified call list, radio profiles and versioned
 * converter selection.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

// The start writes the trace of the code (System.Diagnostics.Trace, one process-wide list of
// listeners) into the output of the command that runs; commands running at the same time would
// read each other's trace lines.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>The converter step of both passes, run through the start on BL documents written here.</summary>
    public class ConverterTests
    {
        /// <summary>
        /// Family for most documents; tests that need ASTRO25, P25, IMPRES or ASTRO_UNKNOWN
        /// handling pass their own family text.
        /// </summary>
        private const string Astro = "ASTRO";

        /// <summary>A portable radio's document (the fixups of a mobile radio need many more sets).</summary>
        private static string Doc(string families, string version, params string[] sets)
        {
            // A VirtualRadioModel set with one empty record is added unless one of the caller's
            // sets is a VirtualRadioModel set, so the profiles test can give its own model number
            // without a second set of that name.
            string model = sets.Any(s => s.StartsWith("<RecSet Name=\"VirtualRadioModel\"")) ? "" : Set("VirtualRadioModel", Rec("model"));
            // families goes in as given, so a comma-separated text such as "ASTRO25, ASTRO" puts
            // one document under two families.
            return "<BLDocument ProductFamily=\"" + families + "\" ProductLine=\"PORTABLE\" CodeplugVersion=\"" + version + "\">" + model + string.Concat(sets) + "</BLDocument>";
        }

        /// <summary>
        /// The sets that the ASTRO25 fixups read without checking; an ASTRO25 document also needs a
        /// Radios record (RadInfoGeneralCodeplugVersion_A7683, RadWideUserInformationandPINPassword_41303)
        /// and a RadioWide record (RadWideLabtoolEncryptedPINPassword_A41702).
        /// </summary>
        private static readonly string Astro25Sets = Set("Zones") + Set("ScanList") + Set("ASTRO25TrunkingSystem") + Set("CommonTypeIITrunkingSystem")
            + "<RecSet Name=\"Contact\" MinNum=\"0\" MaxNum=\"0\"><Default>" + F("UclGen_ContactAlias_A00009", "Str", "")
            + "<RecSet Name=\"ContactRef\" MinNum=\"0\" MaxNum=\"0\"><Default>" + F("List Entry", "Ref", "") + "</Default></RecSet>"
            + string.Concat(new[] { "ASTRO25TrunkingIDList", "TypeIITrunkingIDList", "ASTROConventionalIDList", "MDCConventionalIDList", "PhoneNumberList" }.Select(l => Set(l)))
            + "</Default></RecSet>"
            + Set("UnifiedCallList", Rec("ucl", "<RecSet Name=\"UnifiedCallListItem\" MinNum=\"0\" MaxNum=\"0\"><Default>" + F("UclContactAlias_A00001", "Ref", "Refer=\"Contact\"") + "</Default></RecSet>"));

        private static string Radio(string uuid, params string[] fields)
        {
            // Every Radios record built here gets a codeplug version field of R14.00.00 ahead of
            // the caller's fields, as the ASTRO25 fixups read that field.
            return Set("Radios", Rec(uuid, F("RadInfoGeneralCodeplugVersion_A7683", "Str", "Value=\"R14.00.00\""), string.Concat(fields)));
        }

        private static string Set(string name, params string[] records)
        {
            // MinNum and MaxNum are fixed at 0 for every set built here.
            return "<RecSet Name=\"" + name + "\" MinNum=\"0\" MaxNum=\"0\">" + string.Concat(records) + "</RecSet>";
        }

        private static string Rec(string uuid, params string[] children)
        {
            return "<Record UUID=\"" + uuid + "\">" + string.Concat(children) + "</Record>";
        }

        private static string F(string name, string type, string attributes)
        {
            // attributes is pasted in as written, so callers spell out Value, CPValue, CPType,
            // Refer, Choices, Default or Prepend themselves. An empty string gives a field with
            // neither Value nor CPValue.
            return "<Field Name=\"" + name + "\" Type=\"" + type + "\" " + attributes + " />";
        }

        private static (int Code, string Output) Run(string command, string doc)
        {
            // The document goes through Start.File, so the command gets it as a file argument and
            // not as inline text.
            return Start.Run(command, Start.File(doc));
        }

        /// <summary>Value and CPValue of a field of a record in the printed document.</summary>
        private static (string Value, string CP) Field(string output, string uuid, string name)
        {
            // The output holds trace lines before and after the printed document, so only the text
            // from <BLDocument through the closing tag is parsed.
            int start = output.IndexOf("<BLDocument");
            int end = output.IndexOf("</BLDocument>") + "</BLDocument>".Length;
            // Single throws if a UUID or a field name occurs twice or not at all. Record UUIDs
            // must therefore be unique across the whole document, including nested sets.
            XElement field = XDocument.Parse(output.Substring(start, end - start)).Descendants("Record")
                .Single(r => (string)r.Attribute("UUID") == uuid).Elements("Field").Single(f => (string)f.Attribute("Name") == name);
            // A missing attribute casts to null, so tests can compare against an absent Value or
            // CPValue.
            return ((string)field.Attribute("Value"), (string)field.Attribute("CPValue"));
        }

        private static string Cp(string output, string uuid, string name)
        {
            return Field(output, uuid, name).CP;
        }

        private static string Value(string output, string uuid, string name)
        {
            return Field(output, uuid, name).Value;
        }

        private static void Rejected(string command, string doc, string error)
        {
            // Only the exit code and a substring of the output are checked, so error may be just
            // an exception type name or the start of a message.
            var (code, output) = Run(command, doc);
            Assert.Equal(1, code);
            Assert.Contains("error: " + error, output);
        }

        // Job 1: numbers, units and frequencies.
        [Fact]
        public void NumbersUnitsAndFrequenciesConvertBothWays()
        {
            // Pack turns each Value into a CPValue. From the assertions below: 10 W packs to
            // 40000, which is 4000 per watt. 136 MHz packs to 27200000, which is 200000 per MHz.
            // Repeater ID 7 becomes the four-digit text 0007. The 52.5 ms slot size packs to 2,
            // which is (52.5 − 37.5) / 7.5.
            var (code, packed) = Run("pack", Doc(Astro, "R14.00.00",
                Set("ConventionalSystem", Rec("s", F("CnvSysGeneralAckPretimems_A7393", "Integer", "Value=\"75\""), F("CnvSysLabtoolCPTotalPretimeMDC_A7789", "Integer", "Value=\"100\""))),
                Set("TxPowerLevels", Rec("p", F("RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854", "Decimal", "Value=\"10\""),
                    F("RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A41856", "Decimal", "Value=\"136\""))),
                Set("MDCRepeaterIDItem", Rec("m", F("CnvCfgMDCRepeaterIDListRepeaterID_A8941", "Integer", "Value=\"7\""))),
                Set("ASTRO25FixedNetworkEquipment", Rec("f", F("TrkSysASTRO25MaximumSlotSizems_A8478", "Decimal", "Value=\"52.5\"")))));
            Assert.Equal(0, code);
            // This fits Value = CP × 25 − 25: 75 gives 4 here, and CP 0 unpacks to −25 in the
            // scaled-values test.
            Assert.Equal("4", Cp(packed, "s", "CnvSysGeneralAckPretimems_A7393"));
            // The MDC total pretime follows a different rule, because 100 also packs to 4.
            Assert.Equal("4", Cp(packed, "s", "CnvSysLabtoolCPTotalPretimeMDC_A7789"));
            Assert.Equal("40000", Cp(packed, "p", "RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854"));
            Assert.Equal("27200000", Cp(packed, "p", "RadWideTransmitPowerLevelsFrequencyRangeStartMHz_A41856"));
            Assert.Equal("0007", Cp(packed, "m", "CnvCfgMDCRepeaterIDListRepeaterID_A8941"));
            Assert.Equal("2", Cp(packed, "f", "TrkSysASTRO25MaximumSlotSizems_A8478"));

            // Unpack goes the other way. 40000 gives 10 W. 2500 gives 12.5 kHz, which is 200 per
            // kHz. 473012345 gives 47.3012345, which is 10^7 per degree. The aux duration's 15
            // gives 1500, which is 100 per step.
            var (code2, unpacked) = Run("unpack", Doc(Astro, "R14.00.00",
                Set("TxPowerLevels", Rec("p", F("RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854", "Decimal", "CPValue=\"40000\""))),
                Set("ASTRO25FNEChannelID", Rec("c", F("TrkSysASTRO25ChannelIDChannelSpacingkHz_A7660", "Decimal", "CPValue=\"2500\""))),
                Set("MissionCriticalGeofence", Rec("g", F("McGeofenceLatitude_42894", "Decimal", "CPValue=\"473012345\""))),
                Set("Radios", Rec("r", F("RadInfoLabtoolLastProgrammedDateDBValue_A8411", "Str", "CPValue=\"0\" CPType=\"long\""))),
                Set("AuxControlTable", Rec("a", F("RadErgoWideAuxControlActiveDuration_A37249", "Integer", "CPValue=\"15\"")))));
            Assert.Equal(0, code2);
            Assert.Equal("10", Value(unpacked, "p", "RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854"));
            Assert.Equal("12.5", Value(unpacked, "c", "TrkSysASTRO25ChannelIDChannelSpacingkHz_A7660"));
            Assert.Equal("47.3012345", Value(unpacked, "g", "McGeofenceLatitude_42894"));
            // A long-typed CP value of 0 for the last-programmed date unpacks to N/A, not to a
            // time.
            Assert.Equal("N/A", Value(unpacked, "r", "RadInfoLabtoolLastProgrammedDateDBValue_A8411"));
            Assert.Equal("1500", Value(unpacked, "a", "RadErgoWideAuxControlActiveDuration_A37249"));
        }

        [Fact]
        public void ValuesOffTheirStepAreRejected()
        {
            // 80 is off the 25 grid of the ack pretime and raises a plain Exception carrying a
            // resource key. The aux duration's 1550, off its 100 grid, raises ArgumentException
            // with the same key.
            Rejected("pack", Doc(Astro, "R14.00.00", Set("ConventionalSystem", Rec("s", F("CnvSysGeneralAckPretimems_A7393", "Integer", "Value=\"80\"")))),
                "Exception: CommonResources.AcgResources.ID_UIVALUEOUTSTEPSIZE");
            Rejected("pack", Doc(Astro, "R14.00.00", Set("AuxControlTable", Rec("a", F("RadErgoWideAuxControlActiveDuration_A37249", "Integer", "Value=\"1550\"")))),
                "ArgumentException: CommonResources.AcgResources.ID_UIVALUEOUTSTEPSIZE");
            // The fast scroll rate must be a multiple of 25, so 110 fails. The message locates the
            // field by set name, record index and field name.
            Rejected("pack", Doc(Astro, "R14.00.00", Set("Display", Rec("d", F("DispMenuGeneralFastScrollRatems_A8014", "Integer", "Value=\"110\"")))),
                "ArgumentException: /Display[0]/DispMenuGeneralFastScrollRatems_A8014: 110 is not a multiple of 25");
            // Valid slot sizes are 37.5, 45, 52.5 and so on. 40 lies between two of them.
            Rejected("pack", Doc(Astro, "R14.00.00", Set("ASTRO25FixedNetworkEquipment", Rec("f", F("TrkSysASTRO25MaximumSlotSizems_A8478", "Decimal", "Value=\"40\"")))),
                "ArgumentException: /ASTRO25FixedNetworkEquipment[0]/TrkSysASTRO25MaximumSlotSizems_A8478: 40 is not 37.5 plus a whole number of steps of 7.5");
            // 20000 is outside the frequency range the codeplug can hold, so packing throws
            // OverflowException instead of storing a value.
            Rejected("pack", Doc(Astro, "R14.00.00", Set("RxFrequencySplit", Rec("x", F("RadWideLabtoolRxStartFrequencySplit_A9032", "Decimal", "Value=\"20000\"")))),
                "OverflowException: /RxFrequencySplit[0]/RadWideLabtoolRxStartFrequencySplit_A9032: frequency 20000 is out of the codeplug's range");
        }

        [Fact]
        public void ScaledValuesRoundOrKeepTheirSpecialValues()
        {
            // 851.000012 MHz × 200000 = 170200002.4, which rounds to 170200002. The −45 MHz offset
            // keeps its sign as −9000000. 1500.5 Hz packs at 10 per Hz to 15005. For the aux
            // duration, −2 is not a multiple of 100 yet passes through unchanged as a special
            // value.
            var (code, packed) = Run("pack", Doc(Astro, "R14.00.00",
                Set("ASTRO25FNEChannelID", Rec("c", F("TrkSysASTRO25ChannelIDBaseFrequencyMHz_A7546", "Decimal", "Value=\"851.000012\""),
                    F("TrkSysASTRO25ChannelIDTransmitOffsetMHz_A9416", "Decimal", "Value=\"-45\""))),
                Set("SingletoneFrequencyItem", Rec("t", F("CnvCfgSingletoneFrequencyListToneHz_A9385", "Decimal", "Value=\"1500.5\""))),
                Set("AuxControlTable", Rec("a", F("RadErgoWideAuxControlActiveDuration_A37249", "Integer", "Value=\"-2\"")))));
            Assert.Equal(0, code);
            Assert.Equal("170200002", Cp(packed, "c", "TrkSysASTRO25ChannelIDBaseFrequencyMHz_A7546"));
            Assert.Equal("-9000000", Cp(packed, "c", "TrkSysASTRO25ChannelIDTransmitOffsetMHz_A9416"));
            Assert.Equal("15005", Cp(packed, "t", "CnvCfgSingletoneFrequencyListToneHz_A9385"));
            Assert.Equal("-2", Cp(packed, "a", "RadErgoWideAuxControlActiveDuration_A37249"));

            // CP 0 for the ack pretime unpacks to −25, and 60 for the hang time unpacks to 1.5,
            // which is 0.025 s per step. A string-typed CP value abc leaves the power field's
            // Value 3 as it was. An int-typed date CP gives N/A plus a trace line.
            var (code2, unpacked) = Run("unpack", Doc(Astro, "R14.00.00",
                Set("ConventionalSystem", Rec("s", F("CnvSysGeneralAckPretimems_A7393", "Integer", "CPValue=\"0\""),
                    F("AstTlkgrpLstGeneralSystemWideTalkgroupHangTimesec_A9279", "Decimal", "CPValue=\"60\""))),
                Set("TxPowerLevels", Rec("p", F("RadWideTransmitPowerLevelsTxPowerLevelLowW_A41855", "Decimal", "Value=\"3\" CPValue=\"abc\" CPType=\"string\""))),
                Set("Radios", Rec("r", F("RadInfoLabtoolLastProgrammedDateDBValue_A8411", "Str", "CPValue=\"5\" CPType=\"int\"")))));
            Assert.Equal(0, code2);
            Assert.Equal("-25", Value(unpacked, "s", "CnvSysGeneralAckPretimems_A7393"));
            Assert.Equal("1.5", Value(unpacked, "s", "AstTlkgrpLstGeneralSystemWideTalkgroupHangTimesec_A9279"));
            Assert.Equal("3", Value(unpacked, "p", "RadWideTransmitPowerLevelsTxPowerLevelLowW_A41855"));
            Assert.Equal("N/A", Value(unpacked, "r", "RadInfoLabtoolLastProgrammedDateDBValue_A8411"));
            Assert.Contains("Something wrong for the unpacking DateTime...RadInfoLabtoolLastProgrammedDateDBValue_A8411", unpacked);
        }

        [Fact]
        public void DatesRoundTripAndBadDateTextIsRejected()
        {
            string field = "RadInfoLabtoolBornOnDateDBValue_A7568";
            // The date text packs to Unix seconds, read month first and as UTC, which gives
            // 1709303400. Unpacking that number prints the same text back.
            var (code, packed) = Run("pack", Doc(Astro, "R14.00.00", Set("ExtendedFields", Rec("e", F(field, "Str", "Value=\"03/01/2024 14:30:00\"")))));
            Assert.Equal(0, code);
            Assert.Equal("1709303400", Cp(packed, "e", field));
            var (code2, unpacked) = Run("unpack", Doc(Astro, "R14.00.00", Set("ExtendedFields", Rec("e", F(field, "Str", "CPValue=\"1709303400\" CPType=\"long\"")))));
            Assert.Equal("03/01/2024 14:30:00", Value(unpacked, "e", field));
            // Text that cannot be read as a date fails to pack with FormatException.
            Rejected("pack", Doc(Astro, "R14.00.00", Set("ExtendedFields", Rec("e", F(field, "Str", "Value=\"yesterday\"")))), "FormatException");
        }

        // Job 2: addresses.
        [Fact]
        public void AddressesConvertBothWays()
        {
            // A dotted address packs to one unsigned big-endian number, 3232235777 here. The
            // three-part subnet packs to the 24-bit number its parts form, 12625921. A
            // dash-separated MAC packs to its twelve hex digits. An empty Value keeps the CPValue
            // already present.
            var (code, packed) = Run("pack", Doc(Astro, "R14.00.00",
                Set("DataProfiles", Rec("d", F("DataProfGeneralMobileComputerIPAddress_A8523", "Str", "Value=\"192.168.1.1\""))),
                Set("DataWide", Rec("w", F("DataWideGeneralInternalRadioSubnet_A42073", "Str", "Value=\"192.168.1\""))),
                Set("ExtendedFields", Rec("e", F("RadInfoGeneralMACAddress_A41837", "Str", "Value=\"00-03-05-01-0A-03\""),
                    F("RadInfoGeneralWiFiMACAddress_42509", "Str", "Value=\"\" CPValue=\"000305010A04\"")))));
            Assert.Equal(0, code);
            Assert.Equal("3232235777", Cp(packed, "d", "DataProfGeneralMobileComputerIPAddress_A8523"));
            Assert.Equal("12625921", Cp(packed, "w", "DataWideGeneralInternalRadioSubnet_A42073"));
            Assert.Equal("000305010A03", Cp(packed, "e", "RadInfoGeneralMACAddress_A41837"));
            Assert.Equal("000305010A04", Cp(packed, "e", "RadInfoGeneralWiFiMACAddress_42509"));

            // The int-typed CP −1062731519 is 3232235777 − 2^32, the same address read as signed,
            // and it unpacks to dotted form. A twelve-digit MAC unpacks with colons. A three-digit
            // CP value leaves Value empty and writes a trace line instead of failing.
            var (code2, unpacked) = Run("unpack", Doc(Astro, "R14.00.00",
                Set("DataProfiles", Rec("d", F("DataProfGeneralMobileComputerIPAddress_A8523", "Str", "CPValue=\"-1062731519\" CPType=\"int\""))),
                Set("ExtendedFields", Rec("e", F("RadInfoGeneralWiFiMACAddress_42509", "Str", "CPValue=\"000305010A04\""),
                    F("RadInfoGeneralWiFiBTMACAddress_42510", "Str", "Value=\"x\" CPValue=\"ABC\"")))));
            Assert.Equal(0, code2);
            Assert.Equal("192.168.1.1", Value(unpacked, "d", "DataProfGeneralMobileComputerIPAddress_A8523"));
            Assert.Equal("00:03:05:01:0A:04", Value(unpacked, "e", "RadInfoGeneralWiFiMACAddress_42509"));
            Assert.Equal("", Value(unpacked, "e", "RadInfoGeneralWiFiBTMACAddress_42510"));
            Assert.Contains("ColonMACAddressConverter - /ExtendedFields[0]/RadInfoGeneralWiFiBTMACAddress_42510 is empty", unpacked);
        }

        [Fact]
        public void AddressesOfTheWrongShapeAreRejected()
        {
            // Each text fails the four-numbers rule in a different way: too few parts, a part of
            // 256, a negative part, or letters.
            foreach (string address in new[] { "192.168.1", "192.168.1.256", "1.2.3.-4", "a.b.c.d" })
            {
                Rejected("pack", Doc(Astro, "R14.00.00", Set("DataProfiles", Rec("d", F("DataProfGeneralSubscriberIPAddress_A21157", "Str", "Value=\"" + address + "\"")))),
                    "FormatException: /DataProfiles[0]/DataProfGeneralSubscriberIPAddress_A21157: \"" + address + "\" is not 4 dot-separated numbers");
            }
            // On unpack, a CP value in dotted form is not the number the converter expects, so it
            // fails.
            Rejected("unpack", Doc(Astro, "R14.00.00", Set("DataProfiles", Rec("d", F("DataProfGeneralSubscriberIPAddress_A21157", "Str", "CPValue=\"10.0.0.1\"")))),
                "FormatException");
        }

        [Fact]
        public void TheVersionOfARegistrationDecidesWhetherAFieldIsAnAddress()
        {
            // The same field and text are packed at two P25 versions.
            string vpn = F("DataProfVPNGatewayIPAddress_A42079", "Str", "Value=\"10.0.0.1\"");
            var (code, before) = Run("pack", Doc("P25", "R11.05.00", Set("DataProfiles", Rec("d", vpn))));
            // At R11.05.00 the CP value is the text itself, so the field is not yet treated as an
            // address.
            Assert.Equal("10.0.0.1", Cp(before, "d", "DataProfVPNGatewayIPAddress_A42079"));
            var (code2, from) = Run("pack", Doc("P25", "R12.00.00", Set("DataProfiles", Rec("d", vpn))));
            // At R12.00.00 the field packs to 167772161, which is 10 × 2^24 + 1.
            Assert.Equal("167772161", Cp(from, "d", "DataProfVPNGatewayIPAddress_A42079"));
        }

        // Job 3: passwords and strings.
        [Fact]
        public void PasswordsAndStringsConvertBothWays()
        {
            // 70 characters, more than the 64 that survive a round trip.
            string longPassword = new string('p', 70);
            // The padded CP values asserted below match these sizes: 8 for the username (SIZE8)
            // and 5 for the ID display (PrefixIDTextSize).
            string doc = Doc("P25", "R17.00.00",
                Set("RadioWide", Rec("w", F("RadWideLabtoolRadioPassword_A8837", "Str", "Value=\"radio-pass\""),
                    F("RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453", "List", "Choices=\"SIZE8=8\" Value=\"SIZE8\""))),
                Set("Radios", Rec("r", F("RadWideUserInformationandPasswordsSoftIDUsername_A9169", "Str", "Value=\"bob\""))),
                Set("ConfiguredNetworksList", Rec("n1", F("DataWideWiFiNetworkEncryptedNetworkPassword_42517", "Str", "Value=\"" + longPassword + "\"")),
                    Rec("n2", F("DataWideWiFiNetworkEncryptedNetworkPassword_42517", "Str", "Value=\"pässwort\""))),
                Set("WirelessModemConfigurationList", Rec("m", F("DataWideEncryptedModemPassword_43363", "Str", "Value=\"modem-secret\""))),
                Set("Display", Rec("d", F("PrefixIDTextSize_A22465", "Integer", "Value=\"5\""))),
                Set("IDDisplayTable", Rec("i", F("DispMenuIDDisplayID_A8738", "Str", "Value=\"AB\""))));
            var (code, packed) = Run("pack", doc);
            Assert.Equal(0, code);
            // The 70-character password packs to 128 characters and the 12-character modem
            // password packs to 66. The password with a non-ASCII letter packs to its own text.
            Assert.Equal(128, Cp(packed, "n1", "DataWideWiFiNetworkEncryptedNetworkPassword_42517").Length);
            Assert.Equal("pässwort", Cp(packed, "n2", "DataWideWiFiNetworkEncryptedNetworkPassword_42517"));
            Assert.Equal(66, Cp(packed, "m", "DataWideEncryptedModemPassword_43363").Length);
            Assert.Equal("bob     ", Cp(packed, "r", "RadWideUserInformationandPasswordsSoftIDUsername_A9169"));
            Assert.Equal("AB   ", Cp(packed, "i", "DispMenuIDDisplayID_A8738"));
            // For the radio password, only inequality with the text is checked, so its packed form
            // is not pinned.
            Assert.NotEqual("radio-pass", Cp(packed, "w", "RadWideLabtoolRadioPassword_A8837"));

            // The packed document unpacks to the same texts, the long password cut to 64 characters.
            string back = packed.Substring(packed.IndexOf("<BLDocument"), packed.IndexOf("</BLDocument>") + 13 - packed.IndexOf("<BLDocument"));
            // The document cut from the pack output is unpacked again, so the round trip passes
            // through the packed CP values only.
            var (code2, unpacked) = Run("unpack", back);
            Assert.Equal(0, code2);
            Assert.Equal(new string('p', 64), Value(unpacked, "n1", "DataWideWiFiNetworkEncryptedNetworkPassword_42517"));
            Assert.Equal("modem-secret", Value(unpacked, "m", "DataWideEncryptedModemPassword_43363"));
            Assert.Equal("radio-pass", Value(unpacked, "w", "RadWideLabtoolRadioPassword_A8837"));
            Assert.Equal("bob", Value(unpacked, "r", "RadWideUserInformationandPasswordsSoftIDUsername_A9169"));
            Assert.Equal("AB", Value(unpacked, "i", "DispMenuIDDisplayID_A8738"));
        }

        [Fact]
        public void CopiedAndCutStringsAndAnUnencryptedRadioPassword()
        {
            // Under ASTRO25, the Radios PIN field takes the RadioWide CP value XYZ in place of its
            // own 0000. Astro25Sets adds the sets the fixups read.
            var (code, unpacked) = Run("unpack", Doc("ASTRO25", "R14.00.00",
                Set("RadioWide", Rec("w", F("RadWideLabtoolEncryptedPINPassword_A41702", "Str", "CPValue=\"XYZ\""))),
                Radio("r", F("RadWideUserInformationandPINPassword_41303", "Str", "CPValue=\"0000\"")), Astro25Sets));
            Assert.Equal(0, code);
            Assert.Equal("XYZ", Value(unpacked, "r", "RadWideUserInformationandPINPassword_41303"));
            // A 16-character flash code unpacks cut to 15.
            var (code2, cut) = Run("unpack", Doc("P25", "R13.00.00", Set("VirtualRadioOptions", Rec("o", F("RadInfoFLASHportFLASHcode_A8132", "Str", "CPValue=\"ABCDEFGHIJKLMNOP\"")))));
            Assert.Equal("ABCDEFGHIJKLMNO", Value(cut, "o", "RadInfoFLASHportFLASHcode_A8132"));
            // Plain text as the radio password's CP value fails to unpack with FormatException.
            Rejected("unpack", Doc(Astro, "R14.00.00", Set("RadioWide", Rec("w", F("RadWideLabtoolRadioPassword_A8837", "Str", "CPValue=\"radio-pass\"")))),
                "FormatException");
        }

        [Fact]
        public void UuidsConvertBetweenTextAndHexDigits()
        {
            string field = "RadInfoLabtoolUUID_42562";
            // A dashed UUID packs to its 32 hex digits in upper case. An empty Value packs to 32
            // zeros.
            var (code, packed) = Run("pack", Doc(Astro, "R13.01.00", Set("ExtendedFields",
                Rec("a", F(field, "Str", "Value=\"0a1b2c3d-4e5f-6071-8293-a4b5c6d7e8f9\"")), Rec("b", F(field, "Str", "Value=\"\"")))));
            Assert.Equal(0, code);
            Assert.Equal("0A1B2C3D4E5F60718293A4B5C6D7E8F9", Cp(packed, "a", field));
            Assert.Equal(new string('0', 32), Cp(packed, "b", field));
            // Unpacking reverses this: the digits come back lowercase with dashes. 32 zeros give
            // an empty Value, replacing the x already there.
            var (code2, unpacked) = Run("unpack", Doc(Astro, "R13.01.00", Set("ExtendedFields",
                Rec("a", F(field, "Str", "CPValue=\"0A1B2C3D4E5F60718293A4B5C6D7E8F9\"")), Rec("b", F(field, "Str", "Value=\"x\" CPValue=\"" + new string('0', 32) + "\"")))));
            Assert.Equal("0a1b2c3d-4e5f-6071-8293-a4b5c6d7e8f9", Value(unpacked, "a", field));
            Assert.Equal("", Value(unpacked, "b", field));
            // Four hex digits are neither 32 digits nor 16 bytes. Text that is not a UUID fails on
            // pack.
            Rejected("unpack", Doc(Astro, "R13.01.00", Set("ExtendedFields", Rec("a", F(field, "Str", "CPValue=\"0A1B\"")))),
                "FormatException: /ExtendedFields[0]/RadInfoLabtoolUUID_42562: CP value \"0A1B\" is not a UUID of 32 hex digits or 16 bytes");
            Rejected("pack", Doc(Astro, "R13.01.00", Set("ExtendedFields", Rec("a", F(field, "Str", "Value=\"radio-7\"")))),
                "FormatException: /ExtendedFields[0]/RadInfoLabtoolUUID_42562: \"radio-7\" is not a UUID");
        }

        // Job 4: references.
        [Fact]
        public void ReferencesConvertBothWays()
        {
            // Shared reference targets. The o and t sets are flat, while l2 and g1 each hold a
            // nested table, so references to them can be paths.
            string sets = Set("ConventionalFreqOptions", Rec("o1"), Rec("o2"))
                + Set("ASTRO25FNETalkgroup", Rec("t1"), Rec("t2"))
                + Set("SiteSelectableAlertList", Rec("l1"), Rec("l2", Set("SiteSelectableAlertTable", Rec("l2a"), Rec("l2b"))))
                + Set("TalkgroupList", Rec("g1", Set("TalkgroupTable", Rec("g1a"))));
            // CP #n picks record n of the referred set, counted from 0 here. A path such as
            // /SiteSelectableAlertList[1]/SiteSelectableAlertTable[1] unpacks to its outer record,
            // l2. Channel type 1 makes the conventional reference ID_DISABLED, and type 0 does the
            // same to the talkgroup, while their CP values stay as they were.
            var (code, unpacked) = Run("unpack", Doc("IMPRES", "R14.00.00", sets,
                Set("Channel",
                    Rec("trk", F("ZnChanCfgChannelsChannelType_A22241", "List", "CPValue=\"1\""),
                        F("ZnChanCfgChannelsConventionalChannelReference_A20560", "Ref", "Refer=\"ConventionalFreqOptions\" CPValue=\"#0\""),
                        F("ZnChanCfgChannelsTalkgroup_A9276", "Ref", "Refer=\"ASTRO25FNETalkgroup\" CPValue=\"#1\"")),
                    Rec("cnv", F("ZnChanCfgChannelsChannelType_A22241", "List", "CPValue=\"0\""),
                        F("ZnChanCfgChannelsConventionalChannelReference_A20560", "Ref", "Refer=\"ConventionalFreqOptions\" CPValue=\"#1\""),
                        F("ZnChanCfgChannelsTalkgroup_A9276", "Ref", "Refer=\"ASTRO25FNETalkgroup\" CPValue=\"#0\""))),
                Set("ASTRO25TrunkingSystem", Rec("s", F("SiteSelectableAlertAliasList_A42100", "Ref",
                    "Refer=\"SiteSelectableAlertList\" CPValue=\"/SiteSelectableAlertList[1]/SiteSelectableAlertTable[1]\"")))));
            Assert.Equal(0, code);
            Assert.Equal(("ID_DISABLED", "#0"), Field(unpacked, "trk", "ZnChanCfgChannelsConventionalChannelReference_A20560"));
            Assert.Equal("t2", Value(unpacked, "trk", "ZnChanCfgChannelsTalkgroup_A9276"));
            Assert.Equal("o2", Value(unpacked, "cnv", "ZnChanCfgChannelsConventionalChannelReference_A20560"));
            Assert.Equal("ID_DISABLED", Value(unpacked, "cnv", "ZnChanCfgChannelsTalkgroup_A9276"));
            Assert.Equal("l2", Value(unpacked, "s", "SiteSelectableAlertAliasList_A42100"));

            // Packing l2, which has a nested table, gives the path to its first table record. l1
            // has no table and gives #0. The index comes from the record's place in the target
            // set, not from the order of the referring records.
            var (code2, packed) = Run("pack", Doc("IMPRES", "R14.00.00", sets,
                Set("ASTRO25TrunkingSystem", Rec("s2", F("SiteSelectableAlertAliasList_A42100", "Ref", "Refer=\"SiteSelectableAlertList\" Value=\"l2\"")),
                    Rec("s1", F("SiteSelectableAlertAliasList_A42100", "Ref", "Refer=\"SiteSelectableAlertList\" Value=\"l1\""))),
                Set("ASTROConvPersonality", Rec("p", F("CnvPerASTROTalkgroupOptionsTalkgroupList_A9283", "Ref", "Refer=\"TalkgroupList\" Value=\"g1\""),
                    F("CnvPerGeneralTalkgroupTextList_A19822", "Ref", "Refer=\"TalkgroupList\""))),
                Set("Contact", Rec("c0"), Rec("c1")),
                Set("ContactRef", Rec("r", F("List Entry", "Ref", "Refer=\"Contact\" Value=\"c1\"")), Rec("n", F("List Entry", "Ref", "Refer=\"Contact\" Value=\"NoValidSelection\"")))));
            Assert.Equal(0, code2);
            Assert.Equal("/SiteSelectableAlertList[1]/SiteSelectableAlertTable[0]", Cp(packed, "s2", "SiteSelectableAlertAliasList_A42100"));
            Assert.Equal("#0", Cp(packed, "s1", "SiteSelectableAlertAliasList_A42100"));
            // The text list field has no Value, yet it packs to the path of g1's first table
            // record, the record its sibling talkgroup list field names.
            Assert.Equal("/TalkgroupList[0]/TalkgroupTable[0]", Cp(packed, "p", "CnvPerGeneralTalkgroupTextList_A19822"));
            Assert.Equal("#1", Cp(packed, "r", "List Entry"));
            // c1 is index 1 of Contact, and NoValidSelection packs as prepended choice P#0.
            Assert.Equal("P#0", Cp(packed, "n", "List Entry"));
        }

        [Fact]
        public void PrependedChoicesCountFromZeroOrFromOneByTheBase()
        {
            // CP values that start with P# name a prepended choice, not a record. The key
            // selection has an empty Value, so its Default k2 comes into play.
            string doc = Doc("IMPRES", "R14.00.00", Set("ASTRO25FNETalkgroup", Rec("t1")), Set("SecureKeys", Rec("k1"), Rec("k2")),
                Set("Channel", Rec("cnv", F("ZnChanCfgChannelsChannelType_A22241", "List", "Value=\"ID_CNV\" CPValue=\"0\""),
                        F("ZnChanCfgChannelsConventionalChannelReference_A20560", "Ref", "Refer=\"ConventionalFreqOptions\" Value=\"ID_DISABLED\" CPValue=\"P#0\"")),
                    Rec("trk", F("ZnChanCfgChannelsChannelType_A22241", "List", "Value=\"ID_TRK\" CPValue=\"1\""),
                        F("ZnChanCfgChannelsTalkgroup_A9276", "Ref", "Refer=\"ASTRO25FNETalkgroup\" Value=\"ID_DISABLED\" CPValue=\"P#1\""))),
                Set("ConventionalSystem", Rec("s", F("CnvSysSecureFSKeySel_A40134", "Ref", "Refer=\"SecureKeys\" Default=\"k2\" Value=\"\" CPValue=\"P#0\""))));
            var (code, packed) = Run("pack", doc);
            Assert.Equal(0, code);
            // Pack keeps the prepended choices: both disabled references and the empty key
            // selection stay as P#0 or P#1.
            Assert.Equal("P#0", Cp(packed, "cnv", "ZnChanCfgChannelsConventionalChannelReference_A20560"));
            Assert.Equal("P#1", Cp(packed, "trk", "ZnChanCfgChannelsTalkgroup_A9276"));
            Assert.Equal("P#0", Cp(packed, "s", "CnvSysSecureFSKeySel_A40134"));
            // Removing Value="ID_DISABLED" leaves the references with only CP values, so unpack
            // must produce ID_DISABLED from P#0 and P#1 on its own. P#0 for the key selection
            // unpacks to the Default k2.
            var (code2, unpacked) = Run("unpack", doc.Replace("Value=\"ID_DISABLED\"", ""));
            Assert.Equal(0, code2);
            Assert.Equal("ID_DISABLED", Value(unpacked, "cnv", "ZnChanCfgChannelsConventionalChannelReference_A20560"));
            Assert.Equal("ID_DISABLED", Value(unpacked, "trk", "ZnChanCfgChannelsTalkgroup_A9276"));
            Assert.Equal("k2", Value(unpacked, "s", "CnvSysSecureFSKeySel_A40134"));
            // Rewriting P#0 as P#1 points the channel's reference at choice 1, but only one
            // prepended choice, counted from 0, exists.
            Rejected("unpack", doc.Replace("P#0", "P#1"), "ArgumentOutOfRangeException: /Channel[0]/ZnChanCfgChannelsConventionalChannelReference_A20560: prepended choice 1 does not exist (1 prepended, first 0)");
        }

        [Fact]
        public void ReferencesToNothingAreRejected()
        {
            // For SecureKeys, counted from 1 with no prepended choices: P#2 and #5 match nothing,
            // an int-typed 3 is not a reference at all, and k9 is neither a Contact record nor a
            // choice.
            string keys = Set("SecureKeys", Rec("k1"));
            Rejected("unpack", Doc("IMPRES", "R14.00.00", keys, Set("ConventionalSystem", Rec("s", F("CnvSysSecureFSKeySel_A40134", "Ref", "Refer=\"SecureKeys\" CPValue=\"P#2\"")))),
                "ArgumentOutOfRangeException: /ConventionalSystem[0]/CnvSysSecureFSKeySel_A40134: prepended choice 2 does not exist (0 prepended, first 1)");
            Rejected("unpack", Doc("IMPRES", "R14.00.00", keys, Set("ConventionalSystem", Rec("s", F("CnvSysSecureFSKeySel_A40134", "Ref", "Refer=\"SecureKeys\" CPValue=\"#5\"")))),
                "ArgumentOutOfRangeException: /ConventionalSystem[0]/CnvSysSecureFSKeySel_A40134: reference index 5 matches no record of SecureKeys (first 1)");
            Rejected("unpack", Doc("IMPRES", "R14.00.00", keys, Set("ConventionalSystem", Rec("s", F("CnvSysSecureFSKeySel_A40134", "Ref", "Refer=\"SecureKeys\" CPValue=\"3\" CPType=\"int\"")))),
                "InvalidCastException: /ConventionalSystem[0]/CnvSysSecureFSKeySel_A40134: CP value \"3\" is not a reference");
            Rejected("pack", Doc("IMPRES", "R14.00.00", keys, Set("ContactRef", Rec("r", F("List Entry", "Ref", "Refer=\"Contact\" Value=\"k9\"")))),
                "ArgumentException: /ContactRef[0]/List Entry: \"k9\" is neither a record nor a prepended choice");
        }

        [Fact]
        public void OldCodeplugsResetAKeySelectionThatMatchesNothing()
        {
            // IMPRES document whose patch key selection has an empty Default, Value k1 and the
            // given CP value.
            string Keys(string version, string cp)
            {
                return Doc("IMPRES", version, Set("SecureKeys", Rec("k1")),
                    Set("ConventionalSystem", Rec("s", F("CnvSysSecurePatchKeySel_A40136", "Ref", "Refer=\"SecureKeys\" Default=\"\" Value=\"k1\" CPValue=\"" + cp + "\""))));
            }
            // At R10.00.00 the CP value #0 Invalid resets Value to the empty Default and keeps the
            // CP text.
            var (code, old) = Run("unpack", Keys("R10.00.00", "#0 Invalid"));
            Assert.Equal(("", "#0 Invalid"), Field(old, "s", "CnvSysSecurePatchKeySel_A40136"));
            // At R10.05.00 the NotInCP marker resets Value as well.
            var (code2, notInCp) = Run("unpack", Keys("R10.05.00", "#0 NotInCP"));
            Assert.Equal("", Value(notInCp, "s", "CnvSysSecurePatchKeySel_A40136"));
            // At R11.00.00, #9 Invalid is rejected as out of range instead of being reset.
            Rejected("unpack", Keys("R11.00.00", "#9 Invalid"), "ArgumentOutOfRangeException");
            // A plain #0 resolves to k1 even at the old version.
            var (code3, resolved) = Run("unpack", Keys("R10.00.00", "#0"));
            Assert.Equal(("k1", "#0"), Field(resolved, "s", "CnvSysSecurePatchKeySel_A40136"));
        }

        // Job 5: fields derived from other fields.
        [Fact]
        public void DerivedFieldsFollowTheirSources()
        {
            // Profile type 3 with LTE enabled makes the broadband source ID_INTERNALLTEMODEM
            // despite CP 1. An enabled PLMPL flag gives the enhance list ID_ALL with CP 1.
            // Signaling type 1 with both voice types 0 gives personality ID_QCII. The voice file
            // info takes the hex of the nested VAData file.
            var (code, unpacked) = Run("unpack", Doc("ASTRO25", "R14.00.00",
                Radio("r", F("RadWideUserInformationandPINPassword_41303", "Str", "")), Set("RadioWide", Rec("w", F("RadWideLabtoolEncryptedPINPassword_A41702", "Str", ""))),
                Set("DataProfiles", Rec("d", F("DataProfGeneralDataProfileType_A21320", "List", "CPValue=\"3\""), F("DataProfLTEEnabled_A42075", "Bool", "CPValue=\"true\""),
                    F("DataProfBroadbandSource_A42858", "List", "Choices=\"ID_INTERNALLTEMODEM=0,ID_EXTERNAL=1\" CPValue=\"1\""))),
                Set("ConventionalFreqOptions", Rec("o", F("CnvPerConventionalChannelOptionsUserSelectablePLMPL_A9606", "Bool", "CPValue=\"true\""),
                    F("CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029", "List", ""))),
                Set("ASTROConvPersonality", Rec("p", F("CnvPerRxOptionsRxVoiceSignalType_A9044", "List", "CPValue=\"0\""), F("CnvPerTxOptionsTxVoiceSignalType_A9574", "List", "CPValue=\"0\""),
                    F("CnvPerSignalingSignalingType_A9129", "List", "CPValue=\"1\""), F("ConventionalPersonalityType", "List", ""))),
                Set("VoiceAnnouncementWide", Rec("vw", Set("VoiceAnnouncementList", Rec("v", F("VoiceFileDataInfo_A21213", "Binary", ""),
                    Set("VAData", Rec("vd", F("VoiceAnnouncementFile", "Binary", "CPValue=\"0A0B0C\""))))))), Astro25Sets));
            Assert.Equal(0, code);
            Assert.Equal("ID_INTERNALLTEMODEM", Value(unpacked, "d", "DataProfBroadbandSource_A42858"));
            Assert.Equal(("ID_ALL", "1"), Field(unpacked, "o", "CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029"));
            Assert.Equal("ID_QCII", Value(unpacked, "p", "ConventionalPersonalityType"));
            Assert.Equal("0A0B0C", Value(unpacked, "v", "VoiceFileDataInfo_A21213"));

            // Pack under two families. The dynamic zone cable packs true though its Value is
            // false, with z2's dynamic zone enabled. On switch record s2 the two positions take
            // each other's codes, 38 and 42. The profile's peer assignment packs 1, the DataWide
            // Type1 field's ID_DYNAMIC, over its own ID_STATIC. The LTE interfering flag packs
            // false. With empty voice data, the hash code and encode type pack 0.
            var (code2, packed) = Run("pack", Doc("ASTRO25, ASTRO", "R14.00.00",
                Radio("r", F("SourceRadioSetOptionsRadioSWLevel_A41920", "Integer", "Value=\"0\""), F("RadWideUserInformationandPINPassword_41303", "Str", "")),
                Set("RadioWide", Rec("w", F("RadWideLabtoolDynamicZoneCable_A41258", "Bool", "Value=\"false\""), F("RadWideLabtoolEncryptedPINPassword_A41702", "Str", ""))),
                Set("Zones", Rec("z1", F("ZnChanCfgZoneDynamicZoneEnable_A41257", "Bool", "Value=\"false\""), Set("Channel")),
                    Rec("z2", F("ZnChanCfgZoneDynamicZoneEnable_A41257", "Bool", "Value=\"true\""), Set("Channel"))),
                Set("RadioErgonomicsWide", Rec("e", F("RadErgoWideAdvancedLogicalSwitch2_A7756", "List", "Value=\"ID_LOWPOWERCLOSED\""))),
                Set("MobileTrunkingSwitchTable", Rec("s0"), Rec("s1"), Rec("s2", F("SwitchTrunkingSwitchTablePosition1Feature_A21004", "List", "Choices=\"ID_BLANK=38,ID_TXLOWPOWER=42\" Value=\"ID_TXLOWPOWER\""),
                    F("SwitchTrunkingSwitchTablePosition2Feature_A21005", "List", "Choices=\"ID_BLANK=38,ID_TXLOWPOWER=42\" Value=\"ID_BLANK\""))),
                Set("DataWide", Rec("dw", F("DataWideGeneralPeerIPAddressAssignmentType1_A22376", "List", "Choices=\"ID_STATIC=0,ID_DYNAMIC=1\" Value=\"ID_DYNAMIC\""))),
                Set("DataProfiles", Rec("d", F("DataProfGeneralDataProfileType_A21320", "List", "Value=\"ID_TRUNKINGBROADBAND\""),
                    F("DataWideGeneralPeerIPAddressAssignmentType_A22263", "List", "Choices=\"ID_STATIC=0,ID_DYNAMIC=1\" Value=\"ID_STATIC\""))),
                Set("ScanMemberList", Rec("l", F("ScanLstScanListLTEInterferingFreqPresent_A42196", "Bool", "Value=\"true\""))),
                Set("VoiceAnnouncementWide", Rec("vw", Set("VoiceAnnouncementList", Rec("v", F("VoiceFileDataInfo_A21213", "Binary", "Value=\"\""),
                    F("VoiceAnnouncementHashcode", "Integer", "Value=\"9\""), F("VoiceAnnouncementEncodeType", "List", "Choices=\"ID_AMR=0,ID_PCM=1\" Value=\"ID_PCM\""))))), Astro25Sets));
            Assert.Equal(0, code2);
            Assert.Equal("true", Cp(packed, "w", "RadWideLabtoolDynamicZoneCable_A41258"));
            Assert.Equal("38", Cp(packed, "s2", "SwitchTrunkingSwitchTablePosition1Feature_A21004"));
            Assert.Equal("42", Cp(packed, "s2", "SwitchTrunkingSwitchTablePosition2Feature_A21005"));
            Assert.Equal("1", Cp(packed, "d", "DataWideGeneralPeerIPAddressAssignmentType_A22263"));
            Assert.Equal("false", Cp(packed, "l", "ScanLstScanListLTEInterferingFreqPresent_A42196"));
            Assert.Equal("0", Cp(packed, "v", "VoiceAnnouncementHashcode"));
            Assert.Equal("0", Cp(packed, "v", "VoiceAnnouncementEncodeType"));
        }

        [Fact]
        public void TheEngineSkipsAFieldWithoutCPValueUnlessItsConverterDerivesIt()
        {
            // Only fields with a CPValue are unpacked, so the ack pretime keeps Value 50. The PL
            // enhance list also has no CPValue, yet it is derived to ID_ALL from the PLMPL flag.
            // The Other fields show handling by field type: a list maps CP 1 to B through its
            // Choices, and decimal, binary and text fields keep their CP text.
            var (code, unpacked) = Run("unpack", Doc(Astro, "R14.00.00",
                Set("ConventionalSystem", Rec("s", F("CnvSysGeneralAckPretimems_A7393", "Integer", "Value=\"50\""))),
                Set("ConventionalFreqOptions", Rec("o", F("CnvPerConventionalChannelOptionsUserSelectablePLMPL_A9606", "Bool", "CPValue=\"true\""),
                    F("CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029", "List", "Value=\"ID_DISABLED\""))),
                Set("Other", Rec("x", F("AnyList", "List", "Choices=\"A=0,B=1\" CPValue=\"1\""), F("AnyDecimal", "Decimal", "CPValue=\"2.5\""),
                    F("AnyBinary", "Binary", "CPValue=\"0A\""), F("AnyText", "Str", "CPValue=\"t\"")))));
            Assert.Equal(0, code);
            Assert.Equal("50", Value(unpacked, "s", "CnvSysGeneralAckPretimems_A7393"));
            Assert.Equal("ID_ALL", Value(unpacked, "o", "CnvPerConventionalChannelOptionsUserSelectablePLMPLEnhance_43029"));
            Assert.Equal("B", Value(unpacked, "x", "AnyList"));
            Assert.Equal("2.5", Value(unpacked, "x", "AnyDecimal"));
            Assert.Equal("0A", Value(unpacked, "x", "AnyBinary"));
            Assert.Equal("t", Value(unpacked, "x", "AnyText"));
        }

        [Fact]
        public void ListValuesOutsideTheChoicesAndFieldsOfAnotherKindAreRejected()
        {
            // CP 9 and ID_SATELLITE are outside the profile type's choices. The geofence converter
            // needs a decimal field, so it fails on an Integer one and puts its own name in the
            // message.
            Rejected("unpack", Doc(Astro, "R14.00.00", Set("DataProfiles", Rec("d", F("DataProfGeneralDataProfileType_A21320", "List", "CPValue=\"9\"")))),
                "ArgumentException: /DataProfiles[0]/DataProfGeneralDataProfileType_A21320: CP value 9 is not a choice of the field");
            Rejected("pack", Doc(Astro, "R14.00.00", Set("DataProfiles", Rec("d", F("DataProfGeneralDataProfileType_A21320", "List", "Value=\"ID_SATELLITE\"")))),
                "ArgumentException: /DataProfiles[0]/DataProfGeneralDataProfileType_A21320: \"ID_SATELLITE\" is not a choice of the field");
            Rejected("pack", Doc(Astro, "R14.00.00", Set("MissionCriticalGeofence", Rec("g", F("McGeofenceLatitude_42894", "Integer", "Value=\"47\"")))),
                "InvalidCastException: MCGLongitudeLatitudeConverter: /MissionCriticalGeofence[0]/McGeofenceLatitude_42894 is not a field of kind IDecimalField");
        }

        // Job 6: unified call list.
        [Fact]
        public void UnifiedCallListFieldsConvertBothWays()
        {
            // Phone digits A and C unpack to * and P. The virtual hot call ID #0 names n, the
            // first phone number. The hot contact alias finds u, the call list item naming phone
            // list ph. The ID list's system alias is sys, whose FNE has WACN 74565 and system 417.
            // The empty customized WACN takes 74565.
            var (code, unpacked) = Run("unpack", Doc("ASTRO25, ASTRO", "R14.00.00",
                Radio("r", F("RadWideUserInformationandPINPassword_41303", "Str", "")), Set("RadioWide", Rec("w", F("RadWideLabtoolEncryptedPINPassword_A41702", "Str", ""))),
                Set("PhoneList", Rec("ph", Set("PhoneNumberList", Rec("n", F("UclPhone_PhoneNumber_A00033", "Str", "CPValue=\"12A3C\""))))),
                Set("UnifiedCallListItem", Rec("u", F("UclItem", "Ref", "Refer=\"PhoneList\" Value=\"ph\""))),
                Set("PhoneHotItem", Rec("h", F("UclPhoneHotList_CallID_A00050", "Ref", "Refer=\"PhoneList\" CPValue=\"/PhoneList[0]/PhoneNumberList[0]\""),
                    F("Virtual_UclPhoneHotList_CallID_A00050", "Ref", "Refer=\"PhoneList\" CPValue=\"#0\""),
                    F("UclPhoneHotList_ContactAlias_A00049", "Ref", "Refer=\"UnifiedCallListItem\" Prepend=\"NONE\" Default=\"NONE\""))),
                Set("ASTRO25FixedNetworkEquipment", Rec("fne", F("TrkSysGeneralHomeWACNID_A8205", "Integer", "CPValue=\"74565\""), F("TrkSysGeneralSystemID_A9239", "Integer", "CPValue=\"417\""))),
                Set("ASTRO25TrunkingSystem", Rec("sys", F("TrkSysFixedNetworkEquipment_42165", "Ref", "Refer=\"ASTRO25FixedNetworkEquipment\" CPValue=\"#0\""))),
                Set("ASTRO25TrunkingIDList", Rec("i", F("UclAstro25Trk_WACNID_A00011", "Integer", "CPValue=\"74565\""), F("UclAstro25Trk_HomeSystemID_A00012", "Integer", "CPValue=\"417\""),
                    F("UclAstro25Trk_SystemAlias_A00010", "Ref", "Refer=\"ASTRO25TrunkingSystem\""), F("UclAstro25Trk_CustomizedWACNID_A00015", "Integer", ""))), Astro25Sets));
            Assert.Equal(0, code);
            Assert.Equal("12*3P", Value(unpacked, "n", "UclPhone_PhoneNumber_A00033"));
            Assert.Equal("n", Value(unpacked, "h", "Virtual_UclPhoneHotList_CallID_A00050"));
            Assert.Equal("u", Value(unpacked, "h", "UclPhoneHotList_ContactAlias_A00049"));
            Assert.Equal("sys", Value(unpacked, "i", "UclAstro25Trk_SystemAlias_A00010"));
            Assert.Equal("74565", Value(unpacked, "i", "UclAstro25Trk_CustomizedWACNID_A00015"));

            // Hot items without a call ID take the default alias; a system without network
            // equipment is passed over, and an unset WACN ID matches only an unset one.
            string hotAlias = "Refer=\"UnifiedCallListItem\" Prepend=\"NONE\" Default=\"NONE\"", noFne = "CPValue=\"P#0\"", fne0 = "CPValue=\"#0\"";
            // The system none has P#0 for its FNE, while sys's FNE has an empty WACN, the same as
            // the ID list's. The Type II list matches t2sys by system ID 291.
            var (code3, unpacked3) = Run("unpack", Doc(Astro, "R14.00.00",
                Set("ASTROConventionalHotItem", Rec("ch", F("UclAstroCnvHotList_CallID_A00044", "Ref", "Refer=\"ASTROConventionalIDList\""), F("UclAstroCnvHotList_ContactAlias_A00043", "Ref", hotAlias))),
                Set("ASTRO25TrunkingHotItem", Rec("th", F("UclAstro25TrkHotList_CallID_a00038", "Ref", "Refer=\"ASTRO25TrunkingIDList\""), F("UclAstro25TrkHotList_ContactAlias_A00037", "Ref", hotAlias))),
                Set("ASTRO25FixedNetworkEquipment", Rec("fne", F("TrkSysGeneralHomeWACNID_A8205", "Integer", ""), F("TrkSysGeneralSystemID_A9239", "Integer", "CPValue=\"417\""))),
                Set("ASTRO25TrunkingSystem", Rec("none", F("TrkSysFixedNetworkEquipment_42165", "Ref", "Refer=\"ASTRO25FixedNetworkEquipment\" " + noFne)),
                    Rec("sys", F("TrkSysFixedNetworkEquipment_42165", "Ref", "Refer=\"ASTRO25FixedNetworkEquipment\" " + fne0))),
                Set("ASTRO25TrunkingIDList", Rec("i", F("UclAstro25Trk_WACNID_A00011", "Integer", ""), F("UclAstro25Trk_HomeSystemID_A00012", "Integer", "CPValue=\"417\""),
                    F("UclAstro25Trk_SystemAlias_A00010", "Ref", "Refer=\"ASTRO25TrunkingSystem\""))),
                Set("CommonTypeIIFixedNetworkEquipment", Rec("t2fne", F("TrkSysGeneralSystemID_A9239", "Integer", "CPValue=\"291\""))),
                Set("CommonTypeIITrunkingSystem", Rec("t2none", F("TrkSysFixedNetworkEquipment_42165", "Ref", "Refer=\"CommonTypeIIFixedNetworkEquipment\" " + noFne)),
                    Rec("t2sys", F("TrkSysFixedNetworkEquipment_42165", "Ref", "Refer=\"CommonTypeIIFixedNetworkEquipment\" " + fne0))),
                Set("TypeIITrunkingIDList", Rec("t2i", F("UclT2Trk_SystemID_A00018", "Integer", "CPValue=\"291\""), F("UclT2Trk_SystemAlias_A00017", "Ref", "Refer=\"CommonTypeIITrunkingSystem\"")))));
            // The output is passed as the failure message, so a failing run shows its trace and
            // error.
            Assert.True(code3 == 0, unpacked3);
            Assert.Equal(new[] { "NONE", "NONE", "sys", "t2sys" }, new[] { ("ch", "UclAstroCnvHotList_ContactAlias_A00043"), ("th", "UclAstro25TrkHotList_ContactAlias_A00037"),
                ("i", "UclAstro25Trk_SystemAlias_A00010"), ("t2i", "UclT2Trk_SystemAlias_A00017") }.Select(f => Value(unpacked3, f.Item1, f.Item2)));

            // Contacts c1 and c2 get linked: c1's next is #2, c2's previous is #1, and the head
            // and tail are #1 and #2. c0 and the open ends get P#0. * and P pack back to A and C.
            // ID_CUSTOMIZED takes the customized group number 12. An alias naming cs takes that
            // system's group number 5.
            var (code2, packed) = Run("pack", Doc(Astro, "R14.00.00",
                Set("Contact", Rec("c0", F("Next Contact Reference", "Ref", ""), F("Previous Contact Reference", "Ref", "")),
                    Rec("c1", F("Next Contact Reference", "Ref", ""), F("Previous Contact Reference", "Ref", "")),
                    Rec("c2", F("Next Contact Reference", "Ref", ""), F("Previous Contact Reference", "Ref", ""))),
                Set("CallListWide", Rec("w", F("UCL Head Item Name", "Ref", ""), F("UCL Tail Item Name", "Ref", ""))),
                Set("PhoneNumberList", Rec("n", F("UclPhone_PhoneNumber_A00033", "Str", "Value=\"12*3P\""))),
                Set("ConventionalSystem", Rec("cs", F("CnvSysGeneralSystemGroupNumber_A21960", "Integer", "Value=\"5\""))),
                Set("ASTROConventionalIDList", Rec("a", F("UclAstroCnv_SystemGroupNumber_A00023", "Integer", ""),
                    F("UclAstroCnv_SystemAlias_A00022", "Ref", "Refer=\"ConventionalSystem\" Value=\"ID_CUSTOMIZED\""), F("UclAstroCnv_CustomizedSysGrpNumber_A00027", "Integer", "Value=\"12\"")),
                    Rec("b", F("UclAstroCnv_SystemGroupNumber_A00023", "Integer", ""), F("UclAstroCnv_SystemAlias_A00022", "Ref", "Refer=\"ConventionalSystem\" Value=\"cs\"")))));
            Assert.Equal(0, code2);
            Assert.Equal(new[] { "P#0", "#2", "P#0" }, new[] { "c0", "c1", "c2" }.Select(c => Cp(packed, c, "Next Contact Reference")));
            Assert.Equal(new[] { "P#0", "P#0", "#1" }, new[] { "c0", "c1", "c2" }.Select(c => Cp(packed, c, "Previous Contact Reference")));
            Assert.Equal("#1", Cp(packed, "w", "UCL Head Item Name"));
            Assert.Equal("#2", Cp(packed, "w", "UCL Tail Item Name"));
            Assert.Equal("12A3C", Cp(packed, "n", "UclPhone_PhoneNumber_A00033"));
            Assert.Equal("12", Cp(packed, "a", "UclAstroCnv_SystemGroupNumber_A00023"));
            Assert.Equal("5", Cp(packed, "b", "UclAstroCnv_SystemGroupNumber_A00023"));
        }

        // Job 7: radio-profile accessory fields.
        [Fact]
        public void RadioProfilesPackTheAccessorySiblingForModel13AndUnpackTheRadioSibling()
        {
            string Profiles(string model)
            {
                // IMPRES document with the given model identifier, whose radio and accessory
                // sibling fields disagree.
                return Doc("IMPRES", "R14.00.00", Set("VirtualRadioModel", Rec("m", F("RadInfoLabtoolProductModelIdentifier_A37178", "Integer", "Value=\"" + model + "\""))),
                    Set("RadioProfiles", Rec("p", F("HighFrequencyBandAccessory_42643", "Integer", "Value=\"5\""), F("HighFrequencyBandAccessory_426431", "Integer", "Value=\"9\""),
                        F("AudioEqualizationGroupSettingRadio_42604", "List", "Choices=\"ID_CUSTOM=0,ID_FLAT=1\" Value=\"ID_CUSTOM\""),
                        F("AudioEqualizationGroupSettingAccessory_426051", "List", "Choices=\"ID_CUSTOM=0,ID_FLAT=1\" Value=\"ID_FLAT\""))));
            }
            // Model 13 packs the accessory siblings into the radio-side fields: 9 from _426431,
            // and ID_FLAT, code 1, from the accessory list. Model 12 keeps the fields' own 5 and
            // ID_CUSTOM, code 0.
            var (code, apx) = Run("pack", Profiles("13"));
            Assert.Equal(0, code);
            Assert.Equal("9", Cp(apx, "p", "HighFrequencyBandAccessory_42643"));
            Assert.Equal("1", Cp(apx, "p", "AudioEqualizationGroupSettingRadio_42604"));
            var (code2, other) = Run("pack", Profiles("12"));
            Assert.Equal("5", Cp(other, "p", "HighFrequencyBandAccessory_42643"));
            Assert.Equal("0", Cp(other, "p", "AudioEqualizationGroupSettingRadio_42604"));

            string Unpack(string version)
            {
                // Radio and accessory fields with CP values, unpacked at the given version.
                return Doc("IMPRES", version, Set("RadioProfiles", Rec("p", F("LowFrequencyBandAccessory_42639", "Integer", "CPValue=\"7\""),
                    F("LowFrequencyBandAccessory_426391", "Integer", "CPValue=\"0\""),
                    F("AudioEqualizationGroupSettingRadio_42604", "List", "Choices=\"ID_CUSTOM=0,ID_FLAT=1\" CPValue=\"1\""),
                    F("AudioEqualizationGroupSettingAccessory_42605", "List", "Choices=\"ID_CUSTOM=0,ID_FLAT=1\" CPValue=\"0\""),
                    F("AudioEqualizationGroupSettingAccessory_426051", "List", "Choices=\"ID_CUSTOM=0,ID_FLAT=1\" CPValue=\"0\""))));
            }
            // At R13.00.00 the accessory siblings take the radio side's values over their own CP
            // 0: 7, and ID_FLAT from CP 1.
            var (code3, old) = Run("unpack", Unpack("R13.00.00"));
            Assert.Equal("7", Value(old, "p", "LowFrequencyBandAccessory_426391"));
            Assert.Equal("ID_FLAT", Value(old, "p", "AudioEqualizationGroupSettingAccessory_426051"));
            // At R13.01.00 the accessory list keeps its own CP 0 and unpacks to ID_CUSTOM.
            var (code4, split) = Run("unpack", Unpack("R13.01.00"));
            Assert.Equal("ID_CUSTOM", Value(split, "p", "AudioEqualizationGroupSettingAccessory_426051"));
        }

        // Job 8: versioned selection.
        [Fact]
        public void EachVersionGetsTheConverterWhoseOwnCheckPasses()
        {
            string Radio(string version)
            {
                // The version goes in three times, as the document's codeplug version and as the
                // firmware and codeplug field CPs. A long date CP must unpack at every version.
                return Doc("ASTRO_UNKNOWN", version, Set("Radios", Rec("r", F("RadInfoGeneralFirmwareVersion_A8124", "Str", "CPValue=\"" + version + "\""),
                    F("RadInfoGeneralCodeplugVersion_A7683", "Str", "CPValue=\"" + version + "\""),
                    F("RadInfoLabtoolLastProgrammedDateDBValue_A8411", "Str", "CPValue=\"1709303400\" CPType=\"long\""))));
            }
            // Each version with the converter name the trace must report. R12.06.00 gets the
            // converter named 1205. R12.05.00, checked after the loop, fails with a message that a
            // wrong converter was picked.
            var expected = new[] { ("R10.00.00", "VersioningConverter_default"), ("R11.01.00", "VersioningConverter"), ("R12.00.00", "VersioningConverter_new"),
                ("R12.01.00", "VersioningConverter_1201"), ("R12.06.00", "VersioningConverter_1205") };
            foreach (var (version, converter) in expected)
            {
                var (code, output) = Run("unpack", Radio(version));
                Assert.Equal(0, code);
                // The trace line reads "converter for Set/Field at version: name". Carriage
                // returns are removed so the newline ends the match.
                Assert.Contains("converter for Radios/RadInfoGeneralFirmwareVersion_A8124 at " + version + ": " + converter + "\n", output.Replace("\r", ""));
                Assert.Equal("03/01/2024 14:30:00", Value(output, "r", "RadInfoLabtoolLastProgrammedDateDBValue_A8411"));
            }
            Rejected("unpack", Radio("R12.05.00"), "Exception: pick the wrong converter");
        }

        [Fact]
        public void AConverterThatReadsAMissingSiblingFailsWithItsName()
        {
            // At R11.01.00 the selected converter reads a sibling field. With only the firmware
            // field present, it fails and names itself.
            Rejected("unpack", Doc("ASTRO_UNKNOWN", "R11.01.00", Set("Radios", Rec("r", F("RadInfoGeneralFirmwareVersion_A8124", "Str", "CPValue=\"x\"")))),
                "ArgumentNullException: VersioningConverter: the other field it reads is missing");
        }

        [Fact]
        public void AFamilyOutsideARegistrationGetsTheDefaultConverter()
        {
            // Under P25 the power field is not scaled, so 40000 unpacks unchanged.
            string doc = Doc("P25", "R14.00.00", Set("TxPowerLevels", Rec("p", F("RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854", "Decimal", "CPValue=\"40000\""))));
            var (code, output) = Run("unpack", doc);
            Assert.Equal("40000", Value(output, "p", "RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854"));
        }
    }
}
