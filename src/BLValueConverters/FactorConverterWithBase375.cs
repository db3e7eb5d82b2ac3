using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// <instance VsrsionLikeString="5.0" id="125">
    /// <ASTRO25FixedNetworkEquipment>TrkSysASTRO25MaximumSlotSizems_A8478</ASTRO25FixedNetworkEquipment>
    /// </instance>
    /// </summary>
    [BLValueConverter("ASTRO25FixedNetworkEquipment", "TrkSysASTRO25MaximumSlotSizems_A8478")]
    public class FactorConverterWithBase375 : FactorConverterForFloatNumber
    {
        /// <summary>
        /// c-tor
        /// </summary>
        public FactorConverterWithBase375()
            : base(37.5, 1, 7.5)
        {
        }
    }
}
