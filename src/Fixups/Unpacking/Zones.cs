/*
 * Adjusts the top-level Zones set after a document is unpacked. The versioned entry runs the base
 * entry, which does nothing, and then refreshes channel names. When the radio's virtual options
 * turn on dynamic zone scanning, every zone with dynamic zone enabled has each of its inactive
 * channels renamed to a single space.
 */
namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    using BL.Compile.Interface;
    using BL.Core.Interface;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using System.Linq;

    [OperationLogicAttribute]
    public class Zones
    {
        [OperationLogicAttribute(
        OperationLogicType.PostUnpack,
        true,
        ProductFamily.Any,
        "",
        0)]
        [UpdatedTopSet("Zones")]
        public static void ZoneInit(IBLDocument doc, IFixupService sender)
        {
        }

        [OperationLogicAttribute(
        OperationLogicType.PostUnpack,
        true,
        ProductFamily.Any,
        "14.00.00",
        0)]
        [UpdatedTopSet("Zones")]
        public static void ZoneInit_140000(IBLDocument doc, IFixupService sender)
        {
            // The base routine runs first, so it comes before the name refresh.
            ZoneInit(doc, sender);
            RefreshDynChannelName(doc);
        }

        private static void RefreshDynChannelName(IBLDocument doc)
        {
            IRecord radioOptions = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioOptions");
            // If the options record is missing or the capability is off, no names are changed.
            if (radioOptions != null && (radioOptions.GetField("RadWideLabtoolDynamicZoneScanCapability_42749") as IBoolField).Value == true)
            {
                IRecSet zones = doc.Root.GetRecSetOfTopLevel("Zones");
                // A document without a Zones set is left untouched.
                if (zones != null)
                    foreach (IRecord zone in zones)
                    {
                        if ((zone.GetField("ZnChanCfgZoneDynamicZoneEnable_A41257") as IBoolField).Value == true)
                        {
                            IRecSet channels = zone.GetRecSetByAbsOrRelPath("Channel");
                            foreach (IRecord channel in channels)
                            {
                                // Only channels not marked active are renamed; active channels
                                // keep their names.
                                if ((channel.GetField("ChannelsActiveChannel") as IBoolField).Value != true)
                                {
                                    (channel.GetField("ZnChanCfgChannelsChannelName_A7659") as IStrField).Value = " ";
                                }
                            }
                        }
                    }
            }
        }
    }
}
