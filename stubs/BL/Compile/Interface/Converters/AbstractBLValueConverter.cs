// Stand-in of the missing host framework: the contract of a value converter and its one-way bases.
// The host calls Pack (BL value -> the field's CP value) while compiling and UnPack (CP value ->
// BL value) while decompiling.
using System;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
    public interface IBLConverter
    {
        void Pack(IField dlField);
        void UnPack(IField dlField);
    }

    public abstract class AbstractBLValueConverter : IBLConverter
    {
        /// <summary>
        /// True: the host unpacks a field only when it has a CP value of its own. Converters whose
        /// value is derived from other fields set it false.
        /// </summary>
        protected bool checkCPValueForUnpack = true;

        protected AbstractBLValueConverter()
        {
        }

        /// <summary>What the host reads of checkCPValueForUnpack.</summary>
        public bool CheckCPValueForUnpack
        {
            get { return checkCPValueForUnpack; }
        }

        /// <summary>Set by the host for a pass: brings another field up to date and gives its BL value.</summary>
        internal Func<IField, object> OtherFieldValue { get; set; }

        public abstract void Pack(IField dlField);

        public abstract void UnPack(IField dlField);

        /// <summary>The field as the field kind T; a missing field or another kind throws, naming both.</summary>
        protected T ConvertTo<T>(IField field) where T : class
        {
            if (field == null)
            {
                throw new ArgumentNullException("field", GetType().Name + ": no field to convert (a field it needs is missing)");
            }
            T typed = field as T;
            if (typed == null)
            {
                throw new InvalidCastException(GetType().Name + ": " + field.FullName + " is not a field of kind " + typeof(T).Name);
            }
            return typed;
        }

        /// <summary>
        /// The BL value of another field; during unpack the host first unpacks that field through
        /// its own converter, if the pass has not done so yet.
        /// </summary>
        protected object GetBLValueOfOtherField(IField other)
        {
            if (other == null)
            {
                throw new ArgumentNullException("other", GetType().Name + ": the other field it reads is missing");
            }
            return OtherFieldValue != null ? OtherFieldValue(other) : other.GetFieldValue();
        }
    }

    /// <summary>Base of converters that only unpack (BL-only or derived fields); Pack does nothing.</summary>
    public abstract class UnpackOnlyConverter : AbstractBLValueConverter
    {
        protected UnpackOnlyConverter()
            : base()
        {
        }

        public override void Pack(IField dlField)
        {
        }
    }

    /// <summary>Base of converters that only pack (CP-only fields); UnPack does nothing.</summary>
    public abstract class PackOnlyConverter : AbstractBLValueConverter
    {
        protected PackOnlyConverter()
            : base()
        {
        }

        public override void UnPack(IField dlField)
        {
        }
    }
}
