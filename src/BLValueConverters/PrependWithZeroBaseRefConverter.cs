/*
 * Declares no members, so it behaves exactly like its BLRefFieldConverter base.
 */
using BL.Compile.Interface.Converters;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    public class PrependWithZeroBaseRefConverter : BLRefFieldConverter
    {
    }
}
