/*
 * Supplies the ASTRO-specific answers a compile manager needs. It maps partition codes 208, 210
 * and 212 to partition types and back, and returns fixed layout and byte-order settings. Its
 * version gates ask the callback service for the latest and the minimal supported codeplug
 * versions. Building an MVO entry pulls the model number, FLASH code, security partition version,
 * options and product identifier out of a PBA through the callback service's field extraction,
 * each time taking the first returned field. Pre-unpack fixup runs a record visitor over the BL
 * document only when its codeplug version falls below the minimal supported one.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.EntityModel;
using BL.Compile.Interface;
using BL.RFHooks;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.Common.Communication.Pba;
using Pritatro.Common.Communication.CommonUtil;
using BL.Core.Interface;
using BL.Compile.Interface.DataContract;
using BL.Utility;
using System.Globalization;

namespace ASTRO.RadioFeatures.CompileLogic {
  public class ASTROCompileManager : CompileManager {
    #region CompileManager implementation

    public override int GetPartitionNameByValue(ProductFamily productFamily,int partValue)
    {
        // Starts as SECURE, so any value other than 210 or 212, for example 0 or 209, also comes
        // back as SECURE rather than failing.
        PartitionType partitionType = PartitionType.SECURE;

        switch (partValue)
        {
            case 208:
                partitionType = PartitionType.SECURE;//SECURE        
                break;
            case 210:
                partitionType = PartitionType.CLEAR;//CLEAR
                break;
            case 212:
                partitionType = PartitionType.NWK_CONFIG;//NWK_CONFIG
                break;
        }

            return (int)partitionType;
    }
    /// <summary>
    /// Reverse lookup through map that matches the enum's name text exactly and case-sensitively,
    /// so "CLEAR" gives 210 while "clear" or an unknown name gives -1.
    /// </summary>
    public override int GetPartitionValueByName(ProductFamily productFamily, string partName)
    {
        foreach (KeyValuePair<int,PartitionType> pair in this.map)
        {
            if (pair.Value.ToString() == partName)
            {
                return pair.Key;
            }
        }
        return -1;
    }
    public override int GetCPLayoutStdByProductFamilty(ProductFamily productFamily) {
      return 2;
    }

    public override bool IsBigEndian(ProductFamily productFamily) {
      return true;
    }

    public override bool ChecksumValidation(ProductFamily productFamily) {
      return true;
    }

    public override string GetModelNumberFieldName(ProductFamily productFamily) {
        return "RadInfoGeneralModelNumber_A8539";
    }
    /// <summary>
    ///   Builds the MVO entry from the PBA: model number, first 15 characters of the FLASH code,
    ///   codeplug version, secure partition version, enabled options and product identifier.
    /// </summary>
    /// <param name="productFamily"></param>
    /// <param name="pba"></param>
    /// <param name="service"></param>
    /// <param name="devInfo"></param>
    /// <returns></returns>
    public override MVOEntry BuildMVOEntryFromPBA(ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo) {
        // entry1 below is this same object seen as ASTROMVOEntry, so every field set through
        // either variable lands on the one instance that the method returns.
        ASTROMVOEntryExt entry = new ASTROMVOEntryExt();

        entry.Productfamily = productFamily;
        entry.Version = new BLVersion(CompileUtility.GetPbaCPVersion(pba));

      ASTROMVOEntry entry1 = entry as ASTROMVOEntry;
      entry1.ModelNumber = service.ExtractFieldValueFromPBA(productFamily, pba, GetModelNumberFieldName(productFamily), devInfo)[0].GetFieldValue<string>();
      // Expects the FLASH code text to hold at least 15 characters, since Substring throws
      // ArgumentOutOfRangeException on anything shorter.
      entry1.FlashCode = service.ExtractFieldValueFromPBA(productFamily, pba, "RadInfoFLASHportFLASHcode_A8132", devInfo)[0].GetFieldValue<string>().Substring(0, 15);

      // Replaces the version set above from GetPbaCPVersion with the PBA's own codeplug version.
      entry1.Version = new BLVersion(pba.CodeplugData.CPVersion);
      // The security partition version is read before the options because GetFPSEnabledOptions
      // takes it as an argument.
      entry.SecuirtyPartitionVersion = service.ExtractFieldValueFromPBA(productFamily, pba, "RadInfoLabtoolSecurePartitionVersionNumber_A9076", devInfo)[0].GetFieldValue<string>();
      //new for GetMVOEntryEx of FPS
      entry1.Options = service.GetFPSEnabledOptions(productFamily, entry1, pba, entry.SecuirtyPartitionVersion, devInfo);
    
        ICPFieldData productField = service.ExtractFieldValueFromPBA(productFamily, pba, "RadInfoLabtoolProductModelIdentifier_A37178", devInfo)[0];

        // The field holds a byte written as invariant decimal text, so 12 becomes "12". A null
        // field falls back to "0".
        if (!productField.IsNull)
        {
            entry.ProductIdentifier = Convert.ToString(productField.GetFieldValue<byte>(), CultureInfo.InvariantCulture);
        }
        else
        {
            entry.ProductIdentifier  = "0";
        }

 	return entry1;
    }
    /// <summary>
    /// Reads only the first RAD_PROTECTION_INFO_CDA record. A CPValue that is not a string leaves
    /// ModelNumber null through the as cast.
    /// </summary>
    public override MVOEntry BuildMVOEntryFromCPDocument(ICPDocument doc, ICallbackService service) {
      ASTROMVOEntry entry = new ASTROMVOEntry();
      entry.Productfamily = doc.ProductFamily;
      entry.Version = new BLVersion(doc.CodeplugVersion);

      ICPRecord radInfoCDARec = doc["RAD_PROTECTION_INFO_CDA"][0];
      ICPField modelNumberField = radInfoCDARec["RadInfoGeneralModelNumber_A8539"];

      entry.ModelNumber = modelNumberField.CPValue as string;
      return entry;
    }
    public override void ProcessAppLicense(ProductFamily productFamily, MVOEntry mvoEntry) {
    }
    public override List<string> GetEditableFieldList(ProductFamily productFamily) {
      List<string> list = new List<string>();
      list.Add("RadWideUserInformationandPINPassword_41303");
      return list;
    }

    /// <summary>
    /// Removes block type 903 when the secure partition version is older than R08.00.00.
    /// </summary>
    /// <param name="productFamily"></param>
    /// <param name="blockTypeList"></param>
    /// <param name="pba"></param>
    /// <param name="service"></param>
    /// <returns></returns>
    public override bool ValidateCodeplugBlockType(ProductFamily productFamily, List<Int32> blockTypeList, PbaObject pba, ICallbackService service) 
    {
        // Passes null device info. A secure partition version ordering below R08.00.00, say
        // R07.50.00, removes the first 903 entry from the caller's list in place. The return value
        // is false either way.
        if (GlobalUtility.CompareVersion(service.ExtractFieldValueFromPBA(productFamily, pba, "RadInfoLabtoolSecurePartitionVersionNumber_A9076", null)[0].GetFieldValue<string>(), "R08.00.00") < 0)
        {
            blockTypeList.Remove(903);
        }
        return false;

    }
    public override void PreUnpackFixupHandling(IBLDocument doc, ICallbackService service) {
        // Only codeplugs older than the minimal supported version get the visitor pass, and the
        // using block disposes the visitor once the whole tree has been walked.
        if (this.IsSupportedLegacyCPVersionWoLayout(doc.ProductLine, doc.CodeplugVersion, service))
        {
            using (Helper.AddToMinRecordVisitor visitor = new Helper.AddToMinRecordVisitor())
            {
                doc.Root.Accept(visitor);
            }
        }
    }

    public override bool IsSupportedCPVersionForDecompile(ProductFamily productFamily, string CPVersion, ICallbackService service) 
    {
        string latestVersion = service.GetLatestSupportedVersion(productFamily); 
        // Equal versions count as supported, so only a version later than the latest one reported
        // is refused.
        int cmpResult = GlobalUtility.CompareVersion(CPVersion, latestVersion);
        if (cmpResult <= 0)
        {
            return true;
        }
         return false;
      }

    public override bool IsSupportedCPVersionForCompile(ProductFamily productFamily, string CPVersion, ICallbackService service)
    {
        return service.IsSupportedCPVersion(productFamily, CPVersion);
    }
    public override bool IsSupportedLegacyCPVersionWoLayout(ProductFamily productFamily, string CPVersion, ICallbackService service)
    {
        string minVersion = service.GetMinimalSupportedVersion(productFamily);
        // Strictly below the minimum, so a version equal to it is not treated as legacy.
        return GlobalUtility.CompareVersion(CPVersion, minVersion) < 0;
    }
    //return security partition version
    public override string GetSecurityPartitionVersion(ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo, ICallbackService service)
    {
        return service.ExtractFieldValueFromPBA(productFamily, pba, "RadInfoLabtoolSecurePartitionVersionNumber_A9076", devInfo)[0].GetFieldValue<string>();
    }
    public override string FormatCPVersionStrInPBA(ProductFamily productFamily, string ver)
    {
        return ver;
    }

    #endregion CompileManager implementation

    #region CPS.Server.DataPersistence.Compile implementation

    /// <summary>
    /// The prefix ends in a dot so that a constant's name can follow it directly.
    /// </summary>
    public override string ConstNamespacePrefix {
      get { return _constNamespacePrefix; }
    }
    #endregion

    #region CPS.PluginInterface implementation

    public override string Name {
      get {
        return "ASTROCompileManager";
      }
    }
    public override int GetDynamicSize(ProductFamily productFamily, string version, PbaObject pba)
    {
        return 0;
    }
    #endregion CPS.PluginInterface implementation

    #region private var
    /// <summary>
    /// Holds the same three codes as GetPartitionNameByValue, and GetPartitionValueByName reads
    /// only this dictionary.
    /// </summary>
    private Dictionary<int, PartitionType> map = new Dictionary<int, PartitionType>{
            

        {208,  PartitionType.SECURE},
        {210,  PartitionType.CLEAR},
        {212, PartitionType.NWK_CONFIG},

    };
    private const string _constNamespacePrefix = "ASTRO.RadioFeatures.CompileLogic.Consts.";
    protected override PACType pacType
    {
        get { return default(PACType); }
    }
    /// <summary>
    /// Returns null for every product family, while the code-to-type pairs live in map.
    /// </summary>
    protected override Dictionary<PartitionType, int> GetPartitionMap(ProductFamily productFamily)
    {
        return null;
    }
    #endregion private var

  } //class ASTROCompileManager
} //namespace ASTRO.RadioFeatures.CompileLogic
