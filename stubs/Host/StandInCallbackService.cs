// Stand-in of the missing host framework: the callback service that the host hands to a compile manager.
using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Utility;
using Pritatro.Common.Communication.CommonUtil;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Host
{
    public class StandInCallbackService : ICallbackService
    {
        private readonly HostSettings settings;

        public StandInCallbackService(HostSettings settings)
        {
            this.settings = settings;
        }

        public IList<ICPFieldData> ExtractFieldValueFromPBA(ProductFamily productFamily, PbaObject pba, string fieldName, DeviceInfo devInfo)
        {
            return new List<ICPFieldData> { new CPFieldData(pba.FindFieldValue(fieldName)) };
        }

        /// <summary>A purchase check: no FLASH-code option is enabled here.</summary>
        public List<string> GetFPSEnabledOptions(ProductFamily productFamily, MVOEntry entry, PbaObject pba, string securityPartitionVersion, DeviceInfo devInfo)
        {
            return new List<string>();
        }

        public string GetLatestSupportedVersion(ProductFamily productFamily)
        {
            return settings.LatestVersion(productFamily);
        }

        public string GetMinimalSupportedVersion(ProductFamily productFamily)
        {
            return settings.MinimalVersion(productFamily);
        }

        public bool IsSupportedCPVersion(ProductFamily productFamily, string cpVersion)
        {
            return cpVersion.CompareVersion(GetMinimalSupportedVersion(productFamily)) >= 0
                && cpVersion.CompareVersion(GetLatestSupportedVersion(productFamily)) <= 0;
        }
    }
}
