/*
 * Packs two data-profile list fields whose value comes from the data-wide settings when the
 * profile is a trunking profile. Each Pack first reads the profile-type sibling. For trunking or
 * trunking-broadband profiles it copies the CP value of a matching field in the first DataWide
 * record. Every other profile type falls through to the ordinary CPListConverter packing of the
 * field's own value.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// Packs the serial link peer IP address assignment type of trunking data profiles
    /// from the data wide settings.
    /// </summary>
    [BLValueConverter("DataProfiles", "DataWideGeneralPeerIPAddressAssignmentType_A22263")]
    public class SerialLink1AddressesPeerIPAddressAssignmentTypeConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IListField field = this.ConvertTo<IListField>(dlField);
            IListField profileType = field.GetSibling("DataProfGeneralDataProfileType_A21320") as IListField;

            // Both trunking variants read the same data-wide field, so every trunking profile
            // packs the same value whatever was set on the profile itself.
            if (profileType.Value == DataProfGeneralDataProfileType_A21320_Lov.ID_TRUNKING.Key ||
                profileType.Value == DataProfGeneralDataProfileType_A21320_Lov.ID_TRUNKINGBROADBAND.Key)
            {
                // Only the first DataWide record is read, and the wide field has a different name
                // from the field being packed.
                IListField wideField = field.GetRecSetOfTopLevel("DataWide")[0].GetField("DataWideGeneralPeerIPAddressAssignmentType1_A22376") as IListField;
                // The wide field's display value is mapped back to a CP value through the wide
                // field's own choice map. The return keeps base.Pack from replacing that value.
                field.CPValue = wideField.ValueChoiceMap.FindCPValueByStringValue(wideField.Value);
                return;
            }

            base.Pack(dlField);
        }
    }

    /// <summary>
    /// Packs the Bluetooth dial-up networking peer IP address assignment type of trunking data profiles
    /// from the data wide settings.
    /// </summary>
    [BLValueConverter("DataProfiles", "DataProfilesGeneralBTDUNPeerIPAddressAssignmentType_A41128")]
    public class BluetoothDialupNetworkingAddressesPeerIPAddressAssignmentTypeConverter : CPListConverter
    {
        public override void Pack(IField dlField)
        {
            IListField field = this.ConvertTo<IListField>(dlField);
            IListField profileType = field.GetSibling("DataProfGeneralDataProfileType_A21320") as IListField;

            if (profileType.Value == DataProfGeneralDataProfileType_A21320_Lov.ID_TRUNKING.Key ||
                profileType.Value == DataProfGeneralDataProfileType_A21320_Lov.ID_TRUNKINGBROADBAND.Key)
            {
                // This is the same data-wide lookup as the serial-link converter, but it reads the
                // Bluetooth dial-up setting instead.
                IListField wideField = field.GetRecSetOfTopLevel("DataWide")[0].GetField("DataWideGeneralBTDUNPeerIPAddressAssignmentType_A41124") as IListField;
                field.CPValue = wideField.ValueChoiceMap.FindCPValueByStringValue(wideField.Value);
                return;
            }

            base.Pack(dlField);
        }
    }
}
