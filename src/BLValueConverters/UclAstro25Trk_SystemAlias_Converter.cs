/*
 * On unpack, rebuilds the trunking system alias reference from the WACN ID and system ID already
 * held by its sibling fields. This reverses what the WACN ID and home system ID pack converters
 * write. If both IDs are null, or both are zero, the alias becomes the unassigned choice.
 * Otherwise the top-level ASTRO25TrunkingSystem records are scanned in order, and the first whose
 * referenced equipment record holds the same pair supplies its UUID. If no record matches, the
 * customized choice is set.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("ASTRO25TrunkingIDList",
        "UclAstro25Trk_SystemAlias_A00010",
        ProductFamily.ASTRO)]
    public class UclAstro25Trk_SystemAlias_Converter : UnpackOnlyConverter
    {
        public UclAstro25Trk_SystemAlias_Converter()
        {
            // Clears the base checkCPValueForUnpack flag, because the alias is computed from
            // sibling values rather than from its own CPValue.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IBLDocument document = dlField.Document;
            IRefField uclTrkSystemAliasField = this.ConvertTo<IRefField>(dlField);
            IIntegerField wacnIDField = dlField.GetSibling("UclAstro25Trk_WACNID_A00011") as IIntegerField;
            IIntegerField systemIDField = dlField.GetSibling("UclAstro25Trk_HomeSystemID_A00012") as IIntegerField;

            // For example, WACN ID 0 with system ID 0 gives unassigned, while WACN ID 0 with
            // system ID 5 goes on to the search.
            if ((null == wacnIDField.CPValue && null == systemIDField.CPValue) ||
                            (0 == Convert.ToInt32(wacnIDField.CPValue, CultureInfo.InvariantCulture) &&
                            0 == Convert.ToInt32(systemIDField.CPValue, CultureInfo.InvariantCulture)))
            {
                uclTrkSystemAliasField.Value = UclAstro25Trk_SystemAlias_A00010_Lov.ID_UNASSIGNED.Key;
                return;
            }

            IRecSet trunkingSystemRecSet = document.Root.GetRecSetOfTopLevel("ASTRO25TrunkingSystem");
            foreach (IRecord dlRecord in trunkingSystemRecSet)
            {
                IRefField hNEField = dlRecord.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField;
                if (null == hNEField)
                {
                    // A system record that lacks the equipment field stops the unpack with an
                    // exception instead of being skipped.
                    throw new Exception("something wrong during unpack!!");
                }

                // A system that has no equipment reference is skipped; later systems may match.
                IRecord uclHNERecord = (hNEField.CPValue as ReferenceValue).ReferRecord;
                if (null == uclHNERecord)
                {
                    continue;
                }

                IIntegerField homeWacnIDField = uclHNERecord.GetField("TrkSysGeneralHomeWACNID_A8205") as IIntegerField;
                IIntegerField sysIDField = uclHNERecord.GetField("TrkSysGeneralSystemID_A9239") as IIntegerField;

                // Equals compares the boxed values, so the radio values and the model values must
                // be the same numeric type to match; a null ID matches only a null ID.
                if (object.Equals(wacnIDField.CPValue, homeWacnIDField.CPValue) &&
                    object.Equals(systemIDField.CPValue, sysIDField.CPValue))
                {
                    // The first match wins, so two systems sharing the same ID pair resolve to the
                    // earlier record.
                    uclTrkSystemAliasField.Value = dlRecord.UUID;
                    return;
                }
            }
            // No system matched, so the customized choice is set. On pack, the WACN ID and home
            // system ID converters then copy the sibling customized IDs.
            uclTrkSystemAliasField.Value = UclAstro25Trk_SystemAlias_A00010_Lov.ID_CUSTOMIZED.Key;
        }

    }
}
