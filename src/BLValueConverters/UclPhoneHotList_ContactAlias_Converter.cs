/*
 * Unpacks the phone hot-list contact alias from the call ID sibling. The call ID's referred record
 * is followed two parents up, and that record's UnifiedCallListItem references are listed. The
 * UUID of the record owning the first reference becomes the alias, and the field default is used
 * otherwise.
 */
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System.Collections.Generic;
using System.Linq;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// <instance VsrsionLikeString="5.20.00.00" id="9302">
    /// <PhoneHotItem>UclPhoneHotList_ContactAlias_A00049</PhoneHotItem>
    /// <PackFrom> UclPhoneHotList_CallID_A00050</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("PhoneHotItem", "UclPhoneHotList_ContactAlias_A00049")]
    public class UclPhoneHotList_ContactAlias_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public UclPhoneHotList_ContactAlias_Converter()
            : base()
        {
            // Clears the base-class CPValue check, because this field's own CP value plays no part
            // in UnPack.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IRefField field = this.ConvertTo<IRefField>(dlField);

            IRefField iField = dlField.GetSibling("UclPhoneHotList_CallID_A00050") as IRefField;

            // A call ID CPValue that is not a ReferenceValue makes cpValue null, and the default is
            // used.
            var cpValue = iField.CPValue as BL.Compile.Interface.ReferenceValue;
            // Both the reference value and its record must be present; if either is missing, the
            // default is used.
            if (cpValue != null && cpValue.ReferRecord != null)
            {
                // find out the UniPhone  Refer
                IList<IRefField> refFields = (cpValue.ReferRecord.Parent.Parent as IRecord).ListAllReferFieldsInSet("UnifiedCallListItem");
                // An empty reference list means no unified call list item points here. If there
                // are several, only the first owner's UUID is taken.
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
