/*
 * Fills two ASTRO conventional call-list fields during unpack from sibling values rather than from
 * their own CP values. The hot-list converter follows the call ID reference to the record two
 * levels above the referred record. It then takes the UUID of the record owning the first
 * UnifiedCallListItem reference found there, and falls back to the field default otherwise. The
 * system group number converter copies the sibling group number into the customized field, using
 * the default when that number is absent or zero. UclAstro_Cnv_SystemGroupNumber_Converter packs
 * in the other direction.
 */
using System.Collections.Generic;
using System.Linq;

using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{

    /// <summary>
    /// <instance VsrsionLikeString="4.19.00.00" id="8327">
    /// <ASTROConventionalHotItem>UclAstroCnvHotList_ContactAlias_A00043</ASTROConventionalHotItem>
    ///  <PackFrom >UclAstroCnvHotList_CallID_A00044</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("ASTROConventionalHotItem", "UclAstroCnvHotList_ContactAlias_A00043")]
    public class UclAstroCnvHotList_ContactAlias_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public UclAstroCnvHotList_ContactAlias_Converter()
            : base()
        {
            // Turns off the base-class check on this field's own CPValue. UnPack never reads that
            // value and builds the alias from the call ID sibling instead.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IRefField field = this.ConvertTo<IRefField>(dlField);

            IRefField iField = dlField.GetSibling("UclAstroCnvHotList_CallID_A00044") as IRefField;

            // A CPValue that is not a ReferenceValue leaves cpValue null, and the default is used.
            var cpValue = iField.CPValue as BL.Compile.Interface.ReferenceValue;
            // Both the reference value and its record must be present; a missing record takes the
            // same default path as a missing value.
            if (cpValue != null && cpValue.ReferRecord != null)
            {
                // find out the UniAstroCnv Refer
                IList<IRefField> refFields = (cpValue.ReferRecord.Parent.Parent as IRecord).ListAllReferFieldsInSet("UnifiedCallListItem");
                // The grandparent of the referred record is searched for UnifiedCallListItem
                // references. When several refer to it, only the first one's owning record
                // supplies the UUID.
                if (refFields.Any())
                {
                    field.Value = (refFields[0].Parent as IRecord).UUID;
                }
                else
                {
                    field.Value = field.Default;
                }
            }
            else
            {
                field.Value = field.Default;
            }
        }
    }

    /// <summary>
    /// <instance VsrsionLikeString="4.19.00.00" id="8024">
    ///  <ASTROConventionalIDList>UclAstroCnv_CustomizedSysGrpNumber_A00027</ASTROConventionalIDList>
    ///  <PackFrom >UclAstroCnv_SystemGroupNumber_A00023</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("ASTROConventionalIDList", "UclAstroCnv_CustomizedSysGrpNumber_A00027")]
    public class UclAstro_Cnv_CustomizedSysGrpNumber_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UclAstro_Cnv_CustomizedSysGrpNumber_Converter()
            : base()
        {
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);

            IIntegerField iField = dlField.GetSibling("UclAstroCnv_SystemGroupNumber_A00023") as IIntegerField;
            // Convert.ToInt32 maps null to 0 and reads strings with the invariant culture, so an
            // absent CP value and a 0 both leave the customized number at its default. A CP value
            // of 12 is copied as 12.
            if (iField.CPValue == null || System.Convert.ToInt32(iField.CPValue, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                field.Value = field.Default;
            }
            else
            {
                field.Value = System.Convert.ToInt32(iField.CPValue, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }
}
