/*
 * Converters that move values between compile-time fields and sibling or top-level records in both
 * directions. Unpack copies hot-list call IDs, a radio-wide PIN string, voice announcement
 * references and voice file bytes into download fields. Pack wraps those bytes back into the
 * VAData record, hashes them and writes a fixed encode type. Several converters read a sibling
 * field by a hard-coded name, so the field and record names below must match the record layout.
 */
using System;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Compile.Interface.Converters;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using ASTRO.Utility.RadioFeatures;
using System.IO;
using ASTRO.RadioFeatures.Consts;
using Pritatro.CommonCPS.Server.BLL_Utility.Utilities.Logger;

namespace ASTRO.RadioFeatures.CompileLogic.BLValueConverters
{
    [BLValueConverter("PhoneHotItem", "Virtual_UclPhoneHotList_CallID_A00050", ProductFamily.ASTRO25)]
    [BLValueConverter("ASTRO25TrunkingHotItem", "Virtual_UclAstro25TrkHotList_CallID_a00038", ProductFamily.ASTRO25)]
    [BLValueConverter("ASTROConventionalHotItem", "Virtual_UclAstroCnvHotList_CallID_A00044", ProductFamily.ASTRO25)]
    [BLValueConverter("MDCConventionalHotItem", "Virtual_UclMDCCnvHotList_CallID_A00047", ProductFamily.ASTRO25)]
    [BLValueConverter("TypeIITrunkingHotItem", "Virtual_UclT2TrkHotList_CallID_A00041", ProductFamily.ASTRO25)]
    public class Virtual_UclPhoneHotList_CallID_A00050_UnpackConverter : UnpackOnlyConverter
    {
        /// <summary>
        /// Stripped from the converter's own field name to get the real sibling, e.g.
        /// "Virtual_UclPhoneHotList_CallID_A00050" becomes "UclPhoneHotList_CallID_A00050".
        /// </summary>
        private const string virtual_prefix = "Virtual_";
        public override void UnPack(BL.Core.Interface.IField dlField)
        {

            IRefField srcField = ConvertTo<IRefField>(dlField);
            string realName = dlField.Name.Replace(virtual_prefix, "");
            IRefField realField = dlField.GetSibling(realName) as IRefField;

            ReferenceValue realCPValue = realField.CPValue as ReferenceValue;

            // A resolved reference copies the real field's value; an unresolved one falls back to
            // the UUID of the record it refers to, so the virtual field still carries an
            // identifier.
            if (realCPValue.ResolveStatus == ResolvedStatus.Resolved)
            {
                srcField.Value = realField.Value;
            }
            else
            {
                srcField.Value = realCPValue.ReferRecord.UUID;
            }
        }
    }

    [BLValueConverter("Radios", "RadWideUserInformationandPINPassword_41303", ProductFamily.ASTRO25)]
    public class UserPinConverter : UnpackOnlyConverter
    {
        #region Unpack
        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            IStrField dstField = ConvertTo<IStrField>(dlField);

