#region

using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Consts;

using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class DataProfiles
    {
        #region Public Methods and Operators

        [UpdatedTopSet("DataProfiles")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25)]
        public static void DataProfilesInit(IBLDocument doc, IFixupService sender)
        {
            // These four steps touch separate fields, apart from the trunking group ID list, which
            // is first renumbered and later topped up to 8 entries.
            MTFInitByOldVersion(doc, sender);
            DataProfileTrunkingGroupIDFixup(doc);
            FixARSMode(doc);
            PostUpgradeCodeplugProccessingForDataProfile(doc);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Resets the MTF field of each data profile when the codeplug version is older than R11.00.00.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <param name="sender">Instance of the Compile plugin instance.</param>
        private static void MTFInitByOldVersion(IBLDocument doc, IFixupService sender)
        {
            string codeplugVersion = doc.CodeplugVersion;

            // The returned entry is not used here.
            sender.GetMVOEntryFromBLDocument(doc);

            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("DataProfiles");
            if (recSet != null)
            {
                if (BL.Utility.GlobalUtility.CompareVersion(codeplugVersion, "R11.00.00") < 0)
                {
                    foreach (IRecord rec in recSet)
                    {
                        rec.GetField("AllowEnhancedDataToBeSentOnClassicDataChannel_42014").Reset(true);
                    }
                }
            }
        }

        /// <summary>
        ///     need to fix-up trunking group ID list for R02, since in in R02, trunking group ID is
        ///     changed from a range setting to listing setting
        /// </summary>
        /// <param name="doc"> </param>
        private static void DataProfileTrunkingGroupIDFixup(IBLDocument doc)
        {
            // The main version is the codeplug's major release number, which the steps below
            // compare against.
            int ver = FixupUtility.GetCodeplugMainVersion(doc);
            IRecSet recset = doc.Root.GetRecSetOfTopLevel("DataProfiles");
            if (recset != null)
            {
                for (int i = 0; i < recset.TotalNum; i++)
                {
                    IRecord rec = recset[i];
                    IRecSet trkgrpIDlist = rec.GetChild("TrunkingGroupIDList") as IRecSet;

                    if (rec != null && trkgrpIDlist != null && trkgrpIDlist.TotalNum > 0)
                    {
                        for (int j = 0; j < trkgrpIDlist.TotalNum; j++)
                        {
                            IRecord rec2 = trkgrpIDlist[j];
                            if (rec2 != null)
                            {
                                // For main version 2 or below, each entry still at its default
                                // gets default + its index. Example: default D gives entries D,
                                // D+1, D+2, so list entries no longer repeat one value.
                                if (ver <= 2
                                    && (rec2.GetField("DataProfilesTrunkingGroupID_ASTRO25DataGroupID_A36204") as
                                        IIntegerField).Value
                                    == (rec2.GetField("DataProfilesTrunkingGroupID_ASTRO25DataGroupID_A36204") as
                                        IIntegerField).Default)
                                {
                                    (rec2.GetField("DataProfilesTrunkingGroupID_ASTRO25DataGroupID_A36204") as
                                        IIntegerField).Value
                                        = (rec2.GetField("DataProfilesTrunkingGroupID_ASTRO25DataGroupID_A36204") as
                                            IIntegerField).Default + j;
                                }
                            }
                        }
                    }
                }
            }
        }

        private static void FixARSMode(IBLDocument doc)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("DataProfiles");
            // Main version below 9 covers codeplugs up to R08.
            int codeplugVersion = FixupUtility.GetCodeplugMainVersion(doc);

            // For CPS R01.00.00, migrate the value of ARS Mode to default value if the
            // value of ARS Mode is Distributed Non-Use For Server(3) on a Conventional, FNE
            // data profile from the older CP R08.00.00 since Distributed Non-Use For Server(3)
            // is not supported on conventional FNE sites in R01.00.00.
            if (recSet != null && codeplugVersion < 9)
            {
                foreach (IRecord rec in recSet)
                {
                    // Only conventional profiles using FNE packet data mode are changed; other
                    // profile types keep Distributed Non-Use For Server.
                    if ((rec.GetField("DataProfGeneralDataProfileType_A21320")as IListField).Value == DataProfGeneralDataProfileType_A21320_Lov.ID_CONVENTIONAL.Key
                    && (rec.GetField("DataProfGeneralPacketDataMode_A8689") as IListField).Value
                    == DataProfGeneralPacketDataMode_A8689_Lov.ID_FNE.Key)
                    {
                        if ((rec.GetField("DataProfFeaturesARSMode_A7465") as IListField).Value
                                      == DataProfFeaturesARSMode_A7465_Lov.ID_NONSERVER.Key)
                        {
                            (rec.GetField("DataProfFeaturesARSMode_A7465") as IListField).Value
                                = DataProfFeaturesARSMode_A7465_Lov.ID_DISABLED.Key;
                        }
                    }
                }
            }
        }

        /// <summary>
        ///     This is for the records that were added in R02 and R03 CPS for SR 151 to data profiles.
        ///     In older CPS they are not available. So after upgrade their default values must set appropriately
        /// </summary>
        /// <param name="doc"> </param>
        private static void PostUpgradeCodeplugProccessingForDataProfile(IBLDocument doc)
        {
            // Applies to codeplugs with main version below 3.
            if (FixupUtility.GetCodeplugMainVersion(doc) < 3)
            {
                IRecSet recset = doc.Root.GetRecSetOfTopLevel("DataProfiles");
                if (recset == null)
                {
                    return;
                }

                foreach (IRecord rec in recset)
                {
                    (rec.GetField("DataConfigDataProfRandomHoldOffTime_A36552") as IBoolField).Value
                        = (rec.GetField("DataConfigDataProfRandomHoldOffTime_A36552") as IBoolField).Default;

                    // if DACList or TrunkingGroupIDList does not have enough records, then add records
                    IRecSet dacListRecset = rec.GetChild("DACList") as IRecSet;
                    if (dacListRecset != null)
                    {
                        // The DAC list is topped up to at least 16 entries and the trunking group
                        // list to at least 8; longer lists are left as they are.
                        while (dacListRecset.TotalNum < 16)
                        {
                            dacListRecset.AppendRecordsWiChildSet(1);
                        }
                    }

                    IRecSet trunkingGrpRecset = rec.GetChild("TrunkingGroupIDList") as IRecSet;

                    if (trunkingGrpRecset != null)
                    {
                        while (trunkingGrpRecset.TotalNum < 8)
                        {
                            trunkingGrpRecset.AppendRecordsWiChildSet(1);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
