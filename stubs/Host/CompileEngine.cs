// Stand-in of the missing host framework: the engine that runs the plug-in's parts over a document,
// decompiling a codeplug into a BL document ("unpack") and compiling it back ("pack").
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using BL.Compile.Interface;
using BL.Core.Interface;
using BL.Core.Model;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Host
{
    public partial class CompileEngine
    {
        public CompileEngine(Assembly plugin, CompileManager manager, ICallbackService service, FixupService fixups)
        {
            Plugin = plugin;
            Registry = new Registry(plugin);
            Manager = manager;
            Service = service;
            Fixups = fixups;
            lovs = plugin.GetTypes().Where(t => t.Name.EndsWith("_Lov")).GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
            BLDocument.ChoiceSource = Choices;
        }

        /// <summary>The plug-in's list-of-values classes by name (the first of a name, as the types come).</summary>
        private readonly Dictionary<string, System.Type> lovs;

        public Assembly Plugin { get; private set; }
        public Registry Registry { get; private set; }
        public CompileManager Manager { get; private set; }
        public ICallbackService Service { get; private set; }
        public FixupService Fixups { get; private set; }

        /// <summary>Choices of a list field (or prepended keys of a reference) from the plug-in's "field_Lov" class.</summary>
        private IList<KeyValuePair<int, ValueChoiceInfo>> Choices(string fieldName)
        {
            System.Type lov;
            if (!lovs.TryGetValue(fieldName + "_Lov", out lov))
            {
                return null;
            }
            return lov.GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(f => f.FieldType == typeof(KeyValuePair<string, int?>))
                .Select(f => (KeyValuePair<string, int?>)f.GetValue(null))
                .Select(p => new KeyValuePair<int, ValueChoiceInfo>(p.Value ?? -1, new ValueChoiceInfo(p.Key, true)))
                .ToList();
        }

        /// <summary>Decompile: CP document (when given) into the BL document, then the unpack fixups.</summary>
        public void Unpack(BLDocument doc, ICPDocument cp)
        {
            if (cp != null)
            {
                UnpackCP(doc, cp);
            }
            Manager.PreUnpackFixupHandling(doc, Service);
            UnpackFields(doc);
            RunOperationLogic(doc, doc.Families, doc.CodeplugVersion, OperationLogicType.Unpack, OperationLogicType.PostUnpack, OperationLogicType.Fixup,
                OperationLogicType.Both, OperationLogicType.Custom, OperationLogicType.FollowingQueueOverwritten);
        }

        /// <summary>Compile: packing fixups and checks, then every field, then the CP document (returned, or null).</summary>
        public ICPDocument Pack(BLDocument doc)
        {
            RunOperationLogic(doc, doc.Families, doc.CodeplugVersion, OperationLogicType.Fixup, OperationLogicType.Both, OperationLogicType.PackingLogic);
            RunOperationLogic(doc, doc.Families, doc.CodeplugVersion, OperationLogicType.Validate, OperationLogicType.COMPILE_VALIDATOR, OperationLogicType.ThorProd);
            PackFields(doc);
            ICPDocument cp = null;
            PackCP(doc, ref cp);
            return cp;
        }

        partial void UnpackCP(BLDocument doc, ICPDocument cp);
        partial void UnpackFields(BLDocument doc);
        partial void PackFields(BLDocument doc);
        partial void PackCP(BLDocument doc, ref ICPDocument cp);

        /// <summary>
        /// Runs the operation logic of the given types that applies to the document, one per method
        /// (its versioned variants compete), in the order of their order argument.
        /// </summary>
        public void RunOperationLogic(object document, ProductFamily families, string codeplugVersion, params OperationLogicType[] types)
        {
            IEnumerable<Registration> chosen = Registry.Select(Registry.Of<OperationLogicAttribute>(), families, codeplugVersion)
                .Where(r => types.Contains(((OperationLogicAttribute)r.Attribute).Type))
                .OrderBy(r => ((OperationLogicAttribute)r.Attribute).Order);
            foreach (Registration registration in chosen.ToList())
            {
                Invoke(registration.Method, document, Fixups);
            }
        }

        /// <summary>Calls a static method of the plug-in, rethrowing what it throws as itself.</summary>
        public static object Invoke(MethodInfo method, params object[] args)
        {
            try
            {
                return method.Invoke(null, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }
    }
}
