// Stand-in of the missing host framework: the service handed to every fixup, check and validator.
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Interface
{
    public enum MessageLevel
    {
        Error,
        Warning,
    }

    public interface IFixupService
    {
        void SendMessage(INode node, MessageLevel level, CPSErrorCodes code, params string[] args);
        bool CheckModelNumberInModelGroup(ProductFamily family, string modelNumber, string modelGroupName);
        MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc);
        void AddFixupFlag(string key, object value);
        object GetFixupFlagByKey(string key);
    }
}
