/*
 * Converts one radio MAC address field between the 12-character string stored in CPValue and a
 * dash-separated form, in the same way as the colon converter but with dashes. UnPack splits the
 * stored string into six two-character pairs joined by dashes; any length other than 12, or null,
 * blanks the field and writes a trace line. Pack reads the pairs back from fixed positions of a
 * 17-character value, and other lengths leave CPValue unchanged.
 */
using System;

using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System.Diagnostics;

namespace ASTRO.RadioFeatures.Converters.Converters
{
    [BLValueConverter("ExtendedFields", "RadInfoGeneralMACAddress_A41837", Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ALL, "")]
    public class MACAddressConverter : AbstractBLValueConverter
    {
        public MACAddressConverter() : base() { }

        public override void UnPack(IField dlField)
        {
            // A CPValue that is not a string makes this cast throw; a null value goes to the else
            // branch and the field becomes empty.
            String strCPField = (String)dlField.CPValue;
            
            //Get the field size
            if (strCPField != null && strCPField.Length==12)
            {
                (dlField as IStrField).Value = strCPField.Substring(0, 2) + "-" +
                                                strCPField.Substring(2, 2) + "-" +
                                                strCPField.Substring(4, 2) + "-" +
                                                strCPField.Substring(6, 2) + "-" +
                                                strCPField.Substring(8, 2) + "-" +
                                                strCPField.Substring(10, 2);
            }
            else
            {
                (dlField as IStrField).Value = "";
                // Logged for a wrong-length value as well as for null, for example an 11-character
                // string.
                Trace.WriteLine("MACAddressConverter - " + dlField.FullName + " is empty");
            }
        }

        public override void Pack(IField dlField)
        {
            // Example: "00-03-05-01-0A-03" keeps the pairs at 0, 3, 6, 9, 12 and 15 and is stored
            // as "000305010A03". A 12-character value typed without dashes fails the length check
            // and is not packed.
            String strDLField = ConvertTo<IStrField>(dlField).Value;

            // Generate hex by removing dashes: 
            if (strDLField != null && strDLField.Length==17)
            {
                //e.g 00-03-05-01-0A-03 
                dlField.CPValue =    strDLField.Substring(0,2)+ 
                                    strDLField.Substring(3, 2)+
                                    strDLField.Substring(6, 2)+
                                    strDLField.Substring(9, 2)+
                                    strDLField.Substring(12, 2)+
                                    strDLField.Substring(15, 2);
            }
        }
    }
}
