using System.Linq;
using BL.Compile.Interface;
using BL.RFHooks.Attributes;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Validator
{
	[OperationLogic]  // OperationLogic for configurator operation in priority
	public class TrunkingSystemTalkgroupValidator
	{
		#region Talkgroup data must exist if TrunkingSystem is not referenced by anywhere
		/// <summary>
		/// In last release, Link-API Layer restricts Talkgroup Data must exist if TrunkingSystem
		/// is not referenced by any radio.
		/// Validation Error Message
		/// </summary>
		/// <param name="doc">The document to access config options</param>
		/// <param name="sender">Service that receives the validation message</param>
		[OperationLogic(OperationLogicType.Validate, true, ProductFamily.ASTRO25, DisplayName = "", ErrInstance = 0)]
		public static void TalkgroupDataMissedIfTrunkingSystemIsNotReferenced(IBLDocument doc, IFixupService sender)
		{
			foreach (IRecord trkSys in doc.Root.GetRecSetOfTopLevel("ASTRO25TrunkingSystem"))
			{
				// A system that no personality general-system field refers to and whose FNE still
				// has talkgroups gets a warning.
				if (trkSys.ListAllReferFields().Where(s => s.Name == "TrkPerGeneralSystem_A9237").ToList().Count == 0)
				{
					// A system with an unset FNE reference has no talkgroups to warn about.
					IRecord fneRecord = (trkSys.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField).SelRecord;
					if (fneRecord != null && fneRecord.GetRecSetFromSelf("ASTRO25FNETalkgroup").TotalNum > 0) 
					{
						sender.SendMessage(trkSys, MessageLevel.Warning, CPSErrorCodes.RF_TALKGROUP_WARNING);
					}
				}
			}
			// Type II systems follow the same rule with their own talkgroup set.
			foreach (IRecord trkSys in doc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingSystem"))
			{
				if (trkSys.ListAllReferFields().Where(s => s.Name == "TrkPerGeneralSystem_A9237").ToList().Count == 0)
				{
					IRecord fneRecord = (trkSys.GetField("TrkSysFixedNetworkEquipment_42165") as IRefField).SelRecord;
					if (fneRecord != null && fneRecord.GetRecSetFromSelf("CommonTypeIIFNETalkgroup").TotalNum > 0) 
					{
						sender.SendMessage(trkSys, MessageLevel.Warning, CPSErrorCodes.RF_TALKGROUP_WARNING);
					}
				}
			}
		}
		#endregion
	}
}
