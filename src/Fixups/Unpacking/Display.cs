/*
 * Applies five fixups to the first Display record, in fixed order. They shorten long backlight
 * color texts, trim the ID display table to two records, pad the backlight color set to its
 * minimum count, reset the default backlight color on codeplugs before R11.00.00, and set advanced
 * status auto-exit to Always on qualifying portable codeplugs.
 */
#region

using System.Globalization;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using RFResourceRepository;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class Display
    {
        #region Public Methods and Operators

        [UpdatedTopSet("Display")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25)]
        public static void DisplayInit(IBLDocument doc, IFixupService sender)
        {
            // Color texts are fixed before the backlight color set is padded, so only records that
            // already existed are checked for long text.
            FixColorText(doc);
            RemoveTheRecordOfCallAlertIDDisplay(doc);
            FixupBacklightColorRecordNum(doc);
            FixupLogicforR01(doc);
            SetStatusAutoExitToAlwaysAndUpdateConStatusAliasNumber(doc);
        }

        #endregion

        #region Methods

        public static void SetStatusAutoExitToAlwaysAndUpdateConStatusAliasNumber(IBLDocument doc)
        {
            // The gate matches the one in ConventionalAliasLists: a version below R12.01.00, a
            // portable-only model, and a tiered-out home mode selection field.
            if (doc.CPVersion < new BLVersion("R12.01.00")
                && UtilityMack.IsPortableOnly(doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel")))
            {
                // Only the first radio ergonomics record and the first Display record are
                // consulted.
                IRecord rec = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide")[0];
                if (rec != null && (rec.GetField("RadErgoWideHomeModeHomeModeSelection_A8202") as IBoolField).IsTieredOutFromTopSet)
                {
                    IRecord displayRec = doc.Root.GetRecSetOfTopLevel("Display")[0];
                    if (displayRec != null)
                    {
                        (displayRec.GetField("RadioErgDispAdvanceStatusAutoExit_42158") as IListField).Value
                            = Consts.RadioErgDispAdvanceStatusAutoExit_42158_Lov.ID_ALWAYS.Key;
                    }
                }
            }
        }

        private static void FixColorText(IBLDocument doc)
        {
            // This gate uses IsPortable, not IsPortableOnly as the auto-exit fixup does.
            if (UtilityMack.IsPortable(doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel")))
            {
                IRecSet recSet = doc.Root.GetRecSetOfTopLevel("Display");
                if (recSet != null)
                {
                    IRecSet bLcolorset = (((recSet[0].GetChild("BacklightColor")) as IRecSet));
                    // The counter is 1-based and advances for every record, including null ones,
                    // so the number reflects each record's position in the set.
                    int color_num = 0;

                    foreach (IRecord rec in bLcolorset)
                    {
                        color_num++;

                        // Texts longer than 14 characters are replaced by the Color_Id resource
                        // text followed by the position. For example, a 20-character text on the
                        // third record becomes Color_Id plus "3". Texts of 14 characters or fewer
                        // are kept.
                        if (rec != null && (rec.GetField("DispMenuLabtoolColorText1_A7689") as IStrField).Value.Length > 14)
                        {
                            (rec.GetField("DispMenuLabtoolColorText1_A7689") as IStrField).Value
                                = RFResources.Color_Id + color_num.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
        }

        private static void RemoveTheRecordOfCallAlertIDDisplay(IBLDocument doc)
        {
            IRecSet recSetList = doc.Root.GetRecSetOfTopLevel("Display");

            if (recSetList != null && recSetList.TotalNum > 0)
            {
                IRecSet recSet = recSetList[0].GetChild("IDDisplayTable") as IRecSet;

                if (recSet != null
                    && recSet.TotalNum > 2)
                {
                    // The record at index 2 is deleted repeatedly until two remain, and Count(p =>
                    // true) re-enumerates the set each time. For example, 5 records need 3
                    // deletions.
                    while (2 < recSet.Count(p => true))
                    {
                        recSet.DelRecord(recSet[2]);
                    }
                }
            }
        }

        private static void FixupBacklightColorRecordNum(IBLDocument doc)
        {
            IRecSet recSetList = doc.Root.GetRecSetOfTopLevel("Display");

            if (recSetList != null && recSetList.TotalNum > 0)
            {
                IRecSet recSet = recSetList[0].GetChild("BacklightColor") as IRecSet;
                // MinNum comes from the record set itself, and the set is used without a null
                // check. For example, with 3 records and a MinNum of 8, five records with child
                // sets are appended.
                int min = recSet.MinNum;
                if (recSet.TotalNum < min)
                {
                    for (int i = recSet.TotalNum; i < min; i++)
                    {
                        recSet.AppendRecordWiChildSet();
                    }
                }
            }
        }

        private static void FixupLogicforR01(IBLDocument doc)
        {
            if (doc.CPVersion < new BLVersion("R11.00.00"))
            {
                IRecSet recSetList = doc.Root.GetRecSetOfTopLevel("Display");

                if (recSetList != null)
                {
                    IRefField field = recSetList[0].GetField("RadProfBacklightColorControlDefaultBacklightColor_A7811") as IRefField;
                    // The reference is reset to its first valid choice only when more than one
                    // choice exists. A field with a single valid choice keeps its value.
                    if (field != null && field.ValidChoices.Length > 1)
                    {
                        field.SetFieldValue(field.ValidChoices[0]);
                    }
                }
            }
        }
        #endregion
    }
}