            // Only the first RadioWide record is read, so at least one must exist.
            IRecSet recSet = dlField.GetRecSetOfTopLevel("RadioWide");
            IStrField srcField= recSet[0].GetField("RadWideLabtoolEncryptedPINPassword_A41702") as IStrField;
            // When the source CPValue is null the destination is left unchanged.
            if (srcField.CPValue != null)
            {
                dstField.Value = srcField.CPValue as string;
            }
        }
        #endregion Unpack
    }

    public class VoiceAnnouncementRefConverter : AbstractBLValueConverter
    {
        public override void Pack(BL.Core.Interface.IField dlField)
        {
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            IRefField dstField = ConvertTo<IRefField>(dlField);
            // Finds the top-level GlobalVoiceAnnouncement record with the same UUID as the record
            // held in this field's CPValue, so that its position (RecNum) can be used.
            IRecord recFromTopLevel = null;
            foreach (IRecord rec in dstField.GetRecSetOfTopLevel("GlobalVoiceAnnouncement"))
            {
                if (rec.UUID == ((IRecord)dstField.CPValue).UUID)
                {
                    recFromTopLevel= rec;
                    break;
                }
            }

            // No matching record means the reference points outside the global list, and the
            // position lookup below cannot proceed.
            if (recFromTopLevel == null)
            {
                throw new Exception("internal error !!!");
            }

            // The global record's RecNum indexes the VoiceAnnouncementList under the first
            // VoiceAnnouncementWide record, so both lists must keep the same order; e.g. RecNum 2
            // picks the third list entry's UUID.
            IRecSet recSet=(dstField.GetRecSetOfTopLevel("VoiceAnnouncementWide"))[0].GetRecSetByAbsOrRelPath("VoiceAnnouncementList");

            dstField.Value = recSet[recFromTopLevel.RecNum].UUID;
            
        }
    }

    [BLValueConverter("VoiceAnnouncementList", "VoiceFileDataInfo_A21213", ProductFamily.ASTRO25)]
    public class VoiceDataUnpackConverter : UnpackOnlyConverter
    {
        public VoiceDataUnpackConverter()
        {
            // The bytes come from the VAData sibling, not this field's own CPValue, so the
            // inherited checkCPValueForUnpack flag is cleared.
            checkCPValueForUnpack = false;
        }
        public override void UnPack(BL.Core.Interface.IField dlField)
        {
            IBinaryField dstField = ConvertTo<IBinaryField>(dlField);

            // Reads the VoiceAnnouncementFile of the first VAData record, the same field
            // VoiceDataPackConverter fills.
            ByteArrayValue vaDataArray=((dlField.GetSibling("VAData") as IRecSet)[0].GetField("VoiceAnnouncementFile").CPValue as ByteArrayValue);
            dstField.BinValue = vaDataArray.Data.ToArray();
        }
    }

   [BLValueConverter("VAData", "VoiceAnnouncementFile", ProductFamily.ASTRO25)]
    public class VoiceDataPackConverter : PackOnlyConverter
    {

       public override void Pack(BL.Core.Interface.IField dlField)
        {
            // Walks from the VAData record set up to its parent record to reach the
            // VoiceFileDataInfo_A21213 bytes that VoiceDataUnpackConverter wrote.
            IBinaryField srcField = ConvertTo<IBinaryField>(dlField.RecSet.Parent.GetField("VoiceFileDataInfo_A21213"));
            ByteArrayValue vaDataArray = new ByteArrayValue();
            vaDataArray.Data = new MemoryStream(srcField.BinValue);
            dlField.CPValue = vaDataArray;
        }
    
    }

    [BLValueConverter("VoiceAnnouncementList", "VoiceAnnouncementHashcode", ProductFamily.ASTRO25)]
    public class VoiceDataHashcodeConverter : AbstractBLValueConverter
    {
        public VoiceDataHashcodeConverter()
        {
            checkCPValueForUnpack = false;
        }
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IIntegerField dstField = ConvertTo<IIntegerField>(dlField);

            IBinaryField srcField =dlField.GetSibling("VoiceFileDataInfo_A21213") as IBinaryField;
            // The hash covers the whole byte array; null or empty data gives 0 instead of calling
            // the hash routine.
            if (srcField.BinValue != null && srcField.BinValue.Length >0)
            {
                dstField.CPValue = VAUtilities.CalculateHashcode(srcField.BinValue, 0, srcField.BinValue.Length);
            }
            else
            {
                dstField.CPValue = 0;
            }

        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
         
        }

      
    }

    [BLValueConverter("VoiceAnnouncementList", "VoiceAnnouncementEncodeType", ProductFamily.ASTRO25)]
    public class VoiceAnnouncementEncodeTypeConverter : AbstractBLValueConverter
    {
        public VoiceAnnouncementEncodeTypeConverter()
        {
            checkCPValueForUnpack = false;
        }
        public override void Pack(BL.Core.Interface.IField dlField)
        {
            IListField dstField = ConvertTo<IListField>(dlField);

            // Every pack writes the AMR encode type, whatever the field held before.
            dstField.CPValue = VoiceAnnouncementEncodeType_Lov.ID_AMR.Value.Value;
        }

        public override void UnPack(BL.Core.Interface.IField dlField)
        {
          
        }


    }
}
