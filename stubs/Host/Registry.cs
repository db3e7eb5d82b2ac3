// Stand-in of the missing host framework: finds the plug-in's parts by their attributes and picks
// the one that applies to a document by product family and codeplug version.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BL.Compile.Interface;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Host
{
    public class Registration
    {
        public Attribute Attribute { get; set; }
        public Type Type { get; set; }
        public MethodInfo Method { get; set; }
        public ProductFamily Family { get; set; }
        public string Version { get; set; }
        /// <summary>Registrations of one key compete; the highest version that applies wins.</summary>
        public string Key { get; set; }
    }

    public class Registry
    {
        private readonly Dictionary<Type, List<Registration>> byKind = new Dictionary<Type, List<Registration>>();

        private static readonly Type[] MethodKinds =
        {
            typeof(OperationLogicAttribute), typeof(BLRecsetResolverAttribute), typeof(CPStructureResolverAttribute),
            typeof(BLRelationshipClassifierAttribute), typeof(CPStructureClassifierAttribute),
        };

        public Registry(Assembly plugin)
        {
            foreach (Type kind in MethodKinds.Concat(new[] { typeof(BLValueConverterAttribute) }))
            {
                byKind[kind] = new List<Registration>();
            }
            foreach (Type type in plugin.GetTypes())
            {
                foreach (BLValueConverterAttribute attribute in type.GetCustomAttributes<BLValueConverterAttribute>(false))
                {
                    byKind[typeof(BLValueConverterAttribute)].Add(new Registration
                    {
                        Attribute = attribute, Type = type, Family = attribute.Family, Version = attribute.Version,
                        Key = attribute.SetName + "/" + attribute.FieldName,
                    });
                }
                foreach (Type kind in MethodKinds)
                {
                    Attribute marker = type.GetCustomAttributes(kind, false).Cast<Attribute>().FirstOrDefault();
                    if (marker == null)
                    {
                        continue;
                    }
                    foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly))
                    {
                        foreach (Attribute attribute in method.GetCustomAttributes(kind, false))
                        {
                            byKind[kind].Add(Describe(type, method, attribute, marker));
                        }
                    }
                }
            }
        }

        private static Registration Describe(Type type, MethodInfo method, Attribute attribute, Attribute marker)
        {
            Registration registration = new Registration { Attribute = attribute, Type = type, Method = method, Version = "" };
            switch (attribute)
            {
                case OperationLogicAttribute a:
                    registration.Family = a.Family;
                    registration.Version = a.Version;
                    registration.Key = type.FullName + "." + Regex.Replace(method.Name, "_[0-9]{6}$", "");
                    break;
                case BLRecsetResolverAttribute a:
                    registration.Family = a.Family == ProductFamily.None ? ((BLRecsetResolverAttribute)marker).Family : a.Family;
                    registration.Key = a.CPBlockName + (a.IsCPRecord ? "" : "/entry");
                    break;
                case CPStructureResolverAttribute a:
                    registration.Family = a.Family;
                    registration.Version = a.Version;
                    registration.Key = a.BLSetName;
                    break;
                case BLRelationshipClassifierAttribute a:
                    registration.Family = a.Family;
                    registration.Key = a.CPBlockName + (a.IsCPRecord ? "" : "/entry");
                    break;
                case CPStructureClassifierAttribute a:
                    registration.Family = a.Family;
                    registration.Key = a.BLSetName;
                    break;
            }
            return registration;
        }

        public IList<Registration> Of<TAttribute>() where TAttribute : Attribute
        {
            return byKind[typeof(TAttribute)];
        }

        /// <summary>Number of registrations per attribute kind.</summary>
        public IEnumerable<KeyValuePair<string, int>> Counts()
        {
            return byKind.Select(k => new KeyValuePair<string, int>(k.Key.Name.Replace("Attribute", ""), k.Value.Count));
        }

        public static bool FamilyApplies(ProductFamily registered, ProductFamily document)
        {
            const ProductFamily wildcards = ProductFamily.ALL | ProductFamily.Any | ProductFamily.DEFAULT_PRODUCT_FAMILY;
            return registered == ProductFamily.None || (registered & wildcards) != 0 || (registered & document) != 0;
        }

        /// <summary>A version of the form NN.NN.NN, else "" (the fallback).</summary>
        public static string NormalVersion(string version)
        {
            return version != null && Regex.IsMatch(version, "^[0-9]{2}\\.[0-9]{2}\\.[0-9]{2}$") ? version : "";
        }

        public static bool VersionApplies(string registered, string documentVersion)
        {
            string version = NormalVersion(registered);
            return version == "" || new BLVersion(documentVersion).CompareTo(new BLVersion(version)) >= 0;
        }

        /// <summary>Per key, the registration with the highest version that applies to the document.</summary>
        public static IEnumerable<Registration> Select(IEnumerable<Registration> registrations, ProductFamily families, string codeplugVersion)
        {
            return registrations
                .Where(r => FamilyApplies(r.Family, families) && VersionApplies(r.Version, codeplugVersion))
                .GroupBy(r => r.Key)
                .Select(g => g.OrderByDescending(r => new BLVersion(NormalVersion(r.Version)), Comparer<BLVersion>.Create((a, b) => a.CompareTo(b))).First());
        }
    }
}
