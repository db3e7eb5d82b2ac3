using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Core.Interface;
namespace ASTRO.RadioFeatures.CompileLogic.Fixups
{
    /// <summary>
    /// ASTRO25 UCL Fixups for UnPacking
    /// </summary>
    [OperationLogic]   // OperationLogic for configurator operation in priority
    public class UCL_UnpackingFixups
    {
        #region RemoveSpaceForDisplayIDAfterPack
        /// <summary>
        /// In UCL_PackingFixups, for text version of ID, the values for 
        /// "Individual ID", "Phone Number", "MDC 1200 Primary ID", and 
        /// MDC 1200 Secondary ID parameters, 
        /// space was added in unpacking, after executing fixup here, 
        /// remove the space which is used for UI diaplay.
        /// </summary>
        /// <param name="doc">The document to access config options</param>
        public static void RemoveSpaceForDisplayIDAfterPack(IBLDocument doc, IFixupService sender)
        {
            // Nothing need to be done here for R02.01. It is a PAEG limitation.
        }
        #endregion RemoveSpaceForDisplayIDAfterPack
        #region UCL_UnpackingLogic
        /// <summary>
        /// Reverses the default records added while packing.
        /// </summary>
        public static void UCL_Unpack_Handling(IBLDocument doc)
        {
			RemoveDefaultRecordForUCL(doc);
        }
        #endregion UCL_UnpackingLogic
        #region Private_UCL_Util_Methods
        /// <summary>
        /// There're default unified call list types for user to select.
        /// Those default unified call list types are initialized when software is
        /// loaded, and they don't really refer to entries in the UCL lists.
        /// The default settings for unified call list item are Individual type,
        /// target id = 0,display id = "0000".  When adding new unified call list type,
        /// we check whether there's a default one that matches the new one; if there
        /// is, we don't increase the reference count for the default one, so that it
        /// won't be bothering users.
        /// If there isn't, we add a new record in the UCL list.
        /// </summary>
        /// <param name="doc">The BLDocument</param>
        private static void RemoveDefaultRecordForUCL(IBLDocument doc)
        {
            // Each list is checked with its own ID field; a zero or empty value marks the default
            // record.
            RemoveDefaultRecords(doc, "ASTRO25TrunkingIDList", "UclAstro25Trk_IndividualID_A00013");
            RemoveDefaultRecords(doc, "TypeIITrunkingIDList", "UclT2Trk_IndividualID_A00019");
            RemoveDefaultRecords(doc, "ASTROConventionalIDList", "UclAstroCnv_IndividualID_A00024");
            RemoveDefaultRecords(doc, "MDCConventionalIDList", "UclMDCCnv_PrimaryID_A00030");
            RemoveDefaultRecords(doc, "PhoneNumberList", "UclPhone_PhoneNumber_A00033");

            // Runs last, after the default list records are gone.
            RemoveEmptyContact(doc);
        }

        /// <summary>
        /// Remove the default record in UCL lists. If the record, i.e. the IRecord
        /// object, doesn't exist, nothing is done.
        /// </summary>
        /// <param name="doc">BLDocument</param>
        /// <param name="setName">Name of the UCL record set</param>
        /// <param name="validateFieldName">Name of the field to be checked to see whether
        /// it has default value</param>
        private static void RemoveDefaultRecords(IBLDocument doc, string setName, string validateFieldName)
        {
            // Only the first contact is searched, the one that holds the packing defaults.
            IRecord contactRecord = doc.Root.GetRecSetOfTopLevel("Contact")[0];
            IRecSet uclSet = contactRecord.GetRecSetFromSelf(setName);

            List<IRecord> invalidRecords = new List<IRecord>();

            foreach (IRecord record in uclSet)
            {
                // Deletions are collected first, because removing records during the foreach would
                // upset the iterator.
                if (IsDefaultUCLNode(record, validateFieldName)) 
                {
                    // We should not directly remove the node since it will cause
                    // problem for the record set iterator that we are currently
                    // using.
                    invalidRecords.Add(record);
                }
            }

            // Because there's only at most 1 invalid recrod here, we don't have 
            // performance problem.
            uclSet.DelRecords(invalidRecords);
        }

        /// <summary>
        /// Checks whether the given record contains default, hereby invalid value,
        /// for the field.
        /// </summary>
        /// <param name="record">The record</param>
        /// <param name="validateFieldName">The field name to validate</param>
        /// <returns>True is the field of the record is default; false otherwise</returns>
        private static bool IsDefaultUCLNode(IRecord record, string validateFieldName)
        {
            IIntegerField ifield = record.GetField(validateFieldName) as IIntegerField;
            IStrField sfield = record.GetField(validateFieldName) as IStrField;
            // The field can be an integer or a string; a zero integer or an empty string counts as
            // the default.
            if ((ifield != null && ifield.Value == 0) || (sfield != null && sfield.Value == string.Empty))
            {
                return true;
            }
            return false;
        }

        #endregion
        #region RemoveEmptyContact
        /// <summary>
        /// Remove empty contact and the Unified Call List Item which is referring to
        /// the empty contact.
        /// </summary>
        /// <param name="doc">BLDocument</param>
        private static void RemoveEmptyContact(IBLDocument doc)
        {
            List<IRecord> emptyContacts = new List<IRecord>();
            List<IRecord> emptyUCLs = new List<IRecord>();

            IRecSet contactSet = doc.Root.GetRecSetOfTopLevel("Contact");
            IRecSet uclSet = doc.Root.GetRecSetOfTopLevel("UnifiedCallList")[0].GetRecSetFromSelf("UnifiedCallListItem");
            foreach (IRecord record in contactSet)
            {
                if (string.IsNullOrEmpty((record.GetField("UclGen_ContactAlias_A00009") as IStrField).Value))
                {
                    emptyContacts.Add(record);
                    // Pairs each contact with the call list item at the same record number,
                    // relying on the two sets keeping the same order.
                    emptyUCLs.Add(uclSet[record.RecNum]);
                }
            }

            // Call list items are deleted before their contacts, and both go as batches after the
            // loop so the iteration is not disturbed.
            uclSet.DelRecords(emptyUCLs);
            contactSet.DelRecords(emptyContacts);
        }
        #endregion RemoveEmptyContact
    }
}
