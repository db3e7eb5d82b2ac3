/*
 * Converts two Wi-Fi and Bluetooth MAC address fields between the 12-character string stored in
 * CPValue and a colon-separated form of six two-character pairs. UnPack inserts the colons and
 * Pack removes them, each working by fixed character positions with no check that the characters
 * are hex digits. Input of any other length is not converted: UnPack blanks the field and writes a
 * trace line, while Pack leaves CPValue unchanged.
 */
using System;

using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System.Diagnostics;

namespace ASTRO.RadioFeatures.Converters.Converters
{
    [BLValueConverter("ExtendedFields", "RadInfoGeneralWiFiMACAddress_42509", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    [BLValueConverter("ExtendedFields", "RadInfoGeneralWiFiBTMACAddress_42510", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    public class ColonMACAddressConverter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            // A direct cast, so a CPValue that is not a string throws here; a null value falls to
            // the else branch and the field becomes empty.
            String strCPField = (String)dlField.CPValue;

            //Get the field size
            if (strCPField != null && strCPField.Length == 12)
            {
                (dlField as IStrField).Value = strCPField.Substring(0, 2) + ":" +
                                                strCPField.Substring(2, 2) + ":" +
                                                strCPField.Substring(4, 2) + ":" +
                                                strCPField.Substring(6, 2) + ":" +
                                                strCPField.Substring(8, 2) + ":" +
                                                strCPField.Substring(10, 2);
            }
            else
            {
                (dlField as IStrField).Value = "";
                Trace.WriteLine("ColonMACAddressConverter - " + dlField.FullName + " is empty");
            }
        }

        #region IBLConverter Members

        public override void Pack(IField dlField)
        {
            // Pack keeps positions 0, 3, 6, 9, 12 and 15 of a 17-character string and drops the
            // rest, so "00:03:05:01:0A:03" becomes "000305010A03". Whatever character sits in a
            // separator slot is dropped the same way.
            String strDLField = ConvertTo<IStrField>(dlField).Value;

            // Generate hex by removing colons: 
            if (strDLField != null && strDLField.Length == 17)
            {
                //e.g 00:03:05:01:0A:03 
                dlField.CPValue = strDLField.Substring(0, 2) +
                                    strDLField.Substring(3, 2) +
                                    strDLField.Substring(6, 2) +
                                    strDLField.Substring(9, 2) +
                                    strDLField.Substring(12, 2) +
                                    strDLField.Substring(15, 2);
            }
        }

        #endregion
    }
}
