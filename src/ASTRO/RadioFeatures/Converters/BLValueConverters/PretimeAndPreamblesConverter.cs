/*
 * Converts three conventional-system millisecond timing fields to and from a stored step code.
 * Pack divides by 25 and adds one, and UnPack subtracts one and multiplies by 25. Both methods act
 * only when the field is an IIntegerField; otherwise they return without changing anything. The
 * second class has empty Pack and UnPack bodies, so a field bound to it is left as it is in both
 * directions.
 */
using System;

using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System.Globalization;

namespace ASTRO.RadioFeatures.Converters.BLValueConverters
{
    [BLValueConverter("ConventionalSystem", "CnvSysGeneralAckPretimems_A7393", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ConventionalSystem", "CnvSysGeneralInterPacketTimems_A8312", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ConventionalSystem", "CnvSysGeneralRepeaterAccessPretimems_A8741", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    public class PretimeAndPreamblesConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// Example: 100 ms gives 100 / 25 + 1 = 5, and 0 gives 1. A value of 110 ms fails the
        /// multiple-of-25 check and throws, leaving CPValue as it was.
        /// </summary>
        public override void Pack(IField dlField)
        {
            IIntegerField f;
            if ((f = dlField as IIntegerField) != null)
            {
                Int32 iValue = f.Value;
                //Div by 25, add One
                if ((iValue % 25) != 0)
                    throw new Exception("CommonResources.AcgResources.ID_UIVALUEOUTSTEPSIZE");
                else
                    dlField.CPValue = (iValue / 25) + 1;
            }
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField f;
            if ((f = dlField as IIntegerField) != null)
            {
                // A stored code of 5 gives (5 − 1) × 25 = 100, which undoes Pack. The code is read
                // through Convert.ToInt64 with invariant culture, so CPValue may be a numeric
                // string as well as a number.
                f.Value = (Int32)((Convert.ToInt64(dlField.CPValue, CultureInfo.InvariantCulture) - 1) * 25);
            }
        }
    }

    public class UnpackNonListStringStripBlanksAndpackStringtoUpperConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {

        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
