/*
 * Converts each listed transmit power field between watts in the model and a logarithmic integer
 * on the radio. UnPack turns the radio integer r into watts as 10^(r/10000)/1000, rounded to two
 * decimals. Pack applies the inverse, 10000·log10(watts·1000), rounded to the nearest integer.
 * Because the two formulas are inverses up to rounding, a value survives a round trip to within
 * two decimal places.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using System;
using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter(
        "TxPowerLevelsbyFrequencyRange",
        "RadWideTransmitPowerLevelsTxPowerLevelHighW_A8152",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevelsbyFrequencyRange",
        "RadWideTransmitPowerLevelsTxPowerLevelLowW_A8153",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevelsbyFrequencyRange",
        "RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A20038",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevelsbyFrequencyRange",
        "RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A20039",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevelsbyFrequencyRange",
        "RadWideTransmitPowerLevelsConvTxPowerLevelMinimumW_A41173",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevelsbyFrequencyRange",
        "RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41174",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevelsbyFrequencyRange",
        "RadWideTransmitPowerLevelsConvTxPowerLevelLowW_A41175",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevelsbyFrequencyRange",
        "RadWideTransmitPowerLevelsTrkTxPowerLevelLowW_A41176",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevels",
        "RadWideTransmitPowerLevelsTxPowerLevelHighW_A41854",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevels",
        "RadWideTransmitPowerLevelsTxPowerLevelLowW_A41855",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevels",
        "RadWideTransmitPowerLevelsTxPowerLevelMinimumW_A41858",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevels",
        "RadWideTransmitPowerLevelsTxPowerLevelMaximumW_A41859",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevels",
        "RadWideTransmitPowerLevelsConvTxPowerLevelMinimumW_A41863",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevels",
        "RadWideTransmitPowerLevelsTrkTxPowerLevelMinimumW_A41862",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevels",
        "RadWideTransmitPowerLevelsConvTxPowerLevelLowW_A41861",
        ProductFamily.ASTRO)
    ]
    [BLValueConverter(
        "TxPowerLevels",
        "RadWideTransmitPowerLevelsTrkTxPowerLevelLowW_A41860",
        ProductFamily.ASTRO)
    ]
    public class PowerLevelConverter : FloatNumberConverter
    {
        public PowerLevelConverter() : base(4,3)
        {
        }

        public override void UnPack(IField dlField)
        {
            int radioValue = 0;
            // If CPValue does not parse as an integer, the model value keeps whatever it held
            // before.
            if(true == Int32.TryParse(dlField.CPValue.ToString(), out radioValue))
            {
                // For example, r = 40000 gives 10^4 / 1000 = 10.00 watts and r = 30000 gives 1.00.
                // r = 0 gives 0.001, which rounds to 0.00.
                double doubleValue = Math.Round((Math.Pow(10, ((double)radioValue / 10000))) / 1000, 2);
                (dlField as IDecimalField).Value = Convert.ToDecimal(doubleValue);
            }
        }

        public override void Pack(IField dlField)
        {
            // Reads the model value through the base ConvertTo, then works in double so Math.Log10
            // can be applied.
            double watts = Convert.ToDouble(this.ConvertTo<IDecimalField>(dlField).Value);
            // For example, 10 watts gives 10000 · log10(10000) = 40000, which UnPack maps back to
            // 10.00. 0.5 watts gives 26989.7, which rounds to 26990, and that unpacks to 0.50. The
            // watts value must be above zero for the logarithm to be finite.
            dlField.CPValue = (int)(Math.Round(10000 * Math.Log10(watts * 1000)));
        }
    }
}
