/*
 * Resets the man-down enable field of every conventional emergency profile when the codeplug
 * version is older than R11.00.00. Newer codeplugs and a missing profile set are left unchanged.
 * The public fixup only calls MTFInitByOldVersion.
 */
#region

using BL.Compile.Interface;
using BL.Core.Interface;

using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class ConventionalEmergencyProfiles
    {
        #region Public Methods and Operators

        [UpdatedTopSet("ConventionalEmergencyProfiles")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25)]
        public static void ConventionalEmergencyInit(IBLDocument doc, IFixupService sender)
        {
            MTFInitByOldVersion(doc, sender);
        }

        #endregion

        #region Methods

        private static void MTFInitByOldVersion(IBLDocument doc, IFixupService sender)
        {
            string codeplugVersion = doc.CodeplugVersion;

            sender.GetMVOEntryFromBLDocument(doc);

            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("ConventionalEmergencyProfiles");
            if (recSet != null)
            {
                // A negative result from CompareVersion, meaning the codeplug version sorts before
                // R11.00.00, selects the reset. Equal or later versions skip the loop.
                if (BL.Utility.GlobalUtility.CompareVersion(codeplugVersion, "R11.00.00") < 0)
                {
                    foreach (IRecord rec in recSet)
                    {
                        rec.GetField("CnvPerManDownEnable_42038").Reset(true);
                    }
                }
            }
        }

        #endregion
    }
}
