namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Utility;
    using ASTRO.ModelTiering.Special;

    /// <summary>
    /// This is the fixup file for TrunkingEmergencyProfiles
    /// </summary>
    [OperationLogic]
    public class TrunkingEmergencyProfiles
    {
        #region Initialization
        /// <summary>
        /// The TrunkingEmergencyProfilesInit fixup will do something related with TrunkingEmergencyProfiles feature
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        /// <param name="sender">the reference of fixup service</param>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25, "", 0)]
        [UpdatedTopSet("TrunkingEmergencyProfiles")]
        public static void TrunkingEmergencyProfilesInit(IBLDocument doc, IFixupService sender)
        {
            // Trunking man down is cleared only for old files; this runs once per profile record
            // on load.
            MTFInitByOldVersion(doc, sender);
        }

        /// <summary>
        /// Reset the trunking man down enable field when the version is older than R11.00.00.
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        /// <param name="sender">the reference of fixup service</param>
        private static void MTFInitByOldVersion(IBLDocument doc, IFixupService sender)
        {
            string ver = doc.CodeplugVersion;
            // The returned entry is not used here; the call is kept for whatever it prepares
            // inside the fixup service.
            sender.GetMVOEntryFromBLDocument(doc);
            IRecSet trunkEmerProfRSet = doc.Root.GetRecSetOfTopLevel("TrunkingEmergencyProfiles");
            // Versions below R11.00.00 reset the man down enable field on every profile; R11.00.00
            // itself and later keep their stored values.
            if ((trunkEmerProfRSet != null) && (GlobalUtility.CompareVersion(ver, "R11.00.00") < 0))
            {
                foreach (IRecord trunkEmProf in trunkEmerProfRSet)
                {
                    // clear trunking man down enable 
                    trunkEmProf.GetField("TrkPerManDownEnable_42039").Reset(true);
                }
            }
        }
        #endregion
    }
}
