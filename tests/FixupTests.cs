/*
 * Runs the program's "unpack" and "pack" commands in-process through Start on the sample
 * documents, then checks field values, record order and reported messages. Sample finds a file by
 * climbing from the test binary directory, and Variant edits a sample by literal text replacement
 * into a temp file. Pass runs a command and splits its output into the parsed BLDocument and its
 * "message: " lines. Record, Value, Uuids and UuidsIn then look up records by UUID and record sets
 * by name, so each test only builds its input, runs one or more passes and asserts.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Pritatro.Common;
using Pritatro.CommonCPS.Common.CommonUtility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Xunit;

namespace Tests
{
    /// <summary>The fixups and checks of both passes, run through the start on the sample documents (example/files/fixups-*.xml).</summary>
    public class FixupTests
    {
        private static string Sample(string name)
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Climbs one directory at a time from the test binaries until example/files holds the
            // named sample, so the lookup does not depend on where the build puts the binaries.
            while (!File.Exists(Path.Combine(dir.FullName, "example", "files", name)))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "example", "files", name);
        }

        /// <summary>A sample with some of its text replaced, written to a temp file.</summary>
        private static string Variant(string name, params string[] replacements)
        {
            string text = File.ReadAllText(Sample(name));
            // Replacements come in pairs of old and new text, hence the step of two;
            // string.Replace changes every occurrence of the old text, not only the first.
            for (int i = 0; i < replacements.Length; i += 2)
            {
                // Requiring the old text makes a replacement that no longer matches the sample
                // fail the test, instead of running the unchanged sample.
                Assert.Contains(replacements[i], text);
                text = text.Replace(replacements[i], replacements[i + 1]);
            }
            return Start.File(text);
        }

        /// <summary>Runs a pass; returns the resulting document and the messages.</summary>
        private static (XDocument Doc, string[] Messages) Pass(string command, string file)
        {
            var (code, output) = Start.Run(command, file);
            // A nonzero exit code fails the test and shows the whole output as the message.
            Assert.True(code == 0, output);
            int start = output.IndexOf("<BLDocument", StringComparison.Ordinal);
            // The document runs from the first "<BLDocument" through the end of the first closing
            // tag, which is why the closing tag's length is added to end.
            int end = output.IndexOf("</BLDocument>", StringComparison.Ordinal) + "</BLDocument>".Length;
            // Only lines after the document count as messages; they are trimmed and keep their
            // "message: " prefix, so tests compare whole lines.
            string[] messages = output.Substring(end).Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("message: ", StringComparison.Ordinal)).ToArray();
            return (XDocument.Parse(output.Substring(start, end - start)), messages);
        }

        private static XElement Record(XDocument doc, string uuid)
        {
            // Single makes a missing or duplicated UUID fail the test.
            return doc.Descendants("Record").Single(r => (string)r.Attribute("UUID") == uuid);
        }

        private static string Value(XDocument doc, string uuid, string field)
        {
            // Only Field elements directly under the record are searched, so fields of nested
            // records are not matched.
            return (string)Record(doc, uuid).Elements("Field").Single(f => (string)f.Attribute("Name") == field).Attribute("Value");
        }

        private static string[] Uuids(XDocument doc, string setName)
        {
            // Takes the first set of that name anywhere in the document, in document order, and
            // lists the UUIDs of its direct records only.
            return doc.Descendants("RecSet").First(s => (string)s.Attribute("Name") == setName).Elements("Record").Select(r => (string)r.Attribute("UUID")).ToArray();
        }

        private static string[] UuidsIn(XElement record, string setName)
        {
            // Looks only at sets directly under the given record, and there must be exactly one of
            // that name.
            return record.Elements("RecSet").Single(s => (string)s.Attribute("Name") == setName).Elements("Record").Select(r => (string)r.Attribute("UUID")).ToArray();
        }

        [Fact]
        public void PreUnpackGivesEmptyRequiredSetsOneRecordBelowTheMinimalVersion()
        {
            var (doc, _) = Pass("unpack", Sample("fixups-minrecord.xml"));
            // The sample is below the minimal version, so empty required sets gain one record:
            // ConventionalSystem gets one record without nested sets, zone-0 gets one channel,
            // zone-1 keeps its own channel, and ScanList stays empty.
            Assert.Single(Uuids(doc, "ConventionalSystem"));
            XElement newSystem = doc.Descendants("RecSet").First(s => (string)s.Attribute("Name") == "ConventionalSystem").Elements("Record").Single();
            Assert.Empty(newSystem.Elements("RecSet"));
            Assert.Single(UuidsIn(Record(doc, "zone-0"), "Channel"));
            Assert.Equal(new[] { "z1-ch0" }, UuidsIn(Record(doc, "zone-1"), "Channel"));
            Assert.Empty(Uuids(doc, "ScanList"));
        }

        [Fact]
        public void PreUnpackChangesNothingAtTheMinimalVersion()
        {
            // Raising R04.00.00 to R05.00.00 puts the sample at the minimal version, where the
            // same sets stay empty.
            var (doc, _) = Pass("unpack", Variant("fixups-minrecord.xml", "R04.00.00", "R05.00.00"));
            Assert.Empty(Uuids(doc, "ConventionalSystem"));
            Assert.Empty(UuidsIn(Record(doc, "zone-0"), "Channel"));
        }

        [Fact]
        public void PostUnpackFixupsFillGroupsAlertsDynamicChannelNamesAndThePin()
        {
            var (doc, _) = Pass("unpack", Sample("fixups-unpack.xml"));
            Assert.Equal("4095", Value(doc, "t2per-0", "TrkPerAnnouncementGroupAnnouncementGroup_A7444"));
            Assert.Equal("5", Value(doc, "t2per-1", "TrkPerAnnouncementGroupAnnouncementGroup_A7444"));
            string[] alerts = UuidsIn(Record(doc, "ssa"), "SiteSelectableAlertTable");
            // The alert table ends with 15 records in order, aliased "Alert 1" through "Alert 15".
            Assert.Equal(Enumerable.Range(1, 15).Select(i => "Alert " + i), alerts.Select(a => Value(doc, a, "SSAFrontDisplayAlertAlias_A41987")));
            Assert.Equal("Dispatch", Value(doc, "z0-ch0", "ZnChanCfgChannelsChannelName_A7659"));
            Assert.Equal(" ", Value(doc, "z0-ch1", "ZnChanCfgChannelsChannelName_A7659"));
            Assert.Equal("Fixed", Value(doc, "z1-ch0", "ZnChanCfgChannelsChannelName_A7659"));
            // The expected value is the sample's PIN "1234ab" encrypted with the default key; both
            // PIN fields must hold it and the plain PIN field must be emptied.
            string pin = AESCryptoUtil.AESEncryptWithDefKey("1234ab");
            Assert.Equal(pin, Value(doc, "radio", "RadWideUserInformationandPINPassword_41303"));
            Assert.Equal(pin, Value(doc, "rw", "RadWideLabtoolEncryptedPINPassword_A41702"));
            Assert.Equal("", Value(doc, "rw", "RadWideUserInformationandPasswordsPIN_A8705"));
            Assert.Equal("True", Value(doc, "ext", "RadWideLabtoolEncryptPassword_A41695"));

            // Below main version 3 without data profiles, and for a listed model whose radio-wide
            // record has only the power table by frequency range.
            string band = "<RecSet Name=\"TxPowerLevelsbyFrequencyRange\" MinNum=\"0\" MaxNum=\"8\"><Record UUID=\"band\">"
                + "<Field Name=\"RadWidePowerLevelBandFrequency_A41063\" Type=\"List\" Choices=\"ID_UHF1=0,P_7800_mhz=2\" Value=\"P_7800_mhz\" />"
                + "<Field Name=\"RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41174\" Type=\"Decimal\" Value=\"1\" /></Record></RecSet>";
            // The variant removes the empty DataProfiles set, lowers R14.00.00 to R02.00.00,
            // changes the model, adds a false Bool field to the vro record and inserts the band
            // set into rw; the band's minimum power of 1 then reads 0.25.
            var (old, _) = Pass("unpack", Variant("fixups-unpack.xml", "<RecSet Name=\"DataProfiles\" MinNum=\"0\" MaxNum=\"16\" />", "",
                "Type=\"Str\" Value=\"R14.00.00\"", "Type=\"Str\" Value=\"R02.00.00\"", "Value=\"TESTMODEL01\"", "Value=\"H99QDD9PW5AN\"",
                "<Record UUID=\"vro\">", "<Record UUID=\"vro\"><Field Name=\"RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710\" Type=\"Bool\" Value=\"false\" />",
                "<Record UUID=\"rw\">", "<Record UUID=\"rw\">" + band));
            Assert.Equal("0.25", Value(old, "band", "RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41174"));
        }

        [Fact]
        public void MobileControlInitAtOrder100SetsTheFlagThatRadioErgonomicsWideInitAt110Reads()
        {
            var (doc, _) = Pass("unpack", Sample("fixups-unpack-mobile.xml"));
            // The mobile sample ends with three relay patterns in rw and the tone field set to
            // False.
            Assert.Equal(3, UuidsIn(Record(doc, "rw"), "RelayPattern").Length);
            Assert.Equal("False", Value(doc, "rew", "RadErgoWidePASirenHiLoAirhornTones_A8200"));
        }

        [Fact]
        public void WithoutPaddedRelayPatternsTheFlagIsFalseAndTheTonesStay()
        {
            string full = "<Record UUID=\"p0\" /><Record UUID=\"p1\" /><Record UUID=\"p2\" />";
            // Replacing the Default element with three explicit records leaves the relay patterns
            // full, and the tone field stays True.
            var (doc, _) = Pass("unpack", Variant("fixups-unpack-mobile.xml",
                "<Default><Field Name=\"RdEgoO9DirLtbarPattern\" Type=\"Integer\" Default=\"0\" /></Default>", full));
            Assert.Equal("True", Value(doc, "rew", "RadErgoWidePASirenHiLoAirhornTones_A8200"));
        }

        [Fact]
        public void FamilySelectsTheFixups()
        {
            // MobileControlInit (ASTRO) still runs, RadioErgonomicsWideInit (PORTABLE or MOBILE) does not.
            var (doc, _) = Pass("unpack", Variant("fixups-unpack-mobile.xml", "ProductFamily=\"ASTRO, MOBILE\"", "ProductFamily=\"ASTRO\" ProductLine=\"ASTRO, MOBILE\""));
            Assert.Equal(3, UuidsIn(Record(doc, "rw"), "RelayPattern").Length);
            Assert.Equal("True", Value(doc, "rew", "RadErgoWidePASirenHiLoAirhornTones_A8200"));
            // The Thor-family checks run only on a Thor-family document.
            Assert.Empty(Pass("pack", Variant("fixups-thor.xml", "ProductFamily=\"ThorFamily\"", "ProductFamily=\"P25\"")).Messages);
        }

        [Theory]
        [InlineData("R13.09.00", "Spare")]
        [InlineData("R14.00.00", " ")]
        [InlineData("R15.01.00", " ")]
        public void ZoneInit140000AppliesFromItsVersionOn(string version, string inactiveName)
        {
            // Only the CodeplugVersion attribute changes: R13.09.00 keeps the inactive channel's
            // name "Spare", while R14.00.00 and later give it a single space.
            var (doc, _) = Pass("unpack", Variant("fixups-unpack.xml", "CodeplugVersion=\"R14.00.00\"", "CodeplugVersion=\"" + version + "\""));
            Assert.Equal(inactiveName, Value(doc, "z0-ch1", "ZnChanCfgChannelsChannelName_A7659"));
        }

        [Fact]
        public void PackingFixupsCopyThePinFillDisabledReferencesMoveScanMembersAndAddUclDefaults()
        {
            var (doc, _) = Pass("pack", Sample("fixups-pack.xml"));
            Assert.Equal("XYZ", Value(doc, "rw", "RadWideLabtoolEncryptedPINPassword_A41702"));
            Assert.Equal("cnv-0", Value(doc, "z0-cnv", "ZnChanCfgChannelsConventionalChannelReference_A20560"));
            Assert.Equal("tg-0", Value(doc, "z0-trk", "ZnChanCfgChannelsTalkgroup_A9276"));
            Assert.Equal("slg-0", Value(doc, "scan-0", "ScanLstGeneralRecord_A8921"));
            // In scan-0 the member s0-m0 moves to the end, while scan-1 keeps its order.
            Assert.Equal(new[] { "s0-m1", "s0-m2", "s0-m0" }, UuidsIn(Record(doc, "scan-0"), "ScanMemberList"));
            Assert.Equal(new[] { "s1-m0", "s1-m1", "s1-m2" }, UuidsIn(Record(doc, "scan-1"), "ScanMemberList"));

            // Packing adds one contact in front of the two existing ones, with an empty alias, and
            // the first call list item refers to it.
            string[] contacts = Uuids(doc, "Contact");
            Assert.Equal(3, contacts.Length);
            Assert.Equal(new[] { "contact-a", "contact-b" }, contacts.Skip(1));
            Assert.Equal("", Value(doc, contacts[0], "UclGen_ContactAlias_A00009"));
            string[] items = UuidsIn(Record(doc, "ucl"), "UnifiedCallListItem");
            Assert.Equal(contacts[0], Value(doc, items[0], "UclContactAlias_A00001"));
            XElement blank = Record(doc, contacts[0]);
            string[] lists = { "ASTRO25TrunkingIDList", "TypeIITrunkingIDList", "ASTROConventionalIDList", "MDCConventionalIDList", "PhoneNumberList" };
            // The added contact holds exactly one record in each of the five lists, and its
            // ContactRef entries point at them in the same order.
            Assert.Equal(lists.Select(l => UuidsIn(blank, l).Single()), UuidsIn(blank, "ContactRef").Select(r => Value(doc, r, "List Entry")));
            Assert.Equal(new[] { "a-a25" }, UuidsIn(Record(doc, "contact-a"), "ContactRef").Select(r => Value(doc, r, "List Entry")));
            Assert.Equal(new[] { "b-tel" }, UuidsIn(Record(doc, "contact-b"), "ContactRef").Select(r => Value(doc, r, "List Entry")));
        }

        [Fact]
        public void TheDvrsSyncHashIsRebuiltOnlyWithDvrsHardwareAndFollowsTheSettings()
        {
            // The sync hash must be nonzero, change when the value "Unit 7" becomes "Unit 8", and
            // be "0" once DVRS hardware is disabled.
            string hash = Value(Pass("pack", Sample("fixups-pack.xml")).Doc, "dvrs", "DVRSWideLabtoolDVRSSyncFieldsHash_A41811");
            Assert.NotEqual("0", hash);
            Assert.NotEqual(hash, Value(Pass("pack", Variant("fixups-pack.xml", "Value=\"Unit 7\"", "Value=\"Unit 8\"")).Doc, "dvrs", "DVRSWideLabtoolDVRSSyncFieldsHash_A41811"));
            string off = Variant("fixups-pack.xml", "DVRSHardwareEnable_A7911\" Type=\"Bool\" Value=\"true\"", "DVRSHardwareEnable_A7911\" Type=\"Bool\" Value=\"false\"");
            Assert.Equal("0", Value(Pass("pack", off).Doc, "dvrs", "DVRSWideLabtoolDVRSSyncFieldsHash_A41811"));
        }

        [Fact]
        public void TalkgroupsOfAnUnreferencedTrunkingSystemGiveAWarning()
        {
            var (_, messages) = Pass("pack", Sample("fixups-checks.xml"));
            // Assert.Equal compares the arrays in order, so the warnings must appear exactly once
            // each and in this sequence.
            Assert.Equal(new[]
            {
                "message: Warning RF_TALKGROUP_WARNING /ASTRO25TrunkingSystem[1]:",
                "message: Warning RF_TALKGROUP_WARNING /CommonTypeIITrunkingSystem[0]:",
            }, messages);
            // Systems whose network equipment is unset have no talkgroups.
            var (_, unset) = Pass("pack", Variant("fixups-checks.xml", "Value=\"a25fne-2\" ", "", "Value=\"t2fne-0\" ", ""));
            Assert.Equal(new[] { "message: Warning RF_TALKGROUP_WARNING /ASTRO25TrunkingSystem[1]:" }, unset);
        }

        /// <summary>The sample with one announcement of the given number of 20 ms frames (one byte each) in place of its own.</summary>
        private static string VoiceAnnouncements(int frames)
        {
            // Each frame adds the hex text "78", one byte, and the result replaces the sample's
            // five-byte announcement.
            StringBuilder data = new StringBuilder();
            for (int i = 0; i < frames; i++)
            {
                data.Append("78");
            }
            return Variant("fixups-checks.xml", "Value=\"7878787878\"", "Value=\"" + data + "\"");
        }

        [Fact]
        public void VoiceAnnouncementsOverOneMillionMillisecondsAreRejected()
        {
            // The first announcement plays 40 ms.
            Assert.Contains("message: Error RF_VA_TOTAL_DURATION_EXCEEDED /VoiceAnnouncementWide[0]/VoiceAnnouncementList:", Pass("pack", VoiceAnnouncements(49999)).Messages);
            Assert.DoesNotContain(Pass("pack", VoiceAnnouncements(49998)).Messages, m => m.Contains("RF_VA_TOTAL_DURATION_EXCEEDED"));
        }

        [Fact]
        public void ThorChecksReportWhatLabSettingsAndFlashCodeDoNotEnable()
        {
            var (_, messages) = Pass("pack", Sample("fixups-thor.xml"));
            // The whole list is compared in order, so any added, missing or reordered check fails
            // the test.
            Assert.Equal(new[]
            {
                "message: Error Code_QA01833 /RadioProfiles[0]: QA09006",
                "message: Error Code_QA01833 /RadioProfiles[1]: QA01833",
                "message: Error Code_QA01833 /ASTROConvPersonality[1]: H04",
                "message: Error Code_G857 /Radios[0]/ExtendedFields[0]: G857",
                "message: Error Code_QA01833 /ASTRO25TrunkingSystem: QA04447",
                "message: Error Code_QA01833 /DataProfiles: QA03986",
                "message: Error Code_QA02811 /CommonTypeIITrunkingSystem: QA02811",
                "message: Error Code_QA01833 /ASTRO25TrunkingSystem: QA01770/QA01771",
                "message: Error Code_QA01833 /CommonTypeIITrunkingSystem: QA01770/QA01771",
                "message: Error Code_QA01841 -: QA01841",
                "message: Error Code_QA01837 /CommonTypeIITrunkingSystem:",
                "message: Error Code_QA01847 /Contact[0]:",
            }, messages);
        }

        [Fact]
        public void AnOptionThatTheFlashCodeEnablesIsNotReported()
        {
            // The enablement is held in a using block, so it is disposed after this pass; with it
            // QA04447 is not reported while QA03986 still is.
            using (FlashcodeTable.Enable(ProductFamily.ThorFamily, "TESTPORT8000", "QA04447", "TESTFLASHCODE0001"))
            {
                string[] messages = Pass("pack", Sample("fixups-thor.xml")).Messages;
                Assert.DoesNotContain("message: Error Code_QA01833 /ASTRO25TrunkingSystem: QA04447", messages);
                Assert.Contains("message: Error Code_QA01833 /DataProfiles: QA03986", messages);
            }
        }

        [Theory]
        [InlineData("R11.05.00", false, false)]
        [InlineData("R12.00.00", false, true)]
        [InlineData("R13.00.00", true, true)]
        public void VersionedChecksApplyFromTheirVersionOn(string version, bool geofence, bool vpn)
        {
            // The data shows the QA03986 check from R12.00.00 on and the QA04447 check from
            // R13.00.00 on; R11.05.00 reports neither.
            string[] messages = Pass("pack", Variant("fixups-thor.xml", "CodeplugVersion=\"R14.00.00\"", "CodeplugVersion=\"" + version + "\"")).Messages;
            Assert.Equal(geofence, messages.Contains("message: Error Code_QA01833 /ASTRO25TrunkingSystem: QA04447"));
            Assert.Equal(vpn, messages.Contains("message: Error Code_QA01833 /DataProfiles: QA03986"));
        }

        [Fact]
        public void TheModelGroupOfTheSettingsExemptsExtremeNoiseReduction()
        {
            // With the model value TESTFREON01 instead of TESTPORT8000, the RadioProfiles[1]
            // QA01833 error is not reported.
            string[] messages = Pass("pack", Variant("fixups-thor.xml", "Value=\"TESTPORT8000\"", "Value=\"TESTFREON01\"")).Messages;
            Assert.DoesNotContain("message: Error Code_QA01833 /RadioProfiles[1]: QA01833", messages);
        }
    }
}
