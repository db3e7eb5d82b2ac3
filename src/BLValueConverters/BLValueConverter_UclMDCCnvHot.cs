/*
 * Fills two MDC conventional call-list fields during unpack from their siblings. The contact alias
 * becomes the UUID of the record that owns the first UnifiedCallListItem reference, found in the
 * grandparent of the record the call ID points to. Without such a reference it gets its default.
 * The customized system group number mirrors the sibling system group number, except that an
 * absent or zero number gives the default. UclMDCCnv_SystemGroupNumber_Converter performs the
 * matching pack.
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
    /// <instance VsrsionLikeString="4.19.00.00" id="8349">
    /// <MDCConventionalHotItem>UclMDCCnvHotList_ContactAlias_A00046</MDCConventionalHotItem>
    ///  <PackFrom >UclMDCCnvHotList_CallID_A00047</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("MDCConventionalHotItem", "UclMDCCnvHotList_ContactAlias_A00046")]
    public class UclMDCCnvHotList_ContactAlias_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public UclMDCCnvHotList_ContactAlias_Converter()
            : base()
        {
            // Clears the base-class CPValue check, because this field's own CP value is never
            // used; only the call ID sibling feeds UnPack.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IRefField field = this.ConvertTo<IRefField>(dlField);

            IRefField iField = dlField.GetSibling("UclMDCCnvHotList_CallID_A00047") as IRefField;

            // A CPValue that is not a ReferenceValue makes cpValue null, and the default is used.
            var cpValue = iField.CPValue as BL.Compile.Interface.ReferenceValue;
            // A reference value whose record is null is treated like no reference at all and falls
            // to the default.
            if (cpValue != null && cpValue.ReferRecord != null)
            {
                // find out the UniMDCCnv Refer
                IList<IRefField> refFields = (cpValue.ReferRecord.Parent.Parent as IRecord).ListAllReferFieldsInSet("UnifiedCallListItem");
                // An empty search result also means the default. Otherwise the first reference
                // found decides the UUID, and any further ones are ignored.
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
    /// <instance VsrsionLikeString="4.19.00.00" id="8297">
    ///  <MDCConventionalIDList>UclMDCCnv_CustomizedSysGrpNumber_A00032</MDCConventionalIDList>
    ///  <PackFrom >UclMDCCnv_SystemGroupNumber_A00029</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("MDCConventionalIDList", "UclMDCCnv_CustomizedSysGrpNumber_A00032")]
    public class UclMDCCnv_CustomizedSysGrpNumber_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UclMDCCnv_CustomizedSysGrpNumber_Converter()
            : base()
        {
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);

            IIntegerField iField = dlField.GetSibling("UclMDCCnv_SystemGroupNumber_A00029") as IIntegerField;
            // Zero and null both count as unset here, since Convert.ToInt32 returns 0 for null. A
            // sibling value of 3 unpacks as 3.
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
