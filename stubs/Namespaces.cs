// Stand-in of the missing host framework: namespaces that the plug-in imports but takes nothing
// from; each holds one placeholder type so that the imports compile.
namespace BL.Constructor.Interface { public static class ConstructorInterfacePlaceholder { } }
namespace BL.Constructor.Service { public static class ConstructorServicePlaceholder { } }
namespace BL.Compile.Interface.Locator { public static class LocatorPlaceholder { } }
namespace BL.RFHooks.Attributes { public static class RFHooksAttributesPlaceholder { } }
namespace Pba { public static class PbaPlaceholder { } }
namespace Pritatro.CommonCPS.Server.CommonLib.Utility { public static class CommonLibUtilityPlaceholder { } }
namespace Pritatro.CommonCPS.Server.CommonLib.AmbiguityService { public static class AmbiguityServicePlaceholder { } }
namespace Pritatro.CommonCPS.Server.CommonError.ServerExceptionHandling { public static class ServerExceptionHandlingPlaceholder { } }
namespace Pritatro.CommonCPS.Server.FixUp { public static class FixUpPlaceholder { } }
namespace Pritatro.CommonCPS.Server.BLL_Utility.Utilities.Logger { public static class LoggerPlaceholder { } }
namespace Pritatro.CommonCPS.Server.Feature.FeaturesLib { public static class FeaturesLibPlaceholder { } }
namespace Pritatro.CommonCPS.Server.Feature.ConstraintLib { public static class ConstraintLibPlaceholder { } }
namespace Pritatro.CommonCPS.Server.BizLogic.SpecialConstraints { public static class SpecialConstraintsPlaceholder { } }
namespace Pritatro.CommonCPS.Common.EntityModel.EntityModel.Server { public static class EntityModelServerPlaceholder { } }
namespace CommonASK.Interface { public static class CommonASKInterfacePlaceholder { } }
namespace CommonASK.Constraint { public static class CommonASKConstraintPlaceholder { } }
