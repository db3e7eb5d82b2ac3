using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.Utility.RadioFeatures;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups
{
    /// <summary>
    /// Logic to prevent voice announcement data from becoming too large for the radio.
    /// </summary>
	[OperationLogic]
    public class VoiceAnnouncementCompileValidator
    {
        /// <summary>
        ///  Maximium total duration (in milliseconds) of all voice files combined.
        ///  The actual maximimum for actual VoiceData duration is 1*10^6 milli sec = 1000 seconds for CPS 12
        /// </summary>
        public static int MaxVoiceFilesTotalMS
        { get { return 1000000; } }
        /// <summary>
        /// The actual maximimum for actual VoiceData duration is 1*10^6 milli sec = 1000 seconds for CPS 12.
        /// </summary>
        /// <param name="doc">Document to validate</param>
        /// <param name="sender">Service that receives the validation message</param>
        [OperationLogic(OperationLogicType.Validate, true, ProductFamily.ASTRO25, ErrInstance = 0)]
        public static  void VoiceDataCumulativeMax(IBLDocument doc, IFixupService sender)
        {
            int totalDuration = 0;
            // Assumes a VoiceAnnouncementWide record exists at index 0.
            IRecSet voiceList = doc.Root.GetRecSetOfTopLevel("VoiceAnnouncementWide")[0].GetChild("VoiceAnnouncementList") as IRecSet;
            foreach (IRecord voiceRecord in voiceList)
            {
                byte[] data = (voiceRecord.GetField("VoiceFileDataInfo_A21213") as IBinaryField).BinValue;
                int duration = VAUtilities.GetVoiceDataDuration(data);
                // Durations are summed in milliseconds as int; the error is raised only when the
                // total is above the limit, so exactly 1000000 ms passes.
                totalDuration += duration;
            }
            if (totalDuration > MaxVoiceFilesTotalMS)
            {
                // The error is attached to the voice list as a whole, not to a single file.
                sender.SendMessage(voiceList, MessageLevel.Error, CPSErrorCodes.RF_VA_TOTAL_DURATION_EXCEEDED);
            }
        }
	}
}
