using System.Linq;

namespace ASTRO.RadioFeatures.CompileLogic.Consts
{
    /// <summary>
    /// ID-list child sets of a Contact record and the CP blocks that hold them. The three arrays
    /// are parallel: the set at index i of UCLIDList_BL is stored in block UCLIDList_CP[i] when
    /// its contact sits in the contact master list, and in UCLIDList_CPAPP[i] (the same block name
    /// with the "CPS_PART_" prefix) otherwise. Keep the arrays in the same order.
    /// </summary>
    public static class UCLBlockNameMap
    {
        private const string CpsPartPrefix = "CPS_PART_";

        public static readonly string[] UCLIDList_BL =
        {
            "ASTRO25TrunkingIDList",
            "TypeIITrunkingIDList",
            "ASTROConventionalIDList",
            "MDCConventionalIDList",
            "PhoneNumberList"
        };

        public static readonly string[] UCLIDList_CP =
        {
            "UCL_CONTACT_CNV_TRK_A25_LIST Layout",
            "UCL_CONTACT_TRK_T2_LIST Layout",
            "UCL_CONTACT_CNV_ASTRO_ID_LIST Layout",
            "UCL_CONTACT_CNV_MDC_ID_LIST Layout",
            "UCL_CONTACT_PHONE_NUM_LIST Layout"
        };

        /// <summary>
        /// Declared after UCLIDList_CP, from which it is built.
        /// </summary>
        public static readonly string[] UCLIDList_CPAPP = UCLIDList_CP.Select(name => CpsPartPrefix + name).ToArray();
    }
}
