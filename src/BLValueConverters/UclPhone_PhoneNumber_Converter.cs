/*
 * Translates phone numbers between their stored letter form and the dialing symbols shown for
 * editing. UnPack upper-cases the stored string and maps A, B and C to *, # and P. Pack
 * upper-cases the entry and maps the symbols back.
 */
using System;
using System.Globalization;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// <instance vsrsion="5.00.00.00" id="8080">
    ///  <PhoneNumberList>UclPhone_PhoneNumber_A00033</PhoneNumberList>
    ///  <PackFrom >UclPhone_PhoneNumber_A00033</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("PhoneNumberList", "UclPhone_PhoneNumber_A00033")]
    public class UclPhone_PhoneNumber_Converter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            IStrField field = dlField as IStrField;
            if (field != null)
            {
                // No replacement produces a character that a later Replace would change again. For
                // example, a stored "12a3C" upper-cases to "12A3C" and unpacks as "12*3P".
                string cpStr = field.CPValue.ToString();
                field.Value = cpStr.ToUpper(CultureInfo.InvariantCulture).Replace('A', '*').Replace('B', '#').Replace('C', 'P');
            }
        }

        /// <summary>
        /// For example, "12*3p" upper-cases to "12*3P" and packs as "12A3C", so a lower-case p
        /// entered by the user also becomes C.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IStrField field = dlField as IStrField;
            if (field != null)
            {
                // upper-case with the invariant culture so the result does not depend on the Windows language
                field.CPValue = field.Value.ToUpper(CultureInfo.InvariantCulture).Replace('*', 'A').Replace('#', 'B').Replace('P', 'C');
            }
        }
    }
}
