using System;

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
    }
}
