/*
 * Unpacks the customized WACN ID and customized home system ID of an ASTRO 25 trunking ID list
 * entry from the WACN ID and home system ID siblings. Both converters apply the same test to that
 * pair. As a result, the two customized fields either both take their defaults or both take
 * converted sibling values.
 */
using System;
using System.Globalization;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// <instance vsrsion="4.19.00.00" id="5549">
    /// <ASTRO25TrunkingIDList>UclAstro25Trk_CustomizedWACNID_A00015</ASTRO25TrunkingIDList>
    ///  <PackFrom >UclAstro25Trk_WACNID_A00011</PackFrom>
    ///  <PackFrom >UclAstro25Trk_HomeSystemID_A00012</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("ASTRO25TrunkingIDList", "UclAstro25Trk_CustomizedWACNID_A00015")]
    public class UclAstro25Trk_CustomizedWACNID_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UclAstro25Trk_CustomizedWACNID_Converter()
        {
            // Disables the base-class CPValue check, since the value comes only from the two
            // siblings and never from this field's own CP value.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);

            IIntegerField wacnIDField = dlField.GetSibling( "UclAstro25Trk_WACNID_A00011") as IIntegerField;
            IIntegerField systemIDField = dlField.GetSibling("UclAstro25Trk_HomeSystemID_A00012") as IIntegerField;

            // The pair counts as empty only when both siblings are null or both convert to zero;
            // because Convert.ToInt32 turns null into 0, the second test also covers the first.
            // With WACN 0 and system ID 7 the pair is not empty, so this field becomes 0.
            if ((wacnIDField.CPValue == null && systemIDField.CPValue == null) ||
                (System.Convert.ToInt32(wacnIDField.CPValue, CultureInfo.InvariantCulture) == 0 && System.Convert.ToInt32(systemIDField.CPValue, CultureInfo.InvariantCulture) == 0))
            {
                field.Value = field.Default;

            }
            else
            {
                // Only the WACN sibling is copied here; the home system ID is handled by the
                // converter below.
                field.Value = System.Convert.ToInt32(wacnIDField.CPValue, CultureInfo.InvariantCulture);
            }

        }
    }

    /// <summary>
    /// <instance vsrsion="4.19.00.00" id="5550">
    /// <ASTRO25TrunkingIDList>UclAstro25Trk_CustomizedHomeSystemID_A00016</ASTRO25TrunkingIDList>
    ///  <PackFrom >UclAstro25Trk_WACNID_A00011</PackFrom>
    ///  <PackFrom >UclAstro25Trk_HomeSystemID_A00012</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("ASTRO25TrunkingIDList", "UclAstro25Trk_CustomizedHomeSystemID_A00016")]
    public class UclAstro25Trk_CustomizedHomeSystemID_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UclAstro25Trk_CustomizedHomeSystemID_Converter()
            : base()
        {
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);

            IIntegerField wacnIDField = dlField.GetSibling("UclAstro25Trk_WACNID_A00011") as IIntegerField;
            IIntegerField systemIDField = dlField.GetSibling("UclAstro25Trk_HomeSystemID_A00012") as IIntegerField;

            // This is the same emptiness test as in the WACN converter, so both customized fields
            // change together. With WACN 5 and system ID null, this field becomes 0, because
            // Convert.ToInt32 maps null to 0.
            if ((wacnIDField.CPValue == null && systemIDField.CPValue == null) ||
                (System.Convert.ToInt32(wacnIDField.CPValue, CultureInfo.InvariantCulture) == 0 && System.Convert.ToInt32(systemIDField.CPValue, CultureInfo.InvariantCulture) == 0))
            {
                field.Value = field.Default;

            }
            else
            {
                field.Value = System.Convert.ToInt32(systemIDField.CPValue, CultureInfo.InvariantCulture);
            }
        }
    }
}
