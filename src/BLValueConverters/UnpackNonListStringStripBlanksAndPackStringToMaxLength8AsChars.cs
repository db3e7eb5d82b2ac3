/*
 * Packs the soft ID username padded with trailing spaces up to the display text size chosen in the
 * first RadioWide record. Unpacking removes trailing white space. Strings at or above the chosen
 * size are stored at full length.
 */
using System;

using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System.Globalization;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("Radios", "RadWideUserInformationandPasswordsSoftIDUsername_A9169", ProductFamily.None)]
    public class UnpackNonListStringStripBlanksAndpackStringToMaxLength8AsChars : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IStrField dlStrField = dlField as IStrField;
            // TrimEnd with an empty array strips trailing white space before the padding is added.
            string str = Convert.ToString(dlStrField.Value, CultureInfo.InvariantCulture).TrimEnd(new char[0]);
            int length = str.Length;
            IListField textSizeForUsername = (dlField.GetRecSetOfTopLevel("RadioWide")[0].GetField("RadWideUserInformationandPasswordsSoftIDUsernameDisplayTextSize_A23453") as IListField);
            // The pad length is the CP value mapped to the chosen text size option. For example,
            // if that maps to 8, "ABC" packs as "ABC" followed by five spaces.
            int textSizePackValue = textSizeForUsername.ValueChoiceMap.FindCPValueByStringValue(textSizeForUsername.Value); 

            if (length < textSizePackValue)
            {
                int lackLength = textSizePackValue - length;
                for (int i = 0; i < lackLength; i++)
                {
                    str += " ";
                }
            }
            dlStrField.CPValue = str;
        }

        public override void UnPack(IField dlField)
        {
            IStrField strField = dlField as IStrField;
            // Removing trailing white space undoes the padding, but it also drops any trailing
            // spaces the user typed.
            strField.Value = Convert.ToString(strField.CPValue, CultureInfo.InvariantCulture).TrimEnd(new char[0]);
        }
    }
}
