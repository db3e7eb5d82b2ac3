// Stand-in of the missing host platform: the connected device (no device here).
namespace Pritatro.Common.Communication.CommonUtil
{
    public class DeviceInfo
    {
    }
}
