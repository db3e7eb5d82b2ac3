// Stand-in of the missing host framework: the attributes by which the host finds the plug-in's parts.
using System;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Interface
{
    public enum OperationLogicType
    {
        Fixup,
        PackingLogic,
        Validate,
        ThorProd,
        CpsPackingFixups,
        CpsUnpackingFixups,
        Both,
        Unpack,
        Custom,
        PostUnpack,
        FollowingQueueOverwritten,
        COMPILE_VALIDATOR,
    }

    /// <summary>Registers a fixup, check or validator (method) or marks a class that holds them.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class OperationLogicAttribute : Attribute
    {
        public OperationLogicAttribute()
        {
            DisplayName = "";
        }

        public OperationLogicAttribute(OperationLogicType type, bool isBLDocument, ProductFamily family, string version = "", int order = 0)
            : this()
        {
            Type = type;
            IsBLDocument = isBLDocument;
            Family = family;
            Version = version;
            Order = order;
        }

        public OperationLogicType Type { get; private set; }
        public bool IsBLDocument { get; private set; }
        public ProductFamily Family { get; private set; }
        public string Version { get; private set; }
        public int Order { get; private set; }
        public string DisplayName { get; set; }
        public int ErrInstance { get; set; }
    }

    /// <summary>Names a top-level set that a fixup changes.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class UpdatedTopSetAttribute : Attribute
    {
        public UpdatedTopSetAttribute(string topLevelSetName)
        {
            TopLevelSetName = topLevelSetName;
        }

        public string TopLevelSetName { get; private set; }
    }

    /// <summary>Binds a converter class to a BL field of a record set.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BLValueConverterAttribute : Attribute
    {
        public BLValueConverterAttribute(string setName, string fieldName)
            : this(setName, fieldName, ProductFamily.ALL, "")
        {
        }

        public BLValueConverterAttribute(string setName, string fieldName, ProductFamily family)
            : this(setName, fieldName, family, "")
        {
        }

        public BLValueConverterAttribute(string setName, string fieldName, ProductFamily family, string version)
        {
            SetName = setName;
            FieldName = fieldName;
            Family = family;
            Version = version;
        }

        public string SetName { get; private set; }
        public string FieldName { get; private set; }
        public ProductFamily Family { get; private set; }
        public string Version { get; private set; }
    }

    /// <summary>Marks an unpack resolver: CP record or list entry of a block to BL records.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class BLRecsetResolverAttribute : Attribute
    {
        public BLRecsetResolverAttribute(ProductFamily family)
        {
            Family = family;
        }

        public BLRecsetResolverAttribute(string cpBlockName)
            : this(cpBlockName, false, ProductFamily.None)
        {
        }

        public BLRecsetResolverAttribute(string cpBlockName, bool isCPRecord, ProductFamily family)
        {
            CPBlockName = cpBlockName;
            IsCPRecord = isCPRecord;
            Family = family;
        }

        public string CPBlockName { get; private set; }
        public bool IsCPRecord { get; private set; }
        public ProductFamily Family { get; private set; }
    }

    /// <summary>Marks a pack resolver: BL record of a set to CP records and list entries.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class CPStructureResolverAttribute : Attribute
    {
        public CPStructureResolverAttribute(ProductFamily family, string version)
            : this(null, family, version)
        {
        }

        public CPStructureResolverAttribute(string blSetName, ProductFamily family, string version)
        {
            BLSetName = blSetName;
            Family = family;
            Version = version;
        }

        public string BLSetName { get; private set; }
        public ProductFamily Family { get; private set; }
        public string Version { get; private set; }
    }

    /// <summary>Marks a pack-side classifier of the CP containers a BL record was packed into.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class CPStructureClassifierAttribute : Attribute
    {
        public CPStructureClassifierAttribute(ProductFamily family)
        {
            Family = family;
        }

        public CPStructureClassifierAttribute(string blSetName, ProductFamily family)
        {
            BLSetName = blSetName;
            Family = family;
        }

        public string BLSetName { get; private set; }
        public ProductFamily Family { get; private set; }
    }

    /// <summary>Marks an unpack-side set-up of the relationships between the BL records of one CP item.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class BLRelationshipClassifierAttribute : Attribute
    {
        public BLRelationshipClassifierAttribute(ProductFamily family)
        {
            Family = family;
        }

        public BLRelationshipClassifierAttribute(string cpBlockName, bool isCPRecord, ProductFamily family)
        {
            CPBlockName = cpBlockName;
            IsCPRecord = isCPRecord;
            Family = family;
        }

        public string CPBlockName { get; private set; }
        public bool IsCPRecord { get; private set; }
        public ProductFamily Family { get; private set; }
    }
}
