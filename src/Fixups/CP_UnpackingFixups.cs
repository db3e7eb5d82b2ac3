/*
 * Rebuilds the unified call list contact master block before unpacking. Contacts named by a
 * template master record are deleted first. The code then follows the chain of contact records
 * from the head item named in the UCL config record, taking each record's next-contact reference
 * until it reaches the tail item or a reference that resolves to no record. The master block is
 * then emptied and the collected records are appended in chain order. A record whose type is the
 * master block type is appended as it is; any other record is appended as a default record and
 * filled by copying its fields and list entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BL.Compile.Interface;
using BL.Core.Interface;
using ASTRO.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server;

namespace ASTRO.RadioFeatures.CompileLogic.Fixups
{
    /// <summary>
    /// Fixups done before Unpacking CPS
    /// </summary>
    [OperationLogic]
    public class CP_UnpackingFixups
    {
        [OperationLogic(OperationLogicType.CpsUnpackingFixups, false, Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.Pronto, "", 0)]
        public static void ProcessUCLContact(ICPDocument doc, IFixupService sender)
        {
            // This runs first, so contacts named by a template master record are already deleted
            // when the chain is walked and the master block is rebuilt.
            RemoveUCLTemplateData(doc);
            ICPBlockType uclCfgCmpTypeBlkType = doc["UCL_CFG_CMP_TYPE Layout"];
            // Without the config record there is no head or tail to start from, so unpacking stops
            // with an exception.
            if (uclCfgCmpTypeBlkType.Count() == 0)
            {
                throw new Exception("missing ucl block!!");
            }
            ICPRecord uclCfgCmpTypeRec = uclCfgCmpTypeBlkType[0];
           
            ICPRefField uclHeadItem = uclCfgCmpTypeRec["UCL Head Item Name"] as ICPRefField;

            // The tail is compared by type and id, not by record reference, in the loop condition
            // below.
            IshItemName uclTailItem = (IshItemName)(uclCfgCmpTypeRec["UCL Tail Item Name"] as ICPRefField).CPValue;

            List<ICPRecord> uclList = new List<ICPRecord>();
            // The head is looked up by its item name; a name with no matching record yields null,
            // which is rejected next.
            ICPRecord nextContact = doc[(IshItemName)uclHeadItem.CPValue];

            if (nextContact == null)
            {
                throw new Exception("cannot find the referred block in pba ");
            }

            uclList.Add(nextContact);
            // The head is always collected. Each pass follows one next reference and adds the
            // record it finds, and the tail itself is included. For example, a chain head A, then
            // B, then tail C gives the list A, B, C. Because the test comes after the step, a head
            // that equals the tail still advances at least once.
            do
            {
                nextContact = GetNextContact(nextContact);
                if (nextContact == null)
                {
                    break;
                }
                uclList.Add(nextContact);
            } while (uclTailItem.Type != nextContact.IshItem.Type || uclTailItem.Id != nextContact.IshItem.Id);

            ICPBlockType UCLContactMaster = doc["UCL_CONTACT_MASTER_LIST Layout"];
            // Clearing the block first leaves it holding only the walked chain, in order.
            UCLContactMaster.RemoveAll();
            //when reaching to the NIL item , copy all the UCL contact record to the dest file
            uclList.ForEach(s => 
            {
                AddNewContact(UCLContactMaster, s); 
            });
        }
        //this method is used to copy the record
        private static void AddNewContact(ICPBlockType UCLContactMaster, ICPRecord contact)
        {
            // The record is appended as is only when its type is the one IsMasterBlkInUCLPartition
            // accepts; otherwise its contents are copied into a fresh default record.
            if (IsMasterBlkInUCLPartition(contact.IshItem.Type))
            {
                UCLContactMaster.AppendOneRecord(contact);
            }
            else
            {
                ICPRecord newcontact = UCLContactMaster.AppendOneDefaultRecord(contact);
                CopyContact(newcontact, contact);
            }     
        }
        private static void CopyContact(ICPRecord newcontact , ICPRecord contact)
        {
            CopyFieldValue(newcontact, contact);
            CopyIDList(newcontact, contact);
        }

        /// <summary>
        /// Values are copied by field name, so every field of the source must also exist by that
        /// name on the target.
        /// </summary>
        private static void CopyFieldValue(ICPFieldContainer newcontact, ICPFieldContainer contact)
        {
            foreach (ICPField item in contact)
            {
                newcontact[item.FieldName].CPValue = item.CPValue;
            }
        }

        private static void CopyIDList(ICPRecord newContact, ICPRecord oldContact)
        { 
            foreach(ICPListEntry listEntry in oldContact.CPListEntries)
            {
                // Each source entry gets a new default entry on the target, which then receives
                // the source entry's field values, so entry order is kept.
                CopyFieldValue(newContact.AppendOneDefaultListEntry(listEntry), listEntry);
            }
        }

        private static ICPRecord GetNextContact(ICPRecord nextContact)
        {
            // A next reference that names no record yields null here, which ends the chain walk in
            // ProcessUCLContact.
            return nextContact.Document[GetNextContactIshName(nextContact)];
        }

        private static IshItemName GetNextContactIshName(ICPRecord contact)
        {
            string fieldName = "Next Contact Reference";
            return (IshItemName)contact[fieldName].CPValue;
        }

        private static bool IsMasterBlkInUCLPartition(int ishType)
        {
            return ishType == 4999;
        }

        private static void RemoveUCLTemplateData(ICPDocument doc)
        { 
            //remove the first layout record in master list
            ICPRecord ucl_Master_list_rec = doc["UCL_CONTACT_MASTER_LIST Layout"].FirstOrDefault();
            // An Id of 0 marks the first master record as a template, and every contact its
            // entries name is deleted from the document; an empty master list has none.
            if (ucl_Master_list_rec != null && ucl_Master_list_rec.IshItem.Id == 0)
            {
                //objId equals 0 means this block thru out whole document is like a template
                foreach (ICPListEntry item in ucl_Master_list_rec.CPListEntries)
                {
                    // The "List Entry" field of each entry holds the item name of the contact
                    // record to delete.
                    IshItemName contactName = (IshItemName)item["List Entry"].CPValue;
                    doc.DelCPRecord(contactName);
                }
            }

        }

        
    }
}
