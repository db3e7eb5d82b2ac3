/*
 * Sets the general-action-allowed flag on each action consolidation record, but only when the
 * radio model is mobile-only. The flag ends up true when the consolidated action list is empty, or
 * when it holds no mode action and at most one direct-status action. Otherwise it ends up false.
 */
#region

using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Consts;
using ASTRO.RadioFeatures.Utility;
using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class ActionConsolidation
    {
        #region Public Methods and Operators

        [UpdatedTopSet("ActionConsolidation")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25)]
        public static void ActionConsolidationInit(IBLDocument doc, IFixupService sender)
        {
             // For any model that is not mobile-only, no record is touched.
             if (UtilityMack.IsMobileOnly(doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel")))
            {
                foreach (IRecord actionConsolidationRec in doc.Root.GetRecSetOfTopLevel("ActionConsolidation"))
                {
                    IRecSet actionlist = actionConsolidationRec.GetChild("ConsolidatedActions") as IRecSet;

                    IBoolField onlygenactionfield = actionConsolidationRec.GetField("RadioErgoConfigACGeneralActionAllowed_A36579") as IBoolField;

                    // An empty consolidated action list counts as general actions only, so the
                    // flag is set true.
                    if (actionlist.TotalNum != 0)
                    {
                        bool iscontainMode = false;
                        int directStatusCount = 0;

                        foreach (IRecord rec in actionlist)
                        {
                            // The first mode action decides the outcome at once and stops the
                            // scan, so direct-status actions after it are never counted.
                            if ((rec.GetField("RadioErgoConfigACActionID_A36590") as IListField).Value
                                == RadioErgoConfigACActionID_A36590_Lov.ID_MODE.Key)
                            {
                                onlygenactionfield.Value = false;
                                iscontainMode = true;
                                break;
                            }
                            else if ((rec.GetField("RadioErgoConfigACActionID_A36590") as IListField).Value
                                == RadioErgoConfigACActionID_A36590_Lov.ID_DIRECTSTATUS.Key)
                            {
                                 directStatusCount++;
                            }

                        }
                        // With no mode action, one direct-status action keeps the flag true, and a
                        // second one turns it false. For example, actions [direct status, other,
                        // direct status] give a count of 2, so the flag becomes false.
                        if (!iscontainMode & directStatusCount <= 1)
                        {
                            onlygenactionfield.Value = true;
                        }
                        else
                        {
                            onlygenactionfield.Value = false;
                        }
                        
                    }
                    else
                    {
                        onlygenactionfield.Value = true;
                    }


                }
            }
        }
        #endregion
    }
}
