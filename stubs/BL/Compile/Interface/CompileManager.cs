// Stand-in of the missing host framework: the contract between the host and a compile manager.
using System;
using System.Collections.Generic;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Interface
{
    /// <summary>Services the host hands to a compile manager.</summary>
    public interface ICallbackService
    {
        IList<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, DeviceInfo devInfo);
        List<string> GetFPSEnabledOptions(ProductFamily productFamily, MVOEntry entry, PbaObject pba, string securityPartitionVersion, DeviceInfo devInfo);
        string GetLatestSupportedVersion(ProductFamily productFamily);
        bool IsSupportedCPVersion(ProductFamily productFamily, string cpVersion);
        string GetMinimalSupportedVersion(ProductFamily productFamily);
    }

    public abstract class CompileManager
    {
        public abstract int GetPartitionNameByValue(ProductFamily productFamily, int partValue);
        public abstract int GetPartitionValueByName(ProductFamily productFamily, string partName);
        public abstract int GetCPLayoutStdByProductFamilty(ProductFamily productFamily);
        public abstract bool IsBigEndian(ProductFamily productFamily);
        public abstract bool ChecksumValidation(ProductFamily productFamily);
        public abstract string GetModelNumberFieldName(ProductFamily productFamily);
        public abstract MVOEntry BuildMVOEntryFromPBA(ProductFamily productFamily, PbaObject pba, ICallbackService service, DeviceInfo devInfo);
        public abstract MVOEntry BuildMVOEntryFromCPDocument(ICPDocument doc, ICallbackService service);
        public abstract void ProcessAppLicense(ProductFamily productFamily, MVOEntry mvoEntry);
        public abstract List<string> GetEditableFieldList(ProductFamily productFamily);
        public abstract bool ValidateCodeplugBlockType(ProductFamily productFamily, List<Int32> blockTypeList, PbaObject pba, ICallbackService service);
        public abstract void PreUnpackFixupHandling(IBLDocument doc, ICallbackService service);
        public abstract bool IsSupportedCPVersionForDecompile(ProductFamily productFamily, string CPVersion, ICallbackService service);
        public abstract bool IsSupportedCPVersionForCompile(ProductFamily productFamily, string CPVersion, ICallbackService service);
        public abstract bool IsSupportedLegacyCPVersionWoLayout(ProductFamily productFamily, string CPVersion, ICallbackService service);
        public abstract string GetSecurityPartitionVersion(ProductFamily productFamily, PbaObject pba, DeviceInfo devInfo, ICallbackService service);
        public abstract string FormatCPVersionStrInPBA(ProductFamily productFamily, string ver);
        public abstract string ConstNamespacePrefix { get; }
        public abstract string Name { get; }
        public abstract int GetDynamicSize(ProductFamily productFamily, string version, PbaObject pba);
        protected abstract PACType pacType { get; }
        protected abstract Dictionary<PartitionType, int> GetPartitionMap(ProductFamily productFamily);
    }
}
