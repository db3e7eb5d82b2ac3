/*
 * Registers five unpack-only converters for one Radios firmware version field, each keyed by a
 * different version string. Each converter throws when the document's codeplug version does not
 * fit the one it expects, so picking the wrong converter surfaces as an exception.
 */
using System;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace ASTRO.RadioFeatures.CompileLogic.Test {
    [BLValueConverter("Radios", "RadInfoGeneralFirmwareVersion_A8124", ProductFamily.ASTRO_UNKNOWN, "11.01.00")]
    public class VersioningConverter : UnpackOnlyConverter {
        public override void UnPack(IField dlField) {
            // Reads the codeplug version and last-programmed-date sibling values through
            // GetBLValueOfOtherField before the version check, and their results are not kept.
            IField cp_field = dlField.GetSibling("RadInfoGeneralCodeplugVersion_A7683") as IField;
            GetBLValueOfOtherField(cp_field);

            IField dbDate_field = dlField.GetSibling("RadInfoLabtoolLastProgrammedDateDBValue_A8411") as IField;
            GetBLValueOfOtherField(dbDate_field);

            // Contains matches anywhere in the text, so any version holding "11.01.", such as
            // R11.01.05, passes.
            if (!dlField.Document.CodeplugVersion.Contains("11.01."))
            {
                throw new Exception("pick the wrong converter");
            }
        }
    }

    [BLValueConverterAttribute("Radios", "RadInfoGeneralFirmwareVersion_A8124", ProductFamily.ASTRO_UNKNOWN, "12.00.00")]
    public class VersioningConverter_new : UnpackOnlyConverter
    {
        public override void UnPack(IField  dlField)            
        {
            if (!dlField.Document.CodeplugVersion.Contains("12.00."))
            {
                throw new Exception("pick the wrong converter");
            }
        }
    }
    [BLValueConverterAttribute("Radios", "RadInfoGeneralFirmwareVersion_A8124", ProductFamily.ASTRO_UNKNOWN, "")]
    public class VersioningConverter_default : UnpackOnlyConverter {
        public override void UnPack(IField dlField) {
            IField cp_field = dlField.GetSibling("RadInfoGeneralCodeplugVersion_A7683") as IField;
            GetBLValueOfOtherField(cp_field);

            IField dbDate_field = dlField.GetSibling("RadInfoLabtoolLastProgrammedDateDBValue_A8411") as IField;
            GetBLValueOfOtherField(dbDate_field);

            // Drops the first character of the codeplug version before parsing, so for R12.03.00
            // the value compared is 12.03.00. A negative CompareTo_Descending result against
            // 11.00.99 throws.
            if (new BLVersion(dlField.Document.CodeplugVersion.Substring(1)).CompareTo_Descending(new BLVersion("11.00.99")) < 0)
            {
                throw new Exception("pick the wrong converter");
            }
        }
    }

    [BLValueConverter("Radios", "RadInfoGeneralFirmwareVersion_A8124", ProductFamily.ASTRO_UNKNOWN, "12.05.00")]
    public class VersioningConverter_1205 : UnpackOnlyConverter {
        public override void UnPack(IField dlField){
            // Applies the same one-character trim as the default converter, but here a result of
            // zero or more against 12.05.00 throws.
            if (new BLVersion(dlField.Document.CodeplugVersion.Substring(1)).CompareTo_Descending(new BLVersion("12.05.00")) >= 0)
            {
                throw new Exception("pick the wrong converter");
            }
        }
    }

    [BLValueConverter("Radios", "RadInfoGeneralFirmwareVersion_A8124", ProductFamily.ASTRO_UNKNOWN, "12.01.00")]
    public class VersioningConverter_1201 : UnpackOnlyConverter {
        public override void UnPack(IField dlField){
            if (!dlField.Document.CodeplugVersion.Contains("12.01."))
            {
                throw new Exception("pick the wrong converter");
            }
        }
    }
}
