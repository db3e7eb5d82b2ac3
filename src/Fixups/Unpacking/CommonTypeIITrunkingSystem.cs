/*
 * Forces the radio inhibit feature flag to true on every trunking system record, whatever its
 * previous value. Nothing happens when the top-level set is missing or empty. The public fixup
 * only delegates to RefreshForTrkSys.
 */
#region

using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class CommonTypeIITrunkingSystem
    {
        #region Public Methods and Operators

        [UpdatedTopSet("CommonTypeIITrunkingSystem")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25)]
        public static void CommonTypeIITrunkingSystemInit(IBLDocument doc, IFixupService sender)
        {
            RefreshForTrkSys(doc);
        }

        #endregion

        #region Methods

        private static void RefreshForTrkSys(IBLDocument doc)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingSystem");

            if (recSet != null && recSet.TotalNum != 0)
            {
                foreach (IRecord rec in recSet)
                {
                    IBoolField field = rec.GetField("TrkSysFeaturesRadioInhibit_A8833") as IBoolField;
                    // The write is unconditional, so a stored false is overwritten on every
                    // unpack.
                    field.Value = true;
                }
            }
        }

        #endregion
    }
}
