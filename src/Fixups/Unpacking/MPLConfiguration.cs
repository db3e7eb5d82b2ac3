/*
 * Rewrites the TX, RX and TA PL frequency fields of each MPL list entry under the first MPL
 * configuration record, so that each matches its PL code field. As with conventional channel
 * options, the code's string choice is mapped to a codeplug value, and the frequency choice with
 * that value is selected. The public fixup only calls InitFreqFromCode.
 */
#region

using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class MPLConfiguration
    {
        #region Public Methods and Operators

        [UpdatedTopSet("MPLConfiguration")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25)]
        public static void MPLConfigurationInit(IBLDocument doc, IFixupService sender)
        {
            InitFreqFromCode(doc);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Sets the PL frequency fields of each MPL list entry from the matching PL code fields.
        /// </summary>
        /// <param name="doc"> </param>
        private static void InitFreqFromCode(IBLDocument doc)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("MPLConfiguration");
            // A missing or empty MPL configuration set leaves everything unchanged. Otherwise only
            // the first record's MPL list is processed.
            if (recSet != null && recSet.TotalNum != 0)
            {
                IRecord rec = recSet[0];
                // The MPL list child is cast and enumerated without a null check.
                foreach (IRecord rec1 in (rec.GetChild("MPLList") as IRecSet))
                {
                    IListField txcode = rec1.GetField("MplCfgMPLListTxPLCode_A9555") as IListField;
                    IListField rxcode = rec1.GetField("MplCfgMPLListRxPLCode_A9026") as IListField;
                    IListField tacode = rec1.GetField("MplCfgMPLListTAPLCode_A9262") as IListField;

                    IListField txfreq = rec1.GetField("MplCfgMPLListTxPLFreq_A9556") as IListField;
                    IListField rxfreq = rec1.GetField("MplCfgMPLListRxPLFreq_A9027") as IListField;
                    IListField tafreq = rec1.GetField("MplCfgMPLListTAPLFreq_A9263") as IListField;

                    // For example, if the TX code's choice has codeplug value 12, the TX frequency
                    // becomes the frequency choice with codeplug value 12. Previous frequency
                    // values are always overwritten, and RX and TA follow the same lookup.
                    txfreq.Value =
                        txfreq.ValueChoiceMap.FindStringValueByCPValue(
                            txcode.ValueChoiceMap.FindCPValueByStringValue(txcode.Value));
                    rxfreq.Value =
                        rxfreq.ValueChoiceMap.FindStringValueByCPValue(
                            rxcode.ValueChoiceMap.FindCPValueByStringValue(rxcode.Value));
                    tafreq.Value =
                        tafreq.ValueChoiceMap.FindStringValueByCPValue(
                            tacode.ValueChoiceMap.FindCPValueByStringValue(tacode.Value));
                }
            }
        }

        #endregion
    }
}
