using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>The CP steps of both passes: record location, classification, CP-side fixups and mvo-cp.</summary>
    public class CPTests
    {
        // ---- documents -------------------------------------------------------------------

        private static string F(string name, object value) { return "<Field Name=\"" + name + "\" Value=\"" + value + "\" />"; }
        private static string Ref(string name, int type, int id) { return "<Field Name=\"" + name + "\" ItemType=\"" + type + "\" ItemId=\"" + id + "\" />"; }
        private static string Entry(params string[] fields) { return "<ListEntry>" + string.Concat(fields) + "</ListEntry>"; }
        private static string Block(string name, params string[] records) { return "<Block Name=\"" + name + "\">" + string.Concat(records) + "</Block>"; }

        private static string Rec(int type, int id, params string[] inner)
        {
            return "<Record ItemType=\"" + type + "\" ItemId=\"" + id + "\">" + string.Concat(inner) + "</Record>";
        }

        /// <summary>
        /// Every CP document has codeplug version R14.00.00; the mvo-cp test expects it back as
        /// "Version: R14.00.00".
        /// </summary>
        private static string Cp(string families, params string[] blocks)
        {
            return Start.File("<CPDocument ProductFamily=\"" + families + "\" CodeplugVersion=\"R14.00.00\">" + string.Concat(blocks) + "</CPDocument>");
        }

        /// <summary>
        /// ProductLine is always ASTRO25; only the families and the codeplug version vary.
        /// </summary>
        private static string Bl(string families, string version, params string[] sets)
        {
            return Start.File("<BLDocument ProductFamily=\"" + families + "\" ProductLine=\"ASTRO25\" CodeplugVersion=\"" + version + "\">" + string.Concat(sets) + "</BLDocument>");
        }

        /// <summary>A set whose new records have the given fields (Str unless "name:Type") and child sets.</summary>
        private static string Set(string name, string fields, params string[] children)
        {
            // "Alias X:Ref" gives Alias as a Str field and X as a Ref field; names are split on
            // single spaces.
            string defaults = string.Concat(fields.Split(' ', System.StringSplitOptions.RemoveEmptyEntries)
                .Select(f => f.Split(':')).Select(p => "<Field Name=\"" + p[0] + "\" Type=\"" + (p.Length > 1 ? p[1] : "Str") + "\" />"));
            // The fields and the child sets both go inside Default, so every new record of the set
            // gets the child sets too.
            return "<RecSet Name=\"" + name + "\" MinNum=\"0\" MaxNum=\"64\"><Default>" + defaults + string.Concat(children) + "</Default></RecSet>";
        }

        /// <summary>A set with records given as XML.</summary>
        private static string Records(string name, params string[] records)
        {
            return "<RecSet Name=\"" + name + "\" MinNum=\"0\" MaxNum=\"64\">" + string.Concat(records) + "</RecSet>";
        }

        private static string BlRec(string uuid, params string[] inner)
        {
            // A null uuid leaves out the UUID attribute, as list records in the pack tests do.
            return "<Record" + (uuid == null ? "" : " UUID=\"" + uuid + "\"") + ">" + string.Concat(inner) + "</Record>";
        }

        /// <summary>A BL field; its CP value is the value, or none for a reference.</summary>
        private static string BlF(string name, string type, object value, object cp = null)
        {
            // An explicit cp wins; otherwise a Ref field has no CPValue and any other field uses
            // its value. BlF(ChanType, "List", "ID_CNV", 0) writes Value="ID_CNV" CPValue="0".
            cp = cp ?? (type == "Ref" ? null : value);
            return "<Field Name=\"" + name + "\" Type=\"" + type + "\" Value=\"" + value + "\"" + (cp == null ? "" : " CPValue=\"" + cp + "\"") + " />";
        }

        private const string Sys = "TrkSysGeneralSystemType_A9252", Fne = "TrkSysFixedNetworkEquipment_42165", PerTg = "TrkPerTalkgroup_42163";
        private const string Alias = "UclGen_ContactAlias_A00009", ChanType = "ZnChanCfgChannelsChannelType_A22241";

        /// <summary>BL document that the trunking CP documents unpack into.</summary>
        private static string TrunkingBl()
        {
            return Bl("ASTROEndUserEquipment", "R14.00.00",
                Set("ASTRO25TrunkingSystem", "Alias " + Fne + ":Ref"),
                Set("ASTRO25FixedNetworkEquipment", "Wacn " + Sys, Set("ASTRO25FNETalkgroup", "TgID")),
                Set("CommonTypeIITrunkingSystem", "Alias " + Fne + ":Ref"),
                Set("CommonTypeIIFixedNetworkEquipment", "Wacn " + Sys, Set("CommonTypeIIFNETalkgroup", "TgID")),
                Set("ASTRO25TrunkingPersonality", "Alias TgListName", Set("ASTRO25TrkTalkgroup", "TgID " + PerTg + ":Ref")),
                Set("Zones", "Alias", Set("Channel", "Alias " + ChanType)));
        }

        /// <summary>A personality record (ASTRO 25 protocol) on a system, with its talkgroup list record and BL record.</summary>
        private static string Personality(int id, int systemId, int listId)
        {
            // BLRecord points at the personality set record whose index equals the personality id.
            // The two references name a system (3850) and a talkgroup list (3900) by item id.
            return "<Record ItemType=\"3857\" ItemId=\"" + id + "\" BLRecord=\"/ASTRO25TrunkingPersonality[" + id + "]\">"
                + F("TrkPerGeneralProtocolType_A8767", 7) + Ref("TrkPerGeneralSystem_A9237", 3850, systemId)
                + Ref("TrkPerLabtoolTrunkingPersonalityAGTGFSListItemID_A21508", 3900, listId) + "</Record>";
        }

        private static string TalkgroupList(int id, params int[] talkgroups)
        {
            // The list name field ("L" + id) comes before the entries; with no talkgroups the
            // record holds only the name.
            return Rec(3900, id, talkgroups.Select(t => Entry(F("TgID", t))).Prepend(F("TgListName", "L" + id)).ToArray());
        }

        /// <summary>Systems of types 3, 2, 3 with ids 7, 3, 5 (not their positions); the talkgroup list block comes first in the file.</summary>
        private static string TrunkingCp(int thirdType, string personalities, string lists)
        {
            // The third system's type comes from thirdType. Only 3 and 2 are accepted, and the
            // rejection test passes 5. Personalities refer to the ids, so id 5 is the second ASTRO
            // 25 system.
            return Cp("BPCL, ASTRO",
                Block("TRK_PER_AG_TG_FS_LIST", lists),
                Block("TRK_SYS_CDA", Rec(3850, 7, F(Sys, 3), F("Alias", "North")), Rec(3850, 3, F(Sys, 2), F("Alias", "Legacy")),
                    Rec(3850, 5, F(Sys, thirdType), F("Alias", "South"))),
                Block("TRK_PER_CDA", personalities),
                "<Block Name=\"ZN_CHAN_PER_ASGN_LIST\"><Record ItemType=\"3880\" ItemId=\"0\" BLRecord=\"/Zones[0]\">"
                    + Entry(F("Alias", "Fire"), F(ChanType, 1)) + Entry(F("Alias", "Tac"), F(ChanType, 0)) + "</Record></Block>");
        }

        /// <summary>
        /// UCL chain Ann (4999:2) -> Cid (5999:1, own partition) -> Bob (4999:1, tail); master 4999:0 is the
        /// template (id 0) whose ID list record 5001:0 must go.
        /// </summary>
        private static string UclCp(bool withConfig, string extraIdList = "")
        {
            // Without the config block the unpack fails with "missing ucl block!!". extraIdList
            // adds records to the ID list block that no contact refers to.
            string next = "Next Contact Reference", entry = "List Entry";
            return Cp("BPCL, ASTRO, Pronto",
                withConfig ? Block("UCL_CFG_CMP_TYPE Layout", Rec(4990, 0, Ref("UCL Head Item Name", 4999, 2), Ref("UCL Tail Item Name", 4999, 1))) : "",
                Block("UCL_CONTACT_MASTER_LIST Layout",
                    Rec(4999, 0, F(Alias, "template"), Ref(next, 0, 0), Entry(Ref(entry, 5001, 0))),
                    Rec(4999, 1, F(Alias, "Bob"), Ref(next, 0, 0), Entry(Ref(entry, 5001, 1))),
                    Rec(4999, 2, F(Alias, "Ann"), Ref(next, 5999, 1), Entry(Ref(entry, 5001, 2)))),
                Block("CPS_PART_UCL_CONTACT_MASTER_LIST Layout", Rec(5999, 1, F(Alias, "Cid"), Ref(next, 4999, 1), Entry(Ref(entry, 6001, 1)))),
                Block("UCL_CONTACT_CNV_TRK_A25_LIST Layout",
                    Rec(5001, 0, Entry(F("TrkID", 1))), Rec(5001, 1, Entry(F("TrkID", 101)), Entry(F("TrkID", 102))),
                    Rec(5001, 2, Entry(F("TrkID", 201))), extraIdList),
                Block("CPS_PART_UCL_CONTACT_CNV_TRK_A25_LIST Layout", Rec(6001, 1, Entry(F("TrkID", 301)))));
        }

        /// <summary>
        /// Without the UnifiedCallListItem set, the classifier fails with "invalid resolver result
        /// for VA".
        /// </summary>
        private static string UclBl(bool withItems)
        {
            return Bl("ASTROEndUserEquipment", "R14.00.00",
                Set("Contact", Alias, Set("ContactRef", "List_Entry"), Set("ASTRO25TrunkingIDList", "TrkID")),
                withItems ? Set("UnifiedCallList", "", Set("UnifiedCallListItem", "UclContactAlias_A00001:Ref")) : Set("UnifiedCallList", ""));
        }

        // ---- reading the output ----------------------------------------------------------

        private static XElement Doc(string output, string root)
        {
            // The output may hold log text and both documents. The cut runs from "<root" to the
            // end of "</root>", where the + 3 covers "</" and ">". It takes the first occurrence
            // of each.
            int start = output.IndexOf("<" + root), end = output.IndexOf("</" + root + ">");
            Assert.True(start >= 0 && end > start, output);
            return XElement.Parse(output.Substring(start, end - start + root.Length + 3));
        }

        /// <summary>The records of the BL set at a path such as "Zones[0]/Channel".</summary>
        private static List<XElement> BlRecords(XElement doc, string path)
        {
            // "Zones[0]/Channel" picks set Zones, its record at position 0, then set Channel.
            // Single fails on a missing or duplicated set name.
            XElement node = doc;
            foreach (string segment in path.Split('/'))
            {
                string name = segment.Split('[')[0];
                node = node.Elements("RecSet").Single(s => (string)s.Attribute("Name") == name);
                if (segment.Contains('['))
                {
                    node = node.Elements("Record").ElementAt(int.Parse(segment.Split('[')[1].TrimEnd(']')));
                }
            }
            return node.Elements("Record").ToList();
        }

        private static string Attr(XElement container, string field, string attribute)
        {
            // Exactly one field of that name must exist. A missing attribute gives null, which the
            // channel fixup test expects for cleared references.
            return (string)container.Elements("Field").Single(f => (string)f.Attribute("Name") == field).Attribute(attribute);
        }

        private static List<string> CpValues(XElement doc, string path, string field)
        {
            return BlRecords(doc, path).Select(r => Attr(r, field, "CPValue")).ToList();
        }

        private static List<XElement> CpRecords(XElement cp, string block)
        {
            // Records of all blocks with that name are joined in document order.
            return cp.Elements("Block").Where(b => (string)b.Attribute("Name") == block).SelectMany(b => b.Elements("Record")).ToList();
        }

        private static List<string> EntryValues(XElement cpRecord, string field)
        {
            return cpRecord.Elements("ListEntry").Select(e => Attr(e, field, "Value")).ToList();
        }

        private static (XElement Bl, XElement Cp) Pack(string bl)
        {
            // Pack prints both documents, so the returned BL document shows the state after pack.
            var (code, output) = Start.Run("pack", bl);
            Assert.True(code == 0, output);
            return (Doc(output, "BLDocument"), Doc(output, "CPDocument"));
        }

        private static XElement Unpack(string bl, string cp)
        {
            var (code, output) = Start.Run("unpack", bl, cp);
            Assert.True(code == 0, output);
            return Doc(output, "BLDocument");
        }

        private static void Rejected(string expected, params string[] args)
        {
            // The exit code must be 1 and the output must contain "error: " followed by the
            // message text exactly as the program writes it.
            var (code, output) = Start.Run(args);
            Assert.Equal(1, code);
            Assert.Contains("error: " + expected, output);
        }

        /// <summary>Pack input: 3 ASTRO 25 and 2 Type II systems, each with its FNE.</summary>
        private static string Systems()
        {
            // Each system's alias is its uuid, and its FNE reference is "f" + uuid. That matches
            // the FNE records fa0..fa2 and ft0..ft1 built below.
            string Sys(string uuid) => BlRec(uuid, BlF("Alias", "Str", uuid), BlF(Fne, "Ref", "f" + uuid));
            return Records("ASTRO25TrunkingSystem", Sys("a0"), Sys("a1"), Sys("a2")) + Records("CommonTypeIITrunkingSystem", Sys("t0"), Sys("t1"))
                + Records("ASTRO25FixedNetworkEquipment", new[] { "fa0", "fa1", "fa2" }.Select(u => BlRec(u, BlF("Wacn", "Str", u))).ToArray())
                + Records("CommonTypeIIFixedNetworkEquipment", new[] { "ft0", "ft1" }.Select(u => BlRec(u, BlF("Wacn", "Str", u))).ToArray());
        }

        // ---- the five jobs ---------------------------------------------------------------

        [Fact]
        public void UnpackPlacesTrunkingRecordsChannelsAndRejectsAnUnknownSystemType()
        {
            string lists = TalkgroupList(10, 101, 102, 103) + TalkgroupList(11, 201, 202);
            // Both personalities are on system id 5, so FNE 1 gets all five talkgroups and FNE 0
            // gets none.
            XElement bl = Unpack(TrunkingBl(), TrunkingCp(3, Personality(0, 5, 10) + Personality(1, 5, 11), lists));

            // Types 3, 2, 3: ASTRO 25 system 0, Type II system 0, ASTRO 25 system 1, each with its FNE.
            Assert.Equal(new[] { "North", "South" }, CpValues(bl, "ASTRO25TrunkingSystem", "Alias"));
            Assert.Equal(new[] { "Legacy" }, CpValues(bl, "CommonTypeIITrunkingSystem", "Alias"));
            Assert.Equal(new[] { "3", "3" }, CpValues(bl, "ASTRO25FixedNetworkEquipment", Sys));
            Assert.Equal(new[] { "2" }, CpValues(bl, "CommonTypeIIFixedNetworkEquipment", Sys));
            // The list records (first in the file) reach their personalities, whose records are resolved first.
            Assert.Equal(new[] { "L10", "L11" }, CpValues(bl, "ASTRO25TrunkingPersonality", "TgListName"));
            // Personality talkgroups under their personality; the FNE talkgroups under the FNE of system id 5.
            Assert.Equal(new[] { "201", "202" }, CpValues(bl, "ASTRO25TrunkingPersonality[1]/ASTRO25TrkTalkgroup", "TgID"));
            Assert.Empty(BlRecords(bl, "ASTRO25FixedNetworkEquipment[0]/ASTRO25FNETalkgroup"));
            Assert.Equal(new[] { "101", "102", "103", "201", "202" }, CpValues(bl, "ASTRO25FixedNetworkEquipment[1]/ASTRO25FNETalkgroup", "TgID"));
            Assert.Equal(new[] { "Fire", "Tac" }, CpValues(bl, "Zones[0]/Channel", "Alias"));

            // The same input with the third system's type 5 instead of 3.
            Rejected("Exception: Unregoconized trk sys.", "unpack", TrunkingBl(), TrunkingCp(5, Personality(0, 5, 10) + Personality(1, 5, 11), lists));
        }

        [Fact]
        public void PackPlacesSystemsChannelsTalkgroupsAndListsAtTheResolversIndexes()
        {
            string bl = Bl("ASTROEndUserEquipment", "R15.00.00", Systems(),
                Records("ASTRO25TrunkingPersonality", BlRec("p0"), BlRec("p1", Records("ASTRO25TrkTalkgroup",
                    BlRec(null, BlF(PerTg, "Ref", "tg0")), BlRec(null, BlF(PerTg, "Ref", "tg1"))))),
                Records("ASTRO25FNETalkgroup", BlRec("tg0", BlF("TgID", "Integer", 100)), BlRec("tg1", BlF("TgID", "Integer", 200))),
                Records("Zones", BlRec("z0"), BlRec("z1", Records("Channel", BlRec(null, BlF("Alias", "Str", "c0")), BlRec(null, BlF("Alias", "Str", "c1"))))),
                Records("PersonnelAccountability", BlRec(null, BlF("PA", "Str", "A")), BlRec(null, BlF("PA", "Str", "B"))),
                Records("EnhancedDataPortList", BlRec(null, BlF("Port", "Str", "P1")), BlRec(null, BlF("Port", "Str", "P2"))));
            // An empty file given as the third argument receives the CP document. The assert below
            // checks that it equals the printed one.
            string output = Start.File("");
            var (code, text) = Start.Run("pack", bl, output);
            Assert.True(code == 0, text);
            XElement cp = Doc(text, "CPDocument");
            Assert.Equal(cp.ToString(), XElement.Load(output).ToString());

            // Type II systems follow the ASTRO 25 ones; an FNE shares the record of its system.
            List<XElement> systems = CpRecords(cp, "TRK_SYS_CDA");
            Assert.Equal(new[] { "a0", "a1", "a2", "t0", "t1" }, systems.Select(r => Attr(r, "Alias", "Value")));
            Assert.Equal(new[] { "fa0", "fa1", "fa2", "ft0", "ft1" }, systems.Select(r => Attr(r, "Wacn", "Value")));
            Assert.Equal(new[] { "a0", "a1", "a2", "t0", "t1" }, EntryValues(CpRecords(cp, "TRK_SYS_CMP_ALS_TXT_LST_LIST").Single(), "Alias"));
            // Talkgroups at their personality's record, channels at their zone's record.
            Assert.Equal(new[] { "100", "200" }, EntryValues(CpRecords(cp, "TRK_PER_AG_TG_FS_LIST")[1], "TgID"));
            Assert.Equal(new[] { "c0", "c1" }, EntryValues(CpRecords(cp, "ZN_CHAN_PER_ASGN_LIST")[1], "Alias"));
            // Zone z0 has no channels, yet keeps its record at index 0.
            Assert.Empty(CpRecords(cp, "ZN_CHAN_PER_ASGN_LIST")[0].Elements("ListEntry"));
            // A list record per set record, and its alias as an entry of record 0.
            Assert.Equal(new[] { "A", "B" }, CpRecords(cp, "PA_LST_ALS_LIST").Select(r => Attr(r, "PA", "Value")));
            Assert.Equal(new[] { "A", "B" }, EntryValues(CpRecords(cp, "PERS_ACCOUNT_ALERT_LST_ALS_LIST").Single(), "PA"));
            Assert.Equal(new[] { "P1", "P2" }, EntryValues(CpRecords(cp, "DATA_PORT_CFG_LST_ALS_TXT_LIST").Single(), "Port"));

            // The Type II systems are counted after the ASTRO 25 systems, which this document lacks.
            Rejected("ArgumentNullException", "pack", Bl("ASTROEndUserEquipment", "R15.00.00", Records("CommonTypeIITrunkingSystem", BlRec("t0"), BlRec("t1"))));
        }

        [Fact]
        public void ClassifiersWriteSystemTypesAndLinkSystemsContactsAndTalkgroups()
        {
            // The same Systems() input, packed without personalities, zones or lists.
            XElement cp = Pack(Bl("ASTROEndUserEquipment", "R15.00.00", Systems())).Cp;
            // ASTRO 25 systems are written as type 3 and Type II systems as type 2, in output
            // order.
            Assert.Equal(new[] { "3", "3", "3", "2", "2" }, CpRecords(cp, "TRK_SYS_CDA").Select(r => Attr(r, Sys, "Value")));
            // The system type goes only into TRK_SYS_CDA, never into the alias list entries.
            Assert.DoesNotContain(CpRecords(cp, "TRK_SYS_CMP_ALS_TXT_LST_LIST").Single().Elements("ListEntry"), e => e.ToString().Contains(Sys));

            string lists = TalkgroupList(10, 101, 102) + TalkgroupList(11, 201);
            // Unlike the first test, personality 1 is on system id 7, the first ASTRO 25 system.
            XElement bl = Unpack(TrunkingBl(), TrunkingCp(3, Personality(0, 5, 10) + Personality(1, 7, 11), lists));
            List<XElement> fnes = BlRecords(bl, "ASTRO25FixedNetworkEquipment");
            // Each ASTRO 25 system refers to the FNE at the same position, by that FNE's UUID.
            Assert.Equal(fnes.Select(f => (string)f.Attribute("UUID")), BlRecords(bl, "ASTRO25TrunkingSystem").Select(s => Attr(s, Fne, "Value")));
            Assert.Equal(BlRecords(bl, "CommonTypeIIFixedNetworkEquipment").Single().Attribute("UUID").Value,
                Attr(BlRecords(bl, "CommonTypeIITrunkingSystem").Single(), Fne, "Value"));
            // Personality 1 is on system id 7, the first ASTRO 25 system.
            Assert.Equal(BlRecords(bl, "ASTRO25FixedNetworkEquipment[0]/ASTRO25FNETalkgroup").Select(t => (string)t.Attribute("UUID")),
                BlRecords(bl, "ASTRO25TrunkingPersonality[1]/ASTRO25TrkTalkgroup").Select(t => Attr(t, PerTg, "Value")));

            bl = Unpack(UclBl(true), UclCp(true));
            // Each call list item refers to a contact UUID, in the order of the contacts.
            Assert.Equal(BlRecords(bl, "Contact").Select(c => (string)c.Attribute("UUID")),
                BlRecords(bl, "UnifiedCallList[0]/UnifiedCallListItem").Select(i => Attr(i, "UclContactAlias_A00001", "Value")));

            Rejected("Exception: invalid resolver result for VA", "unpack", UclBl(false), UclCp(true));
        }

        [Fact]
        public void CpFixupsRebuildTheContactChainAndClearTheFirstAliasAndChannelFields()
        {
            XElement bl = Unpack(UclBl(true), UclCp(true));
            // Contacts follow the chain from the head (Ann via Cid to Bob), not block order. The
            // template record 0 gives no contact.
            Assert.Equal(new[] { "Ann", "Cid", "Bob" }, CpValues(bl, "Contact", Alias));
            Assert.Equal(new[] { "201" }, CpValues(bl, "Contact[0]/ASTRO25TrunkingIDList", "TrkID"));
            // Cid's ID list comes from the partition block (6001:1), not from the main ID list
            // block.
            Assert.Equal(new[] { "301" }, CpValues(bl, "Contact[1]/ASTRO25TrunkingIDList", "TrkID"));
            Assert.Equal(new[] { "101", "102" }, CpValues(bl, "Contact[2]/ASTRO25TrunkingIDList", "TrkID"));
            Rejected("Exception: missing ucl block!!", "unpack", UclBl(true), UclCp(false));

            // Both references start as ID_DISABLED. The list CP value (0 or 1) is the channel
            // type, which decides which reference the fixup sets.
            string channel(string type, int cp) => BlRec(null, BlF(ChanType, "List", type, cp),
                BlF("ZnChanCfgChannelsTalkgroup_A9276", "Ref", "ID_DISABLED"), BlF("ZnChanCfgChannelsConventionalChannelReference_A20560", "Ref", "ID_DISABLED"));
            // The families include Pronto.
            XElement cp = Pack(Bl("ASTROEndUserEquipment, Pronto", "R15.00.00",
                Records("Zones", BlRec("z", Records("Channel", channel("ID_CNV", 0), channel("ID_TRK", 1)))),
                Records("Contact", BlRec("joe", BlF(Alias, "Str", "Joe")), BlRec("ann", BlF(Alias, "Str", "Ann"))))).Cp;
            // The alias of the first master record is cleared to "", and the second keeps "Ann".
            Assert.Equal(new[] { "", "Ann" }, CpRecords(cp, "UCL_CONTACT_MASTER_LIST Layout").Select(r => Attr(r, Alias, "Value")));
            XElement zone = CpRecords(cp, "ZN_CHAN_PER_ASGN_LIST").Single();
            // The ID_CNV channel gets talkgroup "1" and no conventional reference. The ID_TRK
            // channel gets the reverse, with "0".
            Assert.Equal(new[] { "1", null }, EntryValues(zone, "ZnChanCfgChannelsTalkgroup_A9276"));
            Assert.Equal(new[] { null, "0" }, EntryValues(zone, "ZnChanCfgChannelsConventionalChannelReference_A20560"));
            // Only ZN_CHAN_PER_ASGN_LIST is fixed; its display text lists keep the references.
            Assert.Equal(new string[] { null, null }, EntryValues(CpRecords(cp, "ZN_CHAN_PER_ASGN_TOP_DISPLAY_TXT_LIST").Single(), "ZnChanCfgChannelsTalkgroup_A9276"));
        }

        [Fact]
        public void MvoFromCpDocumentReadsTheFirstProtectionRecord()
        {
            // Two protection records; only the first one's model number is reported.
            string cp = Cp("ASTRO25", Block("RAD_PROTECTION_INFO_CDA",
                Rec(3001, 1, F("RadInfoGeneralModelNumber_A8539", "MODEL-0001")), Rec(3001, 2, F("RadInfoGeneralModelNumber_A8539", "MODEL-0002"))));
            var (code, output) = Start.Run("mvo-cp", cp);
            Assert.Equal(0, code);
            Assert.Contains("ModelNumber: MODEL-0001", output);
            Assert.Contains("Version: R14.00.00", output);

            // With no RAD_PROTECTION_INFO_CDA block, reading the model number fails.
            Rejected("NullReferenceException", "mvo-cp", Cp("ASTRO25", Block("RAD_INFO_CDA", Rec(3002, 1, F("RadInfoGeneralModelNumber_A8539", "MODEL-0001")))));
        }

        // ---- ordering and index rules of the resolvers -------------------------------------

        [Fact]
        public void TalkgroupOffsetsRunOnPerSystemAcrossPersonalities()
        {
            // Personalities 0 and 2 share system id 5 (3 + 2 talkgroups), personality 1 in between is on system id 7.
            string lists = TalkgroupList(10, 101, 102, 103) + TalkgroupList(11, 701, 702) + TalkgroupList(12, 201, 202);
            // Offsets count per system: personality 2 starts on system 5 at index 3, after
            // personality 0's three talkgroups. Personality 1's two talkgroups on system 7 do not
            // count.
            XElement bl = Unpack(TrunkingBl(), TrunkingCp(3, Personality(0, 5, 10) + Personality(1, 7, 11) + Personality(2, 5, 12), lists));
            Assert.Equal(new[] { "701", "702" }, CpValues(bl, "ASTRO25FixedNetworkEquipment[0]/ASTRO25FNETalkgroup", "TgID"));
            Assert.Equal(new[] { "101", "102", "103", "201", "202" }, CpValues(bl, "ASTRO25FixedNetworkEquipment[1]/ASTRO25FNETalkgroup", "TgID"));

            // A personality with no talkgroups in between passes the start on.
            lists = TalkgroupList(10, 101, 102, 103) + TalkgroupList(11) + TalkgroupList(12, 201, 202);
            // List 11 is empty, so personality 2 still starts at index 3.
            bl = Unpack(TrunkingBl(), TrunkingCp(3, Personality(0, 5, 10) + Personality(1, 5, 11) + Personality(2, 5, 12), lists));
            Assert.Equal(new[] { "101", "102", "103", "201", "202" }, CpValues(bl, "ASTRO25FixedNetworkEquipment[1]/ASTRO25FNETalkgroup", "TgID"));
        }

        [Fact]
        public void ContactsOfAHotListGoToTheirOwnPartitionNumberedApart()
        {
            // Items get uuid "u" + contact. The hot item below refers to "uc1", which moves
            // contact c1 to the partition.
            string item(string contact) => BlRec("u" + contact, BlF("UclContactAlias_A00001", "Ref", contact));
            string ids(params int[] values) => Records("ASTRO25TrunkingIDList", values.Select(v => BlRec(null, BlF("TrkID", "Integer", v))).ToArray());
            XElement cp = Pack(Bl("ASTROEndUserEquipment", "R15.00.00",
                Records("Contact", BlRec("c0", BlF(Alias, "Str", "c0"), ids(1)), BlRec("c1", BlF(Alias, "Str", "c1"), ids(2, 3),
                    Records("ContactRef", BlRec(null))), BlRec("c2", BlF(Alias, "Str", "c2"), ids(4))),
                Records("UnifiedCallList", BlRec("ucl", Records("UnifiedCallListItem", item("c0"), item("c1"), item("c2")))),
                Records("PhoneHotItem", BlRec(null, BlF("HotRef", "Ref", "uc1"))))).Cp;
            // c1 is left out of the main list, so c0 and c2 take records 0 and 1.
            Assert.Equal(new[] { "c0", "c2" }, CpRecords(cp, "UCL_CONTACT_MASTER_LIST Layout").Select(r => Attr(r, Alias, "Value")));
            XElement own = CpRecords(cp, "CPS_PART_UCL_CONTACT_MASTER_LIST Layout").Single();
            Assert.Equal("c1", Attr(own, Alias, "Value"));
            Assert.Single(own.Elements("ListEntry"));
            // ID list records keep the numbering of their own block: c2's list is record 1 there.
            Assert.Equal(new[] { "1" }, EntryValues(CpRecords(cp, "UCL_CONTACT_CNV_TRK_A25_LIST Layout")[0], "TrkID"));
            Assert.Equal(new[] { "4" }, EntryValues(CpRecords(cp, "UCL_CONTACT_CNV_TRK_A25_LIST Layout")[1], "TrkID"));
            Assert.Equal(new[] { "2", "3" }, EntryValues(CpRecords(cp, "CPS_PART_UCL_CONTACT_CNV_TRK_A25_LIST Layout").Single(), "TrkID"));
        }

        [Fact]
        public void AnIdListThatNoContactNamesIsRejected()
        {
            // Record 5001:9 is in the ID list block, but no master record refers to it.
            Rejected("Exception: something wrong in PBA.", "unpack", UclBl(true), UclCp(true, Rec(5001, 9, Entry(F("TrkID", 901)))));
        }
    }
}
