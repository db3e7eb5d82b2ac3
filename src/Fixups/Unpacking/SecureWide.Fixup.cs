/*
 * Normalises the encryption key list and AES-related settings held in the first SecureWide record
 * when a codeplug is unpacked. SecureWideInit runs three passes in order. First, each key list
 * entry's ADP key data is put back to its field default. Next, Slot A and Slot B are renumbered
 * from the key list order and each entry's indexed flag. Last, ADP algorithm enable and keyloading
 * source are set for codeplugs ranked below R16.00.00 that use software secure operation. The
 * passes write distinct fields, and none reads a field that another one writes.
 */
namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Utility;
    using ASTRO.RadioFeatures.Consts;
    using ASTRO.ModelTiering.Special;

    /// <summary>
    /// This is the fixup file for SecureWide
    /// </summary>
    [OperationLogic]
    public class SecureWide
    {
        #region Initialization
        /// <summary>
        /// The SecureWideInit fixup will do something related with SecureWide feature
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        /// <param name="sender">the reference of fixup service</param>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25, "", 0)]
        [UpdatedTopSet("SecureWide")]
        public static void SecureWideInit(IBLDocument doc, IFixupService sender)
        {
            hideADPKeyData(doc);
            InitSlotASlotB(doc);
            RefreshAESFields(doc);
        }

        /// <summary>
        /// Hide ADP Key Data: set ADP Key Data field value to default value.
        /// </summary>
        /// <param name="doc">The BL Document reference.</param>
        private static void hideADPKeyData(IBLDocument doc)
        {
            // Only the first SecureWide record is used; a missing or empty set, or a record
            // without an EncryptionKeyList child, ends the pass with nothing changed.
            IRecSet rs = doc.Root.GetRecSetOfTopLevel("SecureWide");
            if (rs != null && rs.TotalNum != 0)
            {
                IRecSet EKLST = rs[0].GetChild("EncryptionKeyList") as IRecSet;
                if (EKLST != null)
                {
                    foreach (IRecord record in EKLST)
                    {
                        // The value is compared with the field's Default first, so an entry
                        // already at its default is not written.
                        if (((IStrField)record.GetField("SecWideMultikeyListSelectableADPKeyData_A9106")).Value !=
                            ((IStrField)record.GetField("SecWideMultikeyListSelectableADPKeyData_A9106")).Default)
                        {
                            ((IStrField)record.GetField("SecWideMultikeyListSelectableADPKeyData_A9106")).Value =
                                ((IStrField)record.GetField("SecWideMultikeyListSelectableADPKeyData_A9106")).Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Init SlotA/ SlotB.
        /// </summary>
        /// <param name="doc">The BL Document reference.</param>
        private static void InitSlotASlotB(IBLDocument doc)
        {
            IRecSet rs = doc.Root.GetRecSetOfTopLevel("SecureWide");
            if (rs != null && rs.TotalNum != 0)
            {
                IRecSet EKLST = rs[0].GetChild("EncryptionKeyList") as IRecSet;
                if (EKLST != null)
                {
                    // slotnum holds the last slot number handed out; starting at -1 makes the
                    // first number assigned 0.
                    int slotnum = -1;
                    foreach (IRecord record in EKLST)
                    {
                        // Numbering goes on while the last number given is below 15. Example:
                        // indexed, non-indexed and indexed entries get Slot A/B of 0/1, 2/2 and
                        // 3/4. An indexed entry reached at 14 gets 15/16, and every later entry
                        // gets 1/1.
                        if (slotnum < 15)
                        {
                            // An indexed entry takes two consecutive numbers, with Slot A getting
                            // the lower one.
                            if (((IBoolField)record.GetField("SecWideMultikeyListIndexed_A8282")).Value)
                            {
                                ((IIntegerField)record.GetField("SecWideMultikeyListSlotA_A9155")).Value = ++slotnum;
                                ((IIntegerField)record.GetField("SecWideMultikeyListSlotB_A9158")).Value = ++slotnum;
                            }
                            else
                            {
                                // A non-indexed entry takes a single number and uses it for both
                                // Slot A and Slot B.
                                ++slotnum;
                                ((IIntegerField)record.GetField("SecWideMultikeyListSlotA_A9155")).Value = slotnum;
                                ((IIntegerField)record.GetField("SecWideMultikeyListSlotB_A9158")).Value = slotnum;
                            }
                        }
                        else
                        {
                            ((IIntegerField)record.GetField("SecWideMultikeyListSlotA_A9155")).Value = 1;
                            ((IIntegerField)record.GetField("SecWideMultikeyListSlotB_A9158")).Value = 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refresh AES fields.
        /// </summary>
        /// <param name="doc">The BL Document reference.</param>
        private static void RefreshAESFields(IBLDocument doc)
        {
            // The version gate comes first: codeplugs not ranked below R16.00.00 skip this whole
            // pass without reading the SecureWide set.
            if (GlobalUtility.CompareVersion(doc.CodeplugVersion, "R16.00.00") < 0)
            {
                IRecSet rs = doc.Root.GetRecSetOfTopLevel("SecureWide");
                if ((rs != null) && (rs.TotalNum != 0))
                {
                    IRecord secureWideRecord = rs[0];
                    IListField secureWideGeneralSecureOperation = (IListField)secureWideRecord.GetField("SecWideGeneralSecureOperation_A9067");
                    // Only Software secure operation triggers the changes; any other value, or a
                    // missing field, leaves both settings as they were.
                    if ((secureWideGeneralSecureOperation != null) && (secureWideGeneralSecureOperation.Value == SecWideGeneralSecureOperation_A9067_Lov.ID_SOFTWARE.Key))
                    {
                        IBoolField secureWideADPAlgorithmEnable = (IBoolField)secureWideRecord.GetField("SecureWideADPAlgorithmEnable_43200");
                        if (secureWideADPAlgorithmEnable != null)
                        {
                            secureWideADPAlgorithmEnable.Value = true;
                        }

                        // Keyloading source is set to the encryption key list. Each target field
                        // is null-checked on its own, so if one field is missing the other is
                        // still set.
                        IListField secureWideKeyloadingSource = (IListField)secureWideRecord.GetField("SecureWideKeyloadingSource_43204");
                        if (secureWideKeyloadingSource != null)
                        {
                            secureWideKeyloadingSource.Value = SecureWideKeyloadingSource_43204_Lov.ID_ENCRYPTIONKEYLIST.Key;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
