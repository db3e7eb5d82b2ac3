using System.Collections.Generic;
using BL.Core.Interface;
using Pritatro.Common;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace ASTRO.RadioFeatures.Utility
{
    /// <summary>
    /// Model predicates on the VirtualRadioModel identity record, and model-dependent table fixups.
    /// A model is portable when its RadInfoGeneralIsPortable flag is set (without the flag, when
    /// its product line is PORTABLE); a model that is not portable is mobile when its product line
    /// is MOBILE, so a model can be neither. "Only" excludes a product line that names both kinds.
    /// </summary>
    public static class UtilityMack
    {
        private const string IsPortableFieldName = "RadInfoGeneralIsPortable";
        private const string ModelNumberFieldName = "RadInfoGeneralModelNumber_A8539";
        private const string ProductModelIdentifierFieldName = "RadInfoLabtoolProductModelIdentifier_A37178";

        private static bool InProductLine(IRecord virtualRadioModel, ProductFamily family)
        {
            return virtualRadioModel.Document != null && (virtualRadioModel.Document.ProductLine & family) != 0;
        }

        public static bool IsPortable(this IRecord virtualRadioModel)
        {
            if (virtualRadioModel == null)
            {
                return false;
            }
            IBoolField isPortable = virtualRadioModel.GetField(IsPortableFieldName) as IBoolField;
            return isPortable != null ? isPortable.Value : InProductLine(virtualRadioModel, ProductFamily.PORTABLE);
        }

        public static bool IsPortableOnly(this IRecord virtualRadioModel)
        {
            return IsPortable(virtualRadioModel) && !InProductLine(virtualRadioModel, ProductFamily.MOBILE);
        }

        public static bool IsMobile(this IRecord virtualRadioModel)
        {
            return virtualRadioModel != null && !IsPortable(virtualRadioModel) && InProductLine(virtualRadioModel, ProductFamily.MOBILE);
        }

        public static bool IsMobileOnly(this IRecord virtualRadioModel)
        {
            return IsMobile(virtualRadioModel) && !InProductLine(virtualRadioModel, ProductFamily.PORTABLE);
        }

        /// <summary>Whether the model belongs to the FREON model group of the Thor family.</summary>
        public static bool IsFreon(this IRecord virtualRadioModel)
        {
            IStrField modelNumber = virtualRadioModel == null ? null : virtualRadioModel.GetField(ModelNumberFieldName) as IStrField;
            return modelNumber != null && MVOHandlerFactory.Instance().CheckModelNumberInModelGroup(
                (ProductFamily)CommonDBConstants.CommonDBDefine.DBID_PRODUCT_FAMILY_KEY.ProductFamily_Thor, modelNumber.Value, "ae_FREON_FOR_Code");
        }

        public static ProductModelId ProductModelID(int productModelIdentifier)
        {
            return (ProductModelId)productModelIdentifier;
        }

        public static bool IsProductModelIdEqual(ProductModelId id, int productModelIdentifier)
        {
            return ProductModelID(productModelIdentifier) == id;
        }

        public static bool IsProductModelIdEqual(ProductModelId id, IRecord virtualRadioModel)
        {
            IIntegerField identifier = virtualRadioModel == null ? null : virtualRadioModel.GetField(ProductModelIdentifierFieldName) as IIntegerField;
            return identifier != null && IsProductModelIdEqual(id, identifier.Value);
        }

        /// <summary>
        /// Pads RadioErgonomicsWide's AuxControlTable to its fixed number of rows (the set's
        /// minimum), each new row with its child sets and default values.
        /// </summary>
        public static void UpdateAuxControlTable(IBLDocument doc)
        {
            IRecSet radioErgonomicsWide = doc.Root.GetRecSetOfTopLevel("RadioErgonomicsWide");
            IRecord wide = radioErgonomicsWide == null ? null : radioErgonomicsWide[0];
            IRecSet auxControlTable = wide == null ? null : wide.GetRecSetFromSelf("AuxControlTable");
            if (auxControlTable != null && auxControlTable.TotalNum < auxControlTable.MinNum)
            {
                auxControlTable.AppendRecordsWiChildSet(auxControlTable.MinNum - auxControlTable.TotalNum);
            }
        }
    }
}
