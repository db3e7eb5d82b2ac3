// Stand-in of the missing host platform: message codes of the compile checks.
namespace Pritatro.Common.CustomException
{
    public enum CPSErrorCodes
    {
        Code_QA01833,
        Code_G857,
        Code_QA02811,
        Code_QA01841,
        Code_QA01837,
        Code_QA01845,
        Code_QA01847,
        Code_QA01849,
        RF_TALKGROUP_WARNING,
        RF_VA_TOTAL_DURATION_EXCEEDED,
    }
}
