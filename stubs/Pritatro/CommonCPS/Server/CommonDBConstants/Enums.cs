// Stand-in of the missing host framework: product families and partition kinds.
using System;

namespace Pritatro.CommonCPS.Server.CommonDBConstants
{
    /// <summary>
    /// Product families as bit flags. A document names several of them; a registration applies
    /// when it names ALL, Any, None or DEFAULT_PRODUCT_FAMILY, or shares a flag with the document.
    /// </summary>
    [Flags]
    public enum ProductFamily
    {
        None = 0,
        ALL = 1 << 0,
        Any = 1 << 1,
        DEFAULT_PRODUCT_FAMILY = 1 << 2,
        ASTRO = 1 << 3,
        ASTRO25 = 1 << 4,
        ASTRO25SUBSCRIBER = 1 << 5,
        ASTROEndUserEquipment = 1 << 6,
        ASTRO_UNKNOWN = 1 << 7,
        BPC = 1 << 8,
        BPCL = 1 << 9,
        IMPRES = 1 << 10,
        MOBILE = 1 << 11,
        PORTABLE = 1 << 12,
        P25 = 1 << 13,
        Pronto = 1 << 14,
        RADIO = 1 << 15,
        ThorFamily = 1 << 16,
    }

    public enum PartitionType
    {
        SECURE,
        CLEAR,
        NWK_CONFIG,
    }

    public enum PACType
    {
        NONE,
    }

    public enum DBID_PRODUCT_FAMILY_KEY
    {
        ProductFamily_Thor = ProductFamily.ThorFamily,
    }
}
