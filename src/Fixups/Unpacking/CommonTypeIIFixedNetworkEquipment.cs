/*
 * Recomputes the network ID of the fixed network equipment record selected by each trunking system
 * record. The ID is built from that equipment's system ID and connect tone. The public fixup does
 * nothing except call NetworkID.
 */
#region

using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class CommonTypeIIFixedNetworkEquipment
    {
        #region Public Methods and Operators

        [UpdatedTopSet("CommonTypeIIFixedNetworkEquipment")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25)]
        public static void CommonTypeIITrunkingSystemInit(IBLDocument doc, IFixupService sender)
        {
            NetworkID(doc);
        }

        #endregion

        #region Methods

    
        private static void NetworkID(IBLDocument doc)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingSystem");

            // A missing or empty trunking system set leaves everything unchanged.
            if (recSet != null && recSet.TotalNum != 0)
            {
                foreach (IRecord rec in recSet)
                {
                    IRefField netequ = rec.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField;
                    if (netequ != null)
                    {
                        // A trunking system whose equipment reference has no selected record is
                        // skipped.
                        if (netequ.SelRecord != null)
                        {
                            IRecord recnetequ = netequ.SelRecord;
                            // The network ID is the low 8 bits of the system ID shifted left by 4,
                            // plus the codeplug value of the connect tone choice. For example,
                            // system ID 0x1A3 keeps 0xA3, and shifting gives 0xA30 (2608). A tone
                            // whose codeplug value is 2 then gives 2610. The result is written
                            // into the selected equipment record, not into the trunking system
                            // record.
                            IIntegerField systemIdField = recnetequ.GetField("TrkSysGeneralSystemID_A9239") as IIntegerField;
                            IListField connectToneField = recnetequ.GetField("TrkSysGeneralConnectToneHz_A7710") as IListField;
                            (recnetequ.GetField("TrkSysLabtoolNetworkID_A8565") as IIntegerField).Value = ((systemIdField.Value & 0xFF) << 4)
                                                                                                           + connectToneField
                                                                                                          .ValueChoiceMap
                                                                                                          .FindCPValueByStringValue(
                                                                                                              connectToneField.Value);
                        }
                    }
                }
            }
        }
        #endregion
    }
}
