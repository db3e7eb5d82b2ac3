/*
 * Fills two Type II trunking call-list fields during unpack from sibling values. The hot-list
 * contact alias follows the call ID reference, goes up two parents from the referred record, and
 * takes the UUID of the record owning the first UnifiedCallListItem reference there. The
 * customized system ID copies the sibling system ID. Both fall back to their defaults when the
 * source is missing, and the system ID also does so when the source is zero.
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
    /// <instance VsrsionLikeString="4.4.00.00" id="5021">
    /// <TypeIITrunkingHotItem>UclT2TrkHotList_ContactAlias_A00040</TypeIITrunkingHotItem>
    ///  <PackFrom >UclT2TrkHotList_CallID_A00041</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("TypeIITrunkingHotItem", "UclT2TrkHotList_ContactAlias_A00040")]
    public class UclT2TrkHotList_ContactAlias_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public UclT2TrkHotList_ContactAlias_Converter()
            : base()
        {
            // Switches off the base-class check of this field's own CPValue, which UnPack does not
            // consult.
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IRefField field = this.ConvertTo<IRefField>(dlField);

            IRefField iField = dlField.GetSibling("UclT2TrkHotList_CallID_A00041") as IRefField;

            // A CPValue that is not a ReferenceValue leaves cpValue null and the default is used.
            var cpValue = iField.CPValue as BL.Compile.Interface.ReferenceValue;
            // Either a missing reference or a reference without a record sends the alias to its
            // default.
            if (cpValue != null && cpValue.ReferRecord != null)
            {
                // find out the UniT2Trk Refer
                IList<IRefField> refFields = (cpValue.ReferRecord.Parent.Parent as IRecord).ListAllReferFieldsInSet("UnifiedCallListItem");
                // The search runs in the grandparent of the referred record; only the first
                // matching reference is used when there are several.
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
    ///<instance VsrsionLikeString="4.19.00.00" id="8306">
    /// <TypeIITrunkingIDList>UclT2Trk_CustomizedSystemID_A00021</TypeIITrunkingIDList>
    ///  <PackFrom >UclT2Trk_SystemID_A00018</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("TypeIITrunkingIDList", "UclT2Trk_CustomizedSystemID_A00021")]
    public class UclT2Trk_CustomizedSystemID_Converter : UnpackOnlyConverter
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UclT2Trk_CustomizedSystemID_Converter()
            : base()
        {
            this.checkCPValueForUnpack = false;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = this.ConvertTo<IIntegerField>(dlField);

            IIntegerField iField = dlField.GetSibling("UclT2Trk_SystemID_A00018") as IIntegerField;
            // Convert.ToInt32 with the invariant culture returns 0 for null, so both null and 0
            // leave the customized system ID at its default, while a sibling value of 42 is copied
            // as 42.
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
