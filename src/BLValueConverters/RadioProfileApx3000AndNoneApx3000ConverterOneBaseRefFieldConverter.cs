/*
 * Packs the noise reduction profile reference field. When the model record reports product model
 * identifier 13, the reference is packed through the two-argument Pack from the record selected in
 * the sibling whose name is this field's name plus "1". Otherwise the base one-base reference
 * packing runs. There is no fallback to a mapped accessory name as in the other variants.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// hard code pack for Radio Models No RadioProfile pack
    /// </summary>
    [BLValueConverter(
        "RadioProfiles",
        "RadProfLabtoolCustomAudioExtMicNoiseReductionProfileCompositeItemID_A22314",
        ProductFamily.IMPRES)]
    public class RadioProfileApx3000AndNoneApx3000ConverterOneBaseRefFieldConverter : OneBaseRefFieldConverter
    {
        public override void Pack(IField dlField)
        {
            IRecord modelRecord = dlField.GetRadioIdentityModelOptionRecord(
                "VirtualRadioModel");
            bool isApx3000 = false;
            if (modelRecord != null && ((modelRecord.GetField(
                "RadInfoLabtoolProductModelIdentifier_A37178") as IIntegerField).Value == 
                13))
            {
                isApx3000 = true;
            }
            if (isApx3000)
            {
                // A field that is not a reference field falls through to base.Pack.
                var currentField = dlField as IRefField;
                if (currentField != null)
                {
                    var accField = (currentField.GetSibling(currentField.Name + "1") as IRefField);
                    Pack(currentField, accField.SelRecord);
                    return;
                }
            }
            base.Pack(dlField);
        }
    }

}
