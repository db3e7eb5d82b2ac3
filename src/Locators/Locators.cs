/*
 * Declares predicate delegates that test a set name, a CP record or a CP list entry and return a
 * bool.
 */
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Interface.Locator;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.BLL_Utility.Utilities.Logger;
using ASTRO.RadioFeatures.Consts;

namespace ASTRO.RadioFeatures.CompileLogic.Locators
{
    public delegate bool SetNameChecker(string name);

    #region PolySets specific CPRecords & CPListEntries
    /// <summary>
    /// These two delegates are internal to the assembly, unlike SetNameChecker.
    /// </summary>
    delegate bool PolySetChecker_CPRecord(ICPRecord cpRec);
    delegate bool PolySetChecker_CPListEntry(ICPListEntry cpLstEntry);

    #endregion PolySets specific CPRecords & CPListEntries
}
