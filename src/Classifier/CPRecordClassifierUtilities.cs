/*
 * Derives a CP item's block name with its last index removed. Records use their own name and list
 * entries use the parent list's name, while any other container type throws.
 */
using BL.Compile.Interface;
using System;

using Pritatro.CommonCPS.Server.CommonError;

namespace ASTRO.RadioFeatures.CompileLogic.Classifier
{
    class CPRecordClassifierUtilities
    {
        internal static string GetBlockName(ICPFieldContainer cpItem)
        {
            if (cpItem is BL.Compile.Interface.ICPRecord)
                return CompileUtility.RemoveLastIndex((cpItem as ICPRecord).Name);
            else if (cpItem is ICPListEntry)
                return CompileUtility.RemoveLastIndex((cpItem as ICPListEntry).Parent.Name);
            else
            {
                throw new Exception("incorrect type..");                
            }
        }
    }
}
