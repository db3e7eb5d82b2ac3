/*
 * Unpacks the ASTRO 25 trunking hot-list contact alias from the call ID sibling rather than from
 * its own CP value. The call ID's referred record leads, two parents up, to a record whose
 * UnifiedCallListItem references are listed. The UUID of the record that owns the first of them
 * becomes the alias, and the field default is used when no reference or no matching item exists.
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
    /// <instance VsrsionLikeString="4.4.00.00" id="5029">
    /// <ASTRO25TrunkingHotItem>UclAstro25TrkHotList_ContactAlias_A00037</ASTRO25TrunkingHotItem>
    ///  <PackFrom >UclAstro25TrkHotList_CallID_a00038</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("ASTRO25TrunkingHotItem", "UclAstro25TrkHotList_ContactAlias_A00037")]
    public class UclAstro25TrkHotList_ContactAlias_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public UclAstro25TrkHotList_ContactAlias_Converter()
            : base()
        {
            // Turns off the base-class check of this field's own CPValue, because the alias
            // depends only on the call ID sibling.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IRefField field = this.ConvertTo<IRefField>(dlField);

            IRefField iField = dlField.GetSibling("UclAstro25TrkHotList_CallID_a00038") as IRefField;

            // A CPValue that is not a ReferenceValue makes cpValue null, and the default is used.
            var cpValue = iField.CPValue as BL.Compile.Interface.ReferenceValue;
            // A reference value without a record takes the same default path as a missing value.
            if (cpValue != null && cpValue.ReferRecord != null)
            {
                // find out the UniAstro25Trk Refer
                IList<IRefField> refFields = (cpValue.ReferRecord.Parent.Parent as IRecord).ListAllReferFieldsInSet("UnifiedCallListItem");
                // When several UnifiedCallListItem references exist, only the first one's owner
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
}
