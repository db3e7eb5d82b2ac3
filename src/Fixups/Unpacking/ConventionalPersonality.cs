/*
 * Runs two passes over the conventional personality records. The first turns off secure OTAR TX
 * where that field is tiered out. The second rewrites the TX, RX and TA PL frequency fields of
 * every channel-option record so that each matches its PL code field. Each frequency is found by
 * mapping the code's string choice to its codeplug value, then picking the frequency choice that
 * has the same codeplug value.
 */
#region

using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class ConventionalPersonality
    {
        #region Public Methods and Operators

        [UpdatedTopSet("ASTROConvPersonality")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO)]
        public static void ConventionalPersonalityInit(IBLDocument doc, IFixupService sender)
        {
            // The two passes write different fields, so swapping their order would not change the
            // result.
            FixOTARTxValue(doc);
            InitFreqFromCode(doc);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Turns off the secure OTAR TX setting of each conventional personality whose field is tiered out.
        /// </summary>
        /// <param name="doc"> The document. </param>
        private static void FixOTARTxValue(IBLDocument doc)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("ASTROConvPersonality");

            if (recSet != null)
            {
                foreach (IRecord rec in recSet)
                {
                    IBoolField field = (rec.GetField("CnvPerSecureOTARTx_A8675") as IBoolField);
                    // A tiered-out field that is already false is left as is, and fields that are
                    // not tiered out keep whatever value they hold.
                    if (field.IsTieredOutFromTopSet && field.Value != false)
                    {
                        field.Value = false;
                    }
                }
            }
        }

        /// <summary>
        ///     Sets the PL frequency fields of each conventional channel option from the matching PL code fields.
        /// </summary>
        /// <param name="doc"> </param>
        private static void InitFreqFromCode(IBLDocument doc)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("ASTROConvPersonality");

            // Any() comes from System.Linq and works because the record set is enumerable. A
            // missing or empty set ends the pass.
            if (recSet == null || !recSet.Any())
            {
                return;
            }

            foreach (IRecord rec in recSet)
            {
                // Personalities with no channel-option records are skipped.
                IRecSet freqSet = rec.GetRecSetFromSelf("ConventionalFreqOptions");
                if (freqSet != null && freqSet.Any())
                {
                    foreach (IRecord rec1 in freqSet)
                    {
                        IListField txcode = rec1.GetField("CnvPerConventionalChannelOptionsTxPLCode_A9418") as IListField;
                        IListField rxcode = rec1.GetField("CnvPerConventionalChannelOptionsRxPLCode_A8917") as IListField;
                        IListField tacode = rec1.GetField("CnvPerConventionalChannelOptionsTAPLCode_A9261") as IListField;

                        IListField txfreq = rec1.GetField("CnvPerConventionalChannelOptionsTxPLFreq_A9419") as IListField;
                        IListField rxfreq = rec1.GetField("CnvPerConventionalChannelOptionsRxPLFreq_A8918") as IListField;
                        IListField tafreq = rec1.GetField("CnvPerConventionalChannelOptionsTAPLFreq_A9264") as IListField;

                        // For example, if the TX code's current choice has codeplug value 5, the
                        // TX frequency becomes whichever frequency choice also has codeplug value
                        // 5. The frequency fields' previous values are always overwritten. RX and
                        // TA below follow the same two-step lookup.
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
        }

        #endregion
    }
}
