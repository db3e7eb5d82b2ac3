// Stand-in of the missing host framework: the converter step of both passes. Every BL field goes
// through the converter registered for its record set and name that applies to the document's
// families and codeplug version, else through the default converter of its field kind.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using BL.Compile.Interface;
using BL.Compile.Interface.Converters;
using BL.Core.Interface;
using BL.Core.Model;

namespace BL.Compile.Host
{
    public partial class CompileEngine
    {
        partial void UnpackFields(BLDocument doc)
        {
            ConverterPass pass = new ConverterPass(this, doc, true);
            foreach (BLField field in doc.AllFields().ToList())
            {
                pass.Unpack(field);
            }
        }

        partial void PackFields(BLDocument doc)
        {
            ConverterPass pass = new ConverterPass(this, doc, false);
            foreach (BLField field in doc.AllFields().ToList())
            {
                pass.Pack(field);
            }
        }

        private class ConverterPass
        {
            private readonly Dictionary<string, Registration> registered;
            private readonly Dictionary<Type, AbstractBLValueConverter> instances = new Dictionary<Type, AbstractBLValueConverter>();
            private readonly HashSet<IField> unpacked = new HashSet<IField>();
            /// <summary>Keys whose registrations for the document's families compete by version; the choice is traced once.</summary>
            private readonly HashSet<string> competing;
            private readonly string codeplugVersion;
            private readonly bool unpacking;

            public ConverterPass(CompileEngine engine, BLDocument doc, bool unpacking)
            {
                this.unpacking = unpacking;
                codeplugVersion = doc.CodeplugVersion;
                IList<Registration> all = engine.Registry.Of<BLValueConverterAttribute>();
                registered = Registry.Select(all, doc.Families, doc.CodeplugVersion).ToDictionary(r => r.Key);
                competing = new HashSet<string>(all.Where(r => Registry.FamilyApplies(r.Family, doc.Families))
                    .GroupBy(r => r.Key).Where(g => g.Count() > 1).Select(g => g.Key));
            }

            public AbstractBLValueConverter ConverterOf(IField field)
            {
                Registration registration;
                string key = field.RecSet == null ? null : field.RecSet.Name + "/" + field.Name;
                Type type = key != null && registered.TryGetValue(key, out registration) ? registration.Type : DefaultConverterType(field);
                if (key != null && competing.Remove(key))
                {
                    Trace.WriteLine("converter for " + key + " at " + codeplugVersion + ": " + type.Name);
                }
                AbstractBLValueConverter converter;
                if (!instances.TryGetValue(type, out converter))
                {
                    converter = (AbstractBLValueConverter)Activator.CreateInstance(type);
                    converter.OtherFieldValue = OtherFieldValue;
                    instances[type] = converter;
                }
                return converter;
            }

            private static Type DefaultConverterType(IField field)
            {
                if (field is IBoolField) return typeof(CPBoolConverter);
                if (field is IIntegerField) return typeof(CPIntegerConverter);
                if (field is IListField) return typeof(CPListConverter);
                if (field is IRefField) return typeof(BLRefFieldConverter);
                if (field is IDecimalField) return typeof(DecimalConverter);
                if (field is IBinaryField) return typeof(BinaryConverter);
                return typeof(StringConverter);
            }

            /// <summary>During unpack, another field is unpacked first (once); during pack its value is read as it is.</summary>
            private object OtherFieldValue(IField other)
            {
                if (unpacking)
                {
                    Unpack(other);
                }
                return other.GetFieldValue();
            }

            public void Unpack(IField field)
            {
                if (!unpacked.Add(field))
                {
                    return;
                }
                AbstractBLValueConverter converter = ConverterOf(field);
                if (converter.CheckCPValueForUnpack && field.CPValue == null)
                {
                    return;
                }
                Run(converter, field, "unpack", converter.UnPack);
            }

            public void Pack(IField field)
            {
                AbstractBLValueConverter converter = ConverterOf(field);
                Run(converter, field, "pack", converter.Pack);
            }

            private static void Run(AbstractBLValueConverter converter, IField field, string step, Action<IField> convert)
            {
                try
                {
                    convert(field);
                }
                catch (Exception e)
                {
                    e.Data["where"] = "converter " + converter.GetType().Name + " failed to " + step + " " + field.FullName;
                    throw;
                }
            }
        }

        /// <summary>Default of a string field: the CP value is the text.</summary>
        private class StringConverter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                dlField.CPValue = ConvertTo<IStrField>(dlField).Value;
            }

            public override void UnPack(IField dlField)
            {
                ConvertTo<IStrField>(dlField).Value = Convert.ToString(dlField.CPValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Default of a decimal field: the CP value is the boxed decimal.</summary>
        private class DecimalConverter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                dlField.CPValue = ConvertTo<IDecimalField>(dlField).Value;
            }

            public override void UnPack(IField dlField)
            {
                ConvertTo<IDecimalField>(dlField).Value = Convert.ToDecimal(dlField.CPValue, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Default of a binary field: the CP value is a ByteArrayValue of the bytes.</summary>
        private class BinaryConverter : AbstractBLValueConverter
        {
            public override void Pack(IField dlField)
            {
                byte[] bytes = ConvertTo<IBinaryField>(dlField).BinValue;
                dlField.CPValue = new ByteArrayValue { Data = new MemoryStream(bytes ?? new byte[0]) };
            }

            public override void UnPack(IField dlField)
            {
                IBinaryField field = ConvertTo<IBinaryField>(dlField);
                byte[] bytes = Numbers.Bytes(field.CPValue);
                if (bytes == null)
                {
                    throw new InvalidCastException(field.FullName + ": CP value \"" + field.CPValue + "\" is not binary");
                }
                field.BinValue = bytes;
            }
        }
    }
}
