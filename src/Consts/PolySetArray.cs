namespace ASTRO.RadioFeatures.CompileLogic.Consts
{
    /// <summary>
    /// BL set names of the trunking data that exists once per trunking protocol. The arrays are
    /// parallel: index 0 is always the ASTRO 25 set and index 1 the Type II set, so a set's position
    /// in one array picks the matching set in another (for example the FNE talkgroup set of a
    /// system found by its position in TrunkingFNE). Keep every array in this order.
    /// </summary>
    public static class PolySetArray
    {
        public static readonly string[] TrunkingSystem = { "ASTRO25TrunkingSystem", "CommonTypeIITrunkingSystem" };

        public static readonly string[] TrunkingFNE = { "ASTRO25FixedNetworkEquipment", "CommonTypeIIFixedNetworkEquipment" };

        public static readonly string[] TrunkingPersonality = { "ASTRO25TrunkingPersonality", "CommonTypeIITrunkingPersonality" };

        /// <summary>
        /// Talkgroup child sets of a trunking personality record; each record refers to an FNE
        /// talkgroup through TrkPerTalkgroup_42163.
        /// </summary>
        public static readonly string[] TrunkingTalkgroup = { "ASTRO25TrkTalkgroup", "CommonTypeIITrkTalkgroup" };

        public static readonly string[] TrunkingFNETalkgroup = { "ASTRO25FNETalkgroup", "CommonTypeIIFNETalkgroup" };

        public static readonly string[] TrunkingFNESiteAlias = { "ASTRO25FNESiteAlias", "CommonTypeIIFNESiteAlias" };

        public static readonly string[] TrunkingFNEMsgAlias = { "ASTRO25FNEMessageAlias", "CommonTypeIIFNEMessageAlias" };

        /// <summary>
        /// Preferred-site child sets of a trunking personality record.
        /// </summary>
        public static readonly string[] TrunkingPerPrefSite = { "ASTRO25TrkPreferredSite", "CommonTypeIITrkPreferredSite" };

        /// <summary>
        /// Hot-list item sets of a unified call list item, one per kind of contact. Not parallel
        /// to the arrays above; only membership counts.
        /// </summary>
        public static readonly string[] HotListItemArray =
        {
            "ASTROConventionalHotItem",
            "MDCConventionalHotItem",
            "PhoneHotItem",
            "ASTRO25TrunkingHotItem",
            "TypeIITrunkingHotItem"
        };
    }
}
