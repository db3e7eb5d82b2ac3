/*
 * Converts the aux control active duration between the field's Value and its CP value. Pack stores
 * durations in units of 100 and UnPack scales them back up. The ID_MOMENTARY and ID_TOGGLE choices
 * pass through unchanged in both directions. Fields that are not integer fields are left
 * untouched.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using Pritatro.CommonCPS.Common.CommonUtility;
using System;
using System.Globalization;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("AuxControlTable", "RadErgoWideAuxControlActiveDuration_A37249", ProductFamily.None)]
    public class AuxControl_ActiveDurationmsConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            IIntegerField integerField = dlField as IIntegerField;

            if (integerField == null)
            {
                return;
            }

            // The sentinel check runs before the step check, so these two choices never have to be
            // multiples of 100.
            if (integerField.Value == ASTRO.RadioFeatures.Consts.RadErgoWideAuxControlActiveDuration_A37249_CustomRangeLov.ID_MOMENTARY.Value ||
                integerField.Value == ASTRO.RadioFeatures.Consts.RadErgoWideAuxControlActiveDuration_A37249_CustomRangeLov.ID_TOGGLE.Value)
            {
                dlField.CPValue = integerField.Value;
                return;
            }            

            // Durations must be whole multiples of 100. For example, 150 throws here, and the
            // message text is a resource key.
            if (integerField.Value % 100 != 0)
            {
                throw new ArgumentException("CommonResources.AcgResources.ID_UIVALUEOUTSTEPSIZE");
            }
            // For example, 1500 packs to 15.
            dlField.CPValue = integerField.Value / 100;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField integerField = dlField as IIntegerField;

            if (integerField == null)
            {
                return;
            }

            int activeDuration = Convert.ToInt32(integerField.CPValue, CultureInfo.InvariantCulture);

            // A stored value equal to either sentinel is read as that choice, so the round trip
            // relies on no scaled duration landing on a sentinel value.
            if (activeDuration == ASTRO.RadioFeatures.Consts.RadErgoWideAuxControlActiveDuration_A37249_CustomRangeLov.ID_MOMENTARY.Value ||
                activeDuration == ASTRO.RadioFeatures.Consts.RadErgoWideAuxControlActiveDuration_A37249_CustomRangeLov.ID_TOGGLE.Value)
            {
                integerField.Value = activeDuration;
                return;
            }
            
            // For example, a stored 15 unpacks to 1500. The multiply is done in 64 bits before
            // narrowing to int.
            integerField.Value = (int)(Convert.ToInt64(integerField.CPValue, CultureInfo.InvariantCulture) * 100);
        }
    }
}
