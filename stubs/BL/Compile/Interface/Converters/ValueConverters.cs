// Stand-in of the missing host framework: the value converters of plain field kinds, numbers,
// frequencies, UUIDs and IP addresses. Each rejects a value it cannot convert with an exception
// that names the field.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
    /// <summary>Bool field: the CP value is the boxed bool.</summary>
    public class CPBoolConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            dlField.CPValue = ConvertTo<IBoolField>(dlField).Value;
        }

        public override void UnPack(IField dlField)
        {
            ConvertTo<IBoolField>(dlField).Value = Convert.ToBoolean(dlField.CPValue, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Integer field: the CP value is the boxed int.</summary>
    public class CPIntegerConverter : AbstractBLValueConverter
    {
        public override void Pack(IField dlField)
        {
            dlField.CPValue = ConvertTo<IIntegerField>(dlField).Value;
        }

        public override void UnPack(IField dlField)
        {
            ConvertTo<IIntegerField>(dlField).Value = Convert.ToInt32(dlField.CPValue, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>List field: the CP value is the number of the choice in the field's choice map.</summary>
    public class CPListConverter : AbstractBLValueConverter
    {
        public CPListConverter()
            : base()
        {
        }

        public override void Pack(IField dlField)
        {
            IListField field = ConvertTo<IListField>(dlField);
            if (!field.ValueChoiceMap.Any(c => c.Value.Value == field.Value))
            {
                throw new ArgumentException(field.FullName + ": \"" + field.Value + "\" is not a choice of the field");
            }
            field.CPValue = field.ValueChoiceMap.FindCPValueByStringValue(field.Value);
        }

        public override void UnPack(IField dlField)
        {
            IListField field = ConvertTo<IListField>(dlField);
            int number = Convert.ToInt32(field.CPValue, CultureInfo.InvariantCulture);
            string choice = field.ValueChoiceMap.FindStringValueByCPValue(number);
            if (choice == null)
            {
                throw new ArgumentException(field.FullName + ": CP value " + number + " is not a choice of the field");
            }
            field.Value = choice;
        }
    }

    /// <summary>
    /// Frequency in a decimal field, in MHz (false) or kHz (true); the CP value is an int count
    /// of 5 Hz units, the unit of the radio's frequency fields (27200000 is 136 MHz, 2500 is
    /// 12.5 kHz). Pack rounds to the nearest unit; a frequency beyond the int range is rejected.
    /// </summary>
    public class CPFreqConverter : AbstractBLValueConverter
    {
        private const decimal HertzPerUnit = 5m;
        private readonly decimal hertzPerBLUnit;

        public CPFreqConverter(bool kHz)
        {
            hertzPerBLUnit = kHz ? 1000m : 1000000m;
        }

        public override void Pack(IField dlField)
        {
            IDecimalField field = ConvertTo<IDecimalField>(dlField);
            decimal units = Math.Round(field.Value * hertzPerBLUnit / HertzPerUnit, MidpointRounding.AwayFromZero);
            if (units > int.MaxValue || units < int.MinValue)
            {
                throw new OverflowException(field.FullName + ": frequency " + field.Value.ToString(CultureInfo.InvariantCulture) + " is out of the codeplug's range");
            }
            field.CPValue = (int)units;
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField field = ConvertTo<IDecimalField>(dlField);
            field.Value = Numbers.Normalize(Convert.ToInt64(field.CPValue, CultureInfo.InvariantCulture) * HertzPerUnit / hertzPerBLUnit);
        }
    }

    /// <summary>
    /// UUID text ("8-4-4-4-12" hex digits) in a string field; the CP value is the 32 hex digits
    /// (upper case), or the 16 bytes, most significant first. The nil UUID stands for an empty value.
    /// </summary>
    public class CPUUIDConverter : AbstractBLValueConverter
    {
        public CPUUIDConverter()
        {
        }

        public override void Pack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            Guid uuid;
            if (string.IsNullOrEmpty(field.Value))
            {
                uuid = Guid.Empty;
            }
            else if (!Guid.TryParse(field.Value, out uuid))
            {
                throw new FormatException(field.FullName + ": \"" + field.Value + "\" is not a UUID");
            }
            field.CPValue = uuid.ToString("N").ToUpperInvariant();
        }

        public override void UnPack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            byte[] bytes = Numbers.Bytes(field.CPValue);
            Guid uuid;
            if (bytes != null && bytes.Length == 16)
            {
                uuid = new Guid(bytes, true);
            }
            else if (!(field.CPValue is string) || !Guid.TryParseExact((string)field.CPValue, "N", out uuid))
            {
                throw new FormatException(field.FullName + ": CP value \"" + field.CPValue + "\" is not a UUID of 32 hex digits or 16 bytes");
            }
            field.Value = uuid == Guid.Empty ? "" : uuid.ToString("D");
        }
    }

    /// <summary>
    /// IPv4 address "a.b.c.d" in a string field; the CP value is the address as a 32-bit number,
    /// first section most significant (boxed long), or its 4 bytes. An empty value packs as 0.
    /// </summary>
    public class CPIPAddressConverter : AbstractBLValueConverter
    {
        private readonly int sections;

        public CPIPAddressConverter()
            : this(4)
        {
        }

        protected CPIPAddressConverter(int sections)
        {
            this.sections = sections;
        }

        public override void Pack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            long number = 0;
            if (!string.IsNullOrEmpty(field.Value))
            {
                string[] parts = field.Value.Split('.');
                if (parts.Length != sections || parts.Any(p => p.Length == 0 || p.Length > 3 || !p.All(char.IsAsciiDigit) || int.Parse(p, CultureInfo.InvariantCulture) > 255))
                {
                    throw new FormatException(field.FullName + ": \"" + field.Value + "\" is not " + sections + " dot-separated numbers from 0 to 255");
                }
                number = parts.Aggregate(0L, (n, p) => (n << 8) | byte.Parse(p, CultureInfo.InvariantCulture));
            }
            field.CPValue = number;
        }

        public override void UnPack(IField dlField)
        {
            IStrField field = ConvertTo<IStrField>(dlField);
            byte[] bytes = Numbers.Bytes(field.CPValue);
            long number;
            if (bytes != null)
            {
                if (bytes.Length != sections)
                {
                    throw new FormatException(field.FullName + ": " + bytes.Length + " bytes for an address of " + sections + " sections");
                }
                number = bytes.Aggregate(0L, (n, b) => (n << 8) | b);
            }
            else
            {
                // A 32-bit number stored as a negative int is the same address.
                number = Convert.ToInt64(field.CPValue, CultureInfo.InvariantCulture) & ((1L << (8 * sections)) - 1);
            }
            field.Value = string.Join(".", Enumerable.Range(0, sections).Select(i => ((number >> (8 * (sections - 1 - i))) & 0xFF).ToString(CultureInfo.InvariantCulture)));
        }
    }

    /// <summary>Subnet prefix "a.b.c" (a /24 network); the CP value is its 24-bit number, or 3 bytes.</summary>
    public class CPIPAddressConverterThreeSection : CPIPAddressConverter
    {
        public CPIPAddressConverterThreeSection()
            : base(3)
        {
        }
    }

    /// <summary>Integer field counted in steps of factor; the CP value is the number of steps.</summary>
    public class FactorConverterForInteger : AbstractBLValueConverter
    {
        private readonly int factor;

        public FactorConverterForInteger(int factor)
        {
            this.factor = factor;
        }

        public override void Pack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            if (field.Value % factor != 0)
            {
                throw new ArgumentException(field.FullName + ": " + field.Value + " is not a multiple of " + factor);
            }
            field.CPValue = field.Value / factor;
        }

        public override void UnPack(IField dlField)
        {
            IIntegerField field = ConvertTo<IIntegerField>(dlField);
            field.Value = checked(Convert.ToInt32(field.CPValue, CultureInfo.InvariantCulture) * factor);
        }
    }

    /// <summary>
    /// Decimal field on a scale with an offset: BL = offset + CP * step / divisor, e.g. (0, 10, 1)
    /// for tenths, (37.5, 1, 7.5) for 37.5 plus steps of 7.5. Pack rejects a value between steps.
    /// </summary>
    public class FactorConverterForFloatNumber : AbstractBLValueConverter
    {
        private readonly decimal offset;
        private readonly decimal divisor;
        private readonly decimal step;

        public FactorConverterForFloatNumber(double offset, double divisor, double step)
        {
            this.offset = (decimal)offset;
            this.divisor = (decimal)divisor;
            this.step = (decimal)step;
        }

        public override void Pack(IField dlField)
        {
            IDecimalField field = ConvertTo<IDecimalField>(dlField);
            decimal steps = (field.Value - offset) * divisor / step;
            decimal whole = Math.Round(steps, MidpointRounding.AwayFromZero);
            if (Math.Abs(steps - whole) > 0.000001m || whole > int.MaxValue || whole < int.MinValue)
            {
                throw new ArgumentException(field.FullName + ": " + field.Value.ToString(CultureInfo.InvariantCulture) + " is not "
                    + Numbers.Normalize(offset).ToString(CultureInfo.InvariantCulture) + " plus a whole number of steps of "
                    + Numbers.Normalize(step / divisor).ToString(CultureInfo.InvariantCulture));
            }
            field.CPValue = (int)whole;
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField field = ConvertTo<IDecimalField>(dlField);
            field.Value = Numbers.Normalize(offset + Convert.ToDecimal(field.CPValue, CultureInfo.InvariantCulture) * step / divisor);
        }
    }

    /// <summary>
    /// Fixed-point decimal field of at most precision digits, decimals of them after the point;
    /// the CP value is the number times 10^decimals. Pack rounds to the decimals and rejects a
    /// number of more digits.
    /// </summary>
    public class FloatNumberConverter : AbstractBLValueConverter
    {
        private readonly int precision;
        private readonly int decimals;

        public FloatNumberConverter(int precision, int decimals)
        {
            this.precision = precision;
            this.decimals = decimals;
        }

        private decimal Scale
        {
            get { return (decimal)Math.Pow(10, decimals); }
        }

        public override void Pack(IField dlField)
        {
            IDecimalField field = ConvertTo<IDecimalField>(dlField);
            decimal number = Math.Round(field.Value * Scale, MidpointRounding.AwayFromZero);
            if (Math.Abs(number) >= (decimal)Math.Pow(10, precision))
            {
                throw new OverflowException(field.FullName + ": " + field.Value.ToString(CultureInfo.InvariantCulture) + " has more than " + precision + " digits");
            }
            field.CPValue = (int)number;
        }

        public override void UnPack(IField dlField)
        {
            IDecimalField field = ConvertTo<IDecimalField>(dlField);
            field.Value = Numbers.Normalize(Convert.ToDecimal(field.CPValue, CultureInfo.InvariantCulture) / Scale);
        }
    }

    internal static class Numbers
    {
        /// <summary>The same number without trailing zeros after the point (2.50 -> 2.5).</summary>
        public static decimal Normalize(decimal value)
        {
            return value / 1.0000000000000000000000000000m;
        }

        /// <summary>The bytes of a binary CP value, or null for any other value.</summary>
        public static byte[] Bytes(object cpValue)
        {
            if (cpValue is byte[] bytes)
            {
                return bytes;
            }
            ByteArrayValue array = cpValue as ByteArrayValue;
            return array == null ? null : (array.Data == null ? new byte[0] : array.Data.ToArray());
        }
    }
}
