namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using BL.Utility;
    using ASTRO.RadioFeatures.Consts;
    using ASTRO.ModelTiering.Special;

    /// <summary>
    /// This is the fixup file for Emergency Wide
    /// </summary>
    [OperationLogic]
    public class EmergencyWide
    {
        #region Initialization
        /// <summary>
        /// The EmergencyWideInit fixup will do something related with EmergencyWide feature
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        /// <param name="sender">the reference of fixup service</param>
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25, "", 0)]
        [UpdatedTopSet("EmergencyWide")]
        public static void EmergencyWideInit(IBLDocument doc, IFixupService sender)
        {
            // The motion sensitivity is overwritten on every load, whatever value the file holds,
            // so any stored choice is replaced by the medium setting.
            ResetMotionSensitivityDefaultValue(doc);
        }

        /// <summary>
        /// Reset motion sensitivity default value
        /// </summary>
        /// <param name="doc">the reference key for top set</param>
        private static void ResetMotionSensitivityDefaultValue(IBLDocument doc)
        {
            // The set is read from the top level; a missing set or an empty one leaves the
            // document unchanged.
            IRecSet rst = doc.Root.GetRecSetOfTopLevel("EmergencyWide");
            // Only the first record is touched, so a second record in this set would keep its
            // stored sensitivity.
            if (rst != null && rst.TotalNum > 0)
            {
                ((IListField)rst[0].GetField("EmerWideManDownMotionlessSensitivity_A40002")).Value = EmerWideManDownMotionlessSensitivity_A40002_Lov.ID_MEDIUMSENSITIVITY.Key;
            }
        }

        #endregion
    }
}
