/*
 * Static helpers that read radio options and codeplug identity from a document. Three fixed-order
 * arrays hold list-of-values keys for keypad buttons and for trunking and conventional fob
 * actions. The predicates read boolean and list fields by name from the first
 * "VirtualRadioOptions" record. Two of them return false when the document has no radio set, and
 * one returns false if reading throws. The version readers cut fixed character positions out of
 * the codeplug version string and fall back to 0 on any failure.
 */
using BL.Constructor.Interface;
using BL.Constructor.Service;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Consts;
using System.Globalization;
using System.Reflection;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups
{
    class FixupUtility
    {

        /// <summary>
        /// A key's position in this array is its index, so ZERO is 0, NINE is 9, STAR is 10 and
        /// POUND is 11. Reordering entries changes that mapping.
        /// </summary>
        internal static string[] indexRadErgCtrlKeypadGeneralKeypadBCO_A41070LovStrs = new string[]
        {
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONZERO.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONONE.Key, 
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONTWO.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONTHREE.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONFOUR.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONFIVE.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONSIX.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONSEVEN.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONEIGHT.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONNINE.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONSTAR.Key,
            RadErgCtrlKeypadGeneralKeypadBCO_A41070_Lov.ID_KEYPADBUTTONPOUND.Key,
        };


        /// <summary>
        /// There are six fob actions, from LOCKUP at index 0 to ALARM at index 5.
        /// </summary>
        internal static string[] indexRadErgoCfgFobTrunkingBCO_A41578LovStrs = new string[]
        {
            RadErgoCfgFobTrunkingBCO_A41578_Lov.ID_TRUNKINGFOBSLOCKUP.Key,
            RadErgoCfgFobTrunkingBCO_A41578_Lov.ID_TRUNKINGFOBSLOCKDOWN.Key,
            RadErgoCfgFobTrunkingBCO_A41578_Lov.ID_TRUNKINGFOBSUNLOCKUP.Key,
            RadErgoCfgFobTrunkingBCO_A41578_Lov.ID_TRUNKINGFOBSUNLOCKDOWN.Key,
            RadErgoCfgFobTrunkingBCO_A41578_Lov.ID_TRUNKINGFOBSUNLOCKTRUNK.Key,
            RadErgoCfgFobTrunkingBCO_A41578_Lov.ID_TRUNKINGFOBSALARM.Key,
             };

        /// <summary>
        /// Entries follow the same order as the trunking array, so an index names the same action
        /// in both.
        /// </summary>
        internal static string[] indexRadErgoCfgFobConventionalBCO_A41577LovStrs = new string[]
                {
                    RadErgoCfgFobConventionalBCO_A41577_Lov.ID_CONVENTIONALFOBSLOCKUP.Key,
                    RadErgoCfgFobConventionalBCO_A41577_Lov.ID_CONVENTIONALFOBSLOCKDOWN.Key,
                    RadErgoCfgFobConventionalBCO_A41577_Lov.ID_CONVENTIONALFOBSUNLOCKUP.Key,
                    RadErgoCfgFobConventionalBCO_A41577_Lov.ID_CONVENTIONALFOBSUNLOCKDOWN.Key,
                    RadErgoCfgFobConventionalBCO_A41577_Lov.ID_CONVENTIONALFOBSUNLOCKTRUNK.Key,
                    RadErgoCfgFobConventionalBCO_A41577_Lov.ID_CONVENTIONALFOBSALARM.Key,
                };

        /// <summary>
        /// Returns true only when the radio set exists, the extended UHF R1 capability flag is set,
        /// and the band check below passes.
        /// </summary>
        internal static bool IsExtendedUHFR1CPG(IBLDocument doc)
        {
            if (doc.RadioSet != null)
            {
                IRecord radioOptionRecord = doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions")[0];
                bool radInfoFrequencyRangesExtendedUHFR1Capable = (radioOptionRecord.GetField("RadInfoFrequencyRangesExtendedUHFR1Capable_A41443") as IBoolField).Value;

                IListField primaryBand = radioOptionRecord.GetField("RadInfoLabtoolPrimaryBands_A23987") as IListField;
                IListField secondaryBand = radioOptionRecord.GetField("RadInfoLabtoolSecondaryBands_A23988") as IListField;

                bool isUHFExtended = false;
                // Freon models answer the band question with one dedicated boolean field. Other
                // models compare the primary and secondary band keys instead.
                if (Utility.UtilityMack.IsFreon(doc.Root.GetRecSetOfTopLevel("VirtualRadioModel")[0]))
                {
                    isUHFExtended = (radioOptionRecord.GetField("RadInfoLabtoolQA00571UHFRange1_A42594") as IBoolField).Value;
                }
                else
                {
                    // Any one of the four matches is enough. For example, a non-UHF primary band
                    // with secondary band QA00575 still counts as extended.
                    isUHFExtended = primaryBand.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_GA00342UHFR1HP.Key
                        || primaryBand.Value == RadInfoLabtoolPrimaryBands_A23987_Lov.ID_QA00571UHFRANGE1.Key
                        || secondaryBand.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_GA00344UHFR1HP.Key
                        || secondaryBand.Value == RadInfoLabtoolSecondaryBands_A23988_Lov.ID_QA00575UHFRANGE1.Key;
                }

                if (radInfoFrequencyRangesExtendedUHFR1Capable && isUHFExtended)
                {
                    return true;
                }
            }
            return false;
        }
        internal static bool IsExtended700MHzRange(IBLDocument blDocument)
        {
            // The && short-circuits, so the options record is only read and cast when a radio set
            // exists.
            return blDocument.RadioSet != null && ((IBoolField)blDocument.Root.GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetField("RadInfoFrequencyRangesExtendRange762Capable_A43555")).Value;
        }

        internal static bool IsULPCPG(IBLDocument doc)
        {
            // Any exception yields false. If the field is missing or is not an IBoolField, the
            // as-cast gives null and .Value throws, which lands in the catch.
            try
            {
                return (doc.Root.GetRecSetOfTopLevel("VirtualRadioOptions")[0].GetField("RadWideLabtoolUltraLowPowerSoldierMacCapable_A41710") as IBoolField).Value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the two characters at positions 1 and 2 of the version string. For "V01.23.45"
        /// this gives 1.
        /// </summary>
        internal static int GetCodeplugMainVersion(IBLDocument doc)
        {
            int codeplugMainVersion = 0;
            // A missing record, missing field or non-numeric text ends in the empty catch, so 0
            // means both "version 0" and "unknown".
            try
            {
                IRecord codeplugVersion = doc.Root.GetRadioIdentityModelOptionRecord("Radios");
                if (codeplugVersion != null)
                {
                    string codeplugVersionStr = (codeplugVersion.GetField("RadInfoGeneralCodeplugVersion_A7683") as IStrField).Value;
                    // The check requires at least three characters, which is exactly what
                    // Substring(1, 2) needs.
                    if (codeplugVersionStr.Length > 2)
                    {
                        codeplugMainVersion = int.Parse(codeplugVersionStr.Substring(1, 2), CultureInfo.InvariantCulture);
                    }
                }
            }
            catch
            {
            }
            return codeplugMainVersion;
        }

        /// <summary>
        /// Reads the two characters at positions 4 and 5. For "V01.23.45" this gives 23.
        /// </summary>
        internal static int GetCodeplugMiddleVersion(IBLDocument doc)
        {
            int codeplugMiddleVersion = 0;
            try
            {
                IRecord codeplugVersion = doc.Root.GetRadioIdentityModelOptionRecord("Radios");
                if (codeplugVersion != null)
                {
                    string codeplugVersionStr = (codeplugVersion.GetField("RadInfoGeneralCodeplugVersion_A7683") as IStrField).Value;
                    // Length above 5 guarantees the six characters that Substring(4, 2) needs. A
                    // shorter string returns 0 without throwing.
                    if (codeplugVersionStr.Length > 5)
                    {
                        codeplugMiddleVersion = int.Parse(codeplugVersionStr.Substring(4, 2), CultureInfo.InvariantCulture);
                    }
                }
            }
            catch
            {
            }
            return codeplugMiddleVersion;
        }
    }
}
