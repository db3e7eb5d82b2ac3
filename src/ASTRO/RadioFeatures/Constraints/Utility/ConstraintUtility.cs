using System;
using System.Globalization;
using BL.Core.Interface;

namespace ASTRO.RadioFeatures.Constraints.Utility
{
    public static class ConstraintUtility
    {
        /// <summary>Hertz per unit of a frequency stored in the codeplug.</summary>
        private const long HertzPerUnit = 5;

        /// <summary>
        /// A codeplug frequency (in 5 Hz units) in MHz, e.g. 27200000 -> 136; with kHz true, in kHz.
        /// </summary>
        public static decimal FrequencyConvert(long rawFrequency, bool kHz)
        {
            return rawFrequency * HertzPerUnit / (kHz ? 1000m : 1000000m);
        }

        /// <summary>
        /// The packed value of a scan list's ScanLstScanListLTEInterferingFreqPresent_A42196 flag:
        /// it follows the radio's software level, SourceRadioSetOptionsRadioSWLevel_A41920 of the
        /// Radios record, and is set when that level is above the base level (0, false or the
        /// list's choice 0); a radio without the field packs false. The flag's own value is not
        /// read. The context is not used (callers pass null).
        /// </summary>
        public static bool GetScanLstScanListLTEInterferingFreqPresent_A42196Value(object context, IBoolField field)
        {
            IRecord radio = field.Document.CurRadio;
            IField level = radio == null ? null : radio.GetField("SourceRadioSetOptionsRadioSWLevel_A41920");
            IListField list = level as IListField;
            if (list != null)
            {
                return list.ValueChoiceMap.FindCPValueByStringValue(list.Value) > 0;
            }
            return level != null && Convert.ToInt32(level.GetFieldValue(), CultureInfo.InvariantCulture) > 0;
        }
    }
}
