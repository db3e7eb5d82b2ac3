/*
 * Gives every trunking personality record whose announcement group is 0 the value 0xFFF instead.
 * The public fixup only delegates to InitTrkPerAnnGroup, which stops early when the top-level set
 * is missing.
 */
#region

using BL.Compile.Interface;
using BL.Core.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;

#endregion

namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Unpacking
{
    [OperationLogic]
    public class CommonTypeIITrunkingPersonality
    {
        #region Public Methods and Operators

        [UpdatedTopSet("CommonTypeIITrunkingPersonality")]
        [OperationLogic(OperationLogicType.Fixup, true, ProductFamily.ASTRO25)]
        public static void CommonTypeIITrunkingPersonalityInit(IBLDocument doc, IFixupService sender)
        {
            InitTrkPerAnnGroup(doc);
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Replaces an announcement group of 0 with 0xFFF in each trunking personality.
        /// </summary>
        /// <param name="doc"> </param>
        private static void InitTrkPerAnnGroup(IBLDocument doc)
        {
            IRecSet recSet = doc.Root.GetRecSetOfTopLevel("CommonTypeIITrunkingPersonality");

            if (recSet == null)
            {
                return;
            }

            foreach (IRecord rec in recSet)
            {
                // The field is fetched with GetChild, and the cast result is used without a null
                // check.
                IIntegerField field = (rec.GetChild("TrkPerAnnouncementGroupAnnouncementGroup_A7444") as IIntegerField);
                // Only an exact 0 is replaced. Any other value, including 0xFFF itself, is kept,
                // so running the fixup twice changes nothing further.
                if (field.Value == 0)
                {
                    field.Value = 0xFFF;
                }
            }
        }

        #endregion
    }
}
