// Namespaces of the product that the plug-in imports but takes nothing from; each holds one
// placeholder type so that the imports compile.
namespace ASTRO.Utility.Configuration { public static class ConfigurationPlaceholder { } }
namespace ASTRO.ModelTiering.Special { public static class ModelTieringPlaceholder { } }
namespace ASTRO.RadioFeatures.CompileLogic.Fixups.Compile { public static class FixupsCompilePlaceholder { } }
