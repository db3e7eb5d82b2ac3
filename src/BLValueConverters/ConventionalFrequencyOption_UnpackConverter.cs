/*
 * Overrides unpacking of the conventional channel reference. When the sibling channel type list
 * field holds the TRK choice, the reference is forced to the DISABLED choice and marked resolved.
 * Any other channel type goes through the zero-base reference unpacking of the base class.
 */
using System;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Globalization;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Hard code the Unpacking value to disabled if A22241 is 'TRK'
    /// </summary>
    [BLValueConverter("Channel", "ZnChanCfgChannelsConventionalChannelReference_A20560", ProductFamily.IMPRES)]
    public class ConventionalFrequencyOption_UnpackConverter : PrependWithZeroBaseRefConverter
    {
        public override void UnPack(IField dlField)
        {
            IRefField field = ConvertTo<IRefField>(dlField);
            // The sibling's codeplug value is read as a short with the invariant culture, so it
            // can be compared with the numeric value of the TRK choice.
            short channelType = Convert.ToInt16(((field.GetSibling("ZnChanCfgChannelsChannelType_A22241") as IListField).CPValue), CultureInfo.InvariantCulture);
            if (channelType == Consts.ZnChanCfgChannelsChannelType_A22241_Lov.ID_TRK.Value)
            {
                field.Value = Consts.ZnChanCfgChannelsConventionalChannelReference_A20560_Lov.ID_DISABLED.Key;
                (dlField.CPValue as ReferenceValue).ResolveStatus = ResolvedStatus.Resolved;
                return;
            }
            base.UnPack(dlField);
        }
    }    
}
