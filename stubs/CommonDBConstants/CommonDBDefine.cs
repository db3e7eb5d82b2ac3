// Stand-in of the missing host framework: database keys. This namespace must not declare
// ProductFamily (the plug-in imports it beside Pritatro.CommonCPS.Server.CommonDBConstants).
namespace CommonDBConstants
{
    public static class CommonDBDefine
    {
        public enum DBID_PRODUCT_FAMILY_KEY
        {
            ProductFamily_Thor = Pritatro.CommonCPS.Server.CommonDBConstants.ProductFamily.ThorFamily,
        }
    }
}
