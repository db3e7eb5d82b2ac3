using BL.Core.Interface;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    /// <summary>
    /// <instance VsrsionLikeString="3.15.00.00" id="3952">
    /// <ContactRef>Contact</ContactRef>
    /// <PackFrom>ListEntry</PackFrom>
    /// </instance>
    /// </summary>
    [BLValueConverter("ContactRef", "List Entry")]
    public class ContactRefConverter : BLRefFieldConverter
    {
        /// <summary>
        /// Overridden empty so that the base reference converter does not unpack the contact
        /// reference; only packing applies.
        /// </summary>
        public override void UnPack(IField dlField)
        {
            // nothing is unpacked for this field
        }
    }

}
