/*
 * Converts geofence latitude and longitude between a decimal Value and an integer CP value scaled
 * by 10,000,000.
 */
using Pritatro.CommonCPS.Server.CommonDBConstants;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using System;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("MissionCriticalGeofence", "McGeofenceLatitude_42894", ProductFamily.None)]
    [BLValueConverter("MissionCriticalGeofence", "McGeofenceLongitude_42893", ProductFamily.None)]
    public class MCGLongitudeLatitudeConverter : AbstractBLValueConverter
    {
        public override void UnPack(IField dlField)
        {
            int cpValue = 0;
            if (Int32.TryParse(dlField.CPValue.ToString(), out cpValue))
            {
                // For example, a CP value of 123456789 unpacks to 12.3456789. If the CP text does
                // not parse as an Int32, Value is left as it was.
                double plainValue = Math.Round((double)cpValue, 7) / 10000000.0;
                (dlField as IDecimalField).Value = Convert.ToDecimal(plainValue);
            }
        }

        public override void Pack(IField dlField)
        {
            double plainValue = Convert.ToDouble((ConvertTo<IDecimalField>(dlField)).Value);
            // For example, 12.3456789 packs to 123456789. Math.Round sends a midpoint to the even
            // neighbour.
            dlField.CPValue = (int)Math.Round((plainValue * 10000000));
        }
    }
}
