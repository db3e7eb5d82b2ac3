/*
 * Provides lookups that pick, from the records mapped to one CP item, the first record whose
 * parent set has a given name. Both return null when nothing matches or the list is empty. When
 * several records match, the order of blRecords decides which one is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Core.Interface;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonLib;
using BL.Core;
using Pritatro.CommonCPS.Server.CommonError;
using System.Resources;
using Pritatro.CommonCPS.Server.FixUp;
using Pritatro.CommonCPS.Server.CommonLib.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.CommonError.ServerExceptionHandling;
using Pritatro.CommonCPS.Server.CommonLib.AmbiguityService;

namespace ASTRO.RadioFeatures.CompileLogic.Classifier
{
    class BLRecordClassifierUtilities
    {

        /// <summary>
        /// A record matches if its set name appears anywhere in setNameList. The order of
        /// setNameList does not matter, only the order of blRecords.
        /// </summary>
        internal static IRecord GetMatchedBLRecordForPolySet(List<IRecord> blRecords, String[] setNameList)
        {
            foreach (IRecord blRec in blRecords)
            {
                if (setNameList.Contains(blRec.Parent.Name))
                {
                    return blRec;
                }
            }
            return null;
        }

        /// <summary>
        /// The set name must match exactly, with case counted.
        /// </summary>
        internal static IRecord GetMatchedBLRecordBySetName(List<IRecord> blRecords, String setName)
        {
            foreach (IRecord blRec in blRecords)
            {
                if (setName == blRec.Parent.Name)
                {
                    return blRec;
                }
            }
            return null;
        }
    }
}
