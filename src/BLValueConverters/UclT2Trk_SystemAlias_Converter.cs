/*
 * On unpack, rebuilds the Type II trunking system alias from the system ID already held by its
 * sibling field, reversing UclT2Trk_SystemID_Converter. A null or zero ID maps to unassigned.
 * Otherwise the top-level CommonTypeIITrunkingSystem records are scanned in order, following each
 * one's equipment reference. The first record whose equipment system ID equals the sibling's
 * supplies its UUID, and without a match the customized choice is set.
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
    [BLValueConverter("TypeIITrunkingIDList",
        "UclT2Trk_SystemAlias_A00017",
        ProductFamily.ASTRO)]
    public class UclT2Trk_SystemAlias_Converter : UnpackOnlyConverter
    {
        public UclT2Trk_SystemAlias_Converter()
        {
            // Clears the base checkCPValueForUnpack flag, because the alias is computed from the
            // system ID sibling rather than from its own CPValue.
            checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IBLDocument document = dlField.Document;
            IRefField uclTrkSystemAliasField = this.ConvertTo<IRefField>(dlField);
            IIntegerField systemIDField = dlField.GetSibling("UclT2Trk_SystemID_A00018") as IIntegerField;

            if (null == systemIDField.CPValue ||
                0 == Convert.ToInt32(systemIDField.CPValue, CultureInfo.InvariantCulture))
            {
                uclTrkSystemAliasField.Value = UclT2Trk_SystemAlias_A00017_Lov.ID_UNASSIGNED.Key;
                return;
            }

            IRecSet trunkingSystemRecSet = document.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingSystem");
            foreach (IRecord dlRecord in trunkingSystemRecSet)
            {
                IRefField hNEField = dlRecord.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField;
                if (null == hNEField)
                {
                    // A record that lacks the equipment field stops the unpack with an exception
                    // instead of being skipped.
                    throw new Exception("something wrong during unpack!!");
                }

                // A system without an equipment reference is skipped; later systems may match.
                IRecord uclHNERecord = (hNEField.CPValue as ReferenceValue).ReferRecord;
                if (null == uclHNERecord)
                {
                    continue;
                }

                IIntegerField sysIDField = uclHNERecord.GetField("TrkSysGeneralSystemID_A9239") as IIntegerField;

                // Only the system ID is compared; UclAstro25Trk_SystemAlias_Converter also
                // requires the WACN ID to match. Boxed Equals requires the same numeric type, and
                // the first match in order wins.
                if (systemIDField.CPValue.Equals(sysIDField.CPValue))
                {
                    uclTrkSystemAliasField.Value = dlRecord.UUID;
                    return;
                }
            }
            // On pack, UclT2Trk_SystemID_Converter then copies the sibling customized system ID,
            // since the alias matches no system.
            uclTrkSystemAliasField.Value = UclT2Trk_SystemAlias_A00017_Lov.ID_CUSTOMIZED.Key;
        }

    }
}
