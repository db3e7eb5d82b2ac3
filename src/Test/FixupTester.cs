/*
 * Holds an empty compile validator registered twice through stacked attributes, once for an
 * unknown product family with no version and once for BPC at 12.00.00.
 */
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.Test {
  [OperationLogicAttribute()]
  public class FixupTester {
    [OperationLogic(OperationLogicType.COMPILE_VALIDATOR, true, ProductFamily.ASTRO_UNKNOWN, "", 0)]
    [OperationLogic(OperationLogicType.COMPILE_VALIDATOR, true, ProductFamily.BPC, "12.00.00", 0)]
    public static void CompileValidator_JustFor_TestMultipleAttributes(IBLDocument doc, IFixupService sender)
    {
    }
  }

}
