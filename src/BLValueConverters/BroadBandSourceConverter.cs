/*
 * Unpacks a data profile's broadband source list field. When the profile has LTE enabled and its
 * general type is one of the three broadband types, the internal LTE modem choice is forced. The
 * forced choice is written into the CP value before the base list converter turns the CP value
 * into Value, so the override must come before base.UnPack.
 */
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.CompileLogic.Consts;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("DataProfiles", "DataProfBroadbandSource_A42858", ProductFamily.None)]
    public class BroadbandSourceConverter : CPListConverter
    {
        public BroadbandSourceConverter()
        {
            // This is set once per instance, so every UnPack call on this converter runs with the
            // base class's checkCPValueForUnpack turned off.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IListField dlListField = dlField as IListField;
            
            // If the record has no LTE enabled bool field, the method returns without calling
            // base.UnPack, and the list Value is not set here.
            IBoolField broadbandSourceLTEEnabledField = dlListField.Parent.GetField("DataProfLTEEnabled_A42075") as IBoolField;
            IListField dataGeneralDataTypeField = dlListField.Parent.GetField("DataProfGeneralDataProfileType_A21320") as IListField;
            
            if (broadbandSourceLTEEnabledField != null)
            {
                // A null CP value counts as LTE disabled, and the stored source is then unpacked
                // as it is.
                if (broadbandSourceLTEEnabledField.CPValue != null && (bool)broadbandSourceLTEEnabledField.CPValue == true)
                {
                    // This compares the profile type field's Value, its unpacked form, against
                    // list keys rather than reading that field's CP value.
                    if (dataGeneralDataTypeField.Value == DataProfGeneralDataProfileType_A21320_Lov.ID_BROADBANDONLY.Key ||
                        dataGeneralDataTypeField.Value == DataProfGeneralDataProfileType_A21320_Lov.ID_CONVENTIONALBROADBAND.Key ||
                        dataGeneralDataTypeField.Value == DataProfGeneralDataProfileType_A21320_Lov.ID_TRUNKINGBROADBAND.Key)
                    {
                        dlListField.CPValue = dlListField.ValueChoiceMap.FindCPValueByStringValue(DataProfBroadbandSource_A42858_Lov.ID_INTERNALLTEMODEM.Key);
                    }
                }

                base.UnPack(dlField);
            }
        }
    }
}
