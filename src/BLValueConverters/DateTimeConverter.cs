/*
 * Converts date fields between a display string and a long CP value, using the DateTimeConvert
 * helpers. The text N/A and the number 0 stand for each other. Pack turns N/A into 0 and parses
 * any other text. UnPack shows N/A for any value that is not a positive long. Fields that are not
 * string fields are skipped in both directions.
 */
using System;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonLib.Utility;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("Radios", "RadInfoLabtoolLastProgrammedDateDBValue_A8411", ProductFamily.None)]
    [BLValueConverter("ExtendedFields", "RadInfoLabtoolBornOnDateDBValue_A7568", ProductFamily.None)]
    [BLValueConverter("ExtendedFields", "RadInfoLabtoolLastFLASHKeyDateStampData_A8388", ProductFamily.None)]
    [BLValueConverter("AdvancedSystemKeyInfo", "RadInfoAdvancedSystemKeyInfoAdvancedSystemKeyLastProgramDateCP_A7410", ProductFamily.None)]
    public class DateTimeConverter : AbstractBLValueConverter
    {
        /// <summary>
        /// This is the display text used when no date is stored; Pack maps it back to 0.
        /// </summary>
        private const string const_NA = "N/A";

        public override void Pack(IField dlField)
        {
            IStrField strField = dlField as IStrField;

            if (strField != null)
            {
                string timeStr = strField.Value;
                long timeInt = 0;
                // Only the exact text N/A skips parsing; any other text goes to
                // Parse_String2longDateTime.
                if (timeStr != const_NA)
                {
                    timeInt = Utility.DateTimeConvert.Parse_String2longDateTime(timeStr);
                }
                strField.CPValue = timeInt;
            }
        }

        public override void UnPack(IField dlField)
        {
            IStrField strField = dlField as IStrField;

            if (strField != null)
            {
                long dateTimeInt = 0;
                // A CP value of any other type, including null, is traced and unpacked as 0, which
                // then shows N/A.
                if (strField.CPValue is long)
                {
                    dateTimeInt = (long)strField.CPValue;
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("Something wrong for the unpacking DateTime..." + dlField.Name);
                }

                string timeStr = const_NA;
                // Zero and negative values both display as N/A.
                if (dateTimeInt > 0)
                {
                    timeStr = Utility.DateTimeConvert.longDateTime2String(dateTimeInt);
                }
                strField.Value = timeStr;
            }
        }
    }
}
