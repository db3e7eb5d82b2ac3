/*
 * Converts a repeater ID between the integer model value and a zero-padded text form: Pack writes
 * the text and UnPack parses it back. Fields that are not integer fields are left untouched in
 * both directions.
 */
using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("MDCRepeaterIDItem", "CnvCfgMDCRepeaterIDListRepeaterID_A8941", ProductFamily.ASTRO)]
    public class MDCRepeaterIDConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField field = dlField as IIntegerField;
            if (null != field)
            {
                // Pads to at least four digits but never shortens a value. For example, 7 becomes
                // "0007" and 12345 stays "12345".
                field.CPValue = Convert.ToString(field.Value, CultureInfo.InvariantCulture).PadLeft(4, '0');
            }
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = dlField as IIntegerField;
            if (null != field)
            {
                // Parsing with the invariant culture undoes Pack, so "0007" gives 7.
                field.Value = Convert.ToInt32(field.CPValue, CultureInfo.InvariantCulture);
            }
        }
    }
}
