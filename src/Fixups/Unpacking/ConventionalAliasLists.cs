/*
 * Renumbers the status alias items of the first conventional status alias list as 1, 2, 3 and so
 * on, in list order. This happens only for portable-only models whose codeplug version is below
 * R12.01.00 and whose home mode selection field is tiered out. Despite the method name, only alias
 * numbers are written here.
 */
#region

using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class ConventionalAliasLists
    {
        #region Public Methods and Operators

        [UpdatedTopSet("ConventionalStatusAliasList")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO)]
        public static void SetStatusAutoExitToAlwaysAndUpdateConStatusAliasNumber(IBLDocument doc, IFixupService sender)
        {
            if (doc.CPVersion < new BLVersion("R12.01.00")
                && UtilityMack.IsPortableOnly(doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel")))
            {
                // Only the first radio ergonomics record is checked for the tiered-out home mode
                // field.
                IRecord rec = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide")[0];
                if (rec != null && (rec.GetField("RadErgoWideHomeModeHomeModeSelection_A8202") as IBoolField).IsTieredOutFromTopSet)
                {
                    // The counter starts at 1 and increments after each assignment, so a list of
                    // three items receives 1, 2 and 3, replacing any earlier numbering.
                    int itemIndex = 1;
                    IRecord aliasListRec = doc.Root.GetRecSetOfTopLevel("ConventionalStatusAliasList")[0];
                    foreach (IRecord aliasItem in (aliasListRec.GetChild("ConventionalStatusAliasItem") as IRecSet))
                    {
                        (aliasItem.GetField("CnvAlsLstStatusAliasListStatusAliasNumber_A9191") as IIntegerField).Value =
                            itemIndex++;
                    }
                }
            }
        }

        #endregion
    }
}
