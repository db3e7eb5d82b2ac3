/*
 * Unpacks a channel's talkgroup reference. For channels whose type is ID_CNV, the reference is set
 * to the ID_DISABLED choice. Every other channel is left to the base reference converter, and
 * packing is inherited unchanged.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;
using System.Globalization;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("Channel", "ZnChanCfgChannelsTalkgroup_A9276", ProductFamily.None)]
    public class TrunkingTalkgroup_UnpackConverter : OneBaseRefFieldConverter
    {
        public override void UnPack(IField dlField)
        {
            IRefField talkgroupField = base.ConvertTo<IRefField>(dlField);
            // The channel type is read from the sibling's CP value, so the result does not depend
            // on whether that sibling has been unpacked yet.
            bool isCnv = Convert.ToInt16((talkgroupField.GetSibling("ZnChanCfgChannelsChannelType_A22241") as IListField).CPValue, CultureInfo.InvariantCulture) == ASTRO.RadioFeatures.Consts.ZnChanCfgChannelsChannelType_A22241_Lov.ID_CNV.Value;
            if (isCnv)
            {
                // The CP reference is then marked resolved without being looked up.
                talkgroupField.Value = ASTRO.RadioFeatures.Consts.ZnChanCfgChannelsTalkgroup_A9276_Lov.ID_DISABLED.Key;
                (dlField.CPValue as ReferenceValue).ResolveStatus = ResolvedStatus.Resolved;
            }
            else
            {
                base.UnPack(dlField);
            }
        }
    }
}
