// Stand-in of the missing host framework: the converters of reference fields. A reference field's
// BL value is the UUID of the record it selects or one of its prepended keys; its CP value is a
// ReferenceValue: the record (ReferRecord) or the prepended choice (IsPrependValue) with its index
// in the codeplug's list. The "none" reference is a prepended index 0 with a null item name.
using System;
using System.Linq;
using BL.Core.Interface;

namespace BL.Compile.Interface.Converters
{
    /// <summary>References whose codeplug index counts from 0: prepended choices 0.., records 0...</summary>
    public class BLRefFieldConverter : AbstractBLValueConverter
    {
        public BLRefFieldConverter()
        {
        }

        /// <summary>Index of the first prepended choice and of the first record in the codeplug.</summary>
        protected virtual int IndexBase
        {
            get { return 0; }
        }

        public override void Pack(IField dlField)
        {
            IRefField field = ConvertTo<IRefField>(dlField);
            if (!string.IsNullOrEmpty(field.Value) && field.Value != BLElementsConst.NoValidSelection.Key && !field.IsValuePrepend && field.SelRecord == null)
            {
                throw new ArgumentException(field.FullName + ": \"" + field.Value + "\" is neither a record nor a prepended choice");
            }
            Pack(field, field.SelRecord);
        }

        /// <summary>
        /// Packs a reference to selRecord; with no record, the field's prepended choice, or the
        /// none reference when it has none (empty, or BLElementsConst.NoValidSelection).
        /// </summary>
        protected void Pack(IRefField field, IRecord selRecord)
        {
            ReferenceValue value = new ReferenceValue { ResolveStatus = ResolvedStatus.Resolved };
            if (selRecord != null)
            {
                int position = field.AllAvailableRecords.IndexOf(selRecord);
                value.ReferRecord = selRecord;
                value.ReferenceIndex = (position < 0 ? selRecord.RecNum : position) + IndexBase;
            }
            else
            {
                value.IsPrependValue = true;
                value.IshItemName = IshItemName.Null;
                value.ReferenceIndex = field.IsValuePrepend ? field.PrependKeys.IndexOf(field.Value) + IndexBase : 0;
            }
            field.CPValue = value;
        }

        public override void UnPack(IField dlField)
        {
            IRefField field = ConvertTo<IRefField>(dlField);
            ReferenceValue value = field.CPValue as ReferenceValue;
            if (value == null)
            {
                throw new InvalidCastException(field.FullName + ": CP value \"" + field.CPValue + "\" is not a reference");
            }
            int index = value.ReferenceIndex - IndexBase;
            if (value.IsPrependValue)
            {
                if (index >= 0 && index < field.PrependKeys.Count)
                {
                    field.Value = field.PrependKeys[index];
                }
                else if (value.ReferenceIndex == 0 && value.IshItemName.IsNull)
                {
                    field.Reset(true);
                }
                else
                {
                    throw new ArgumentOutOfRangeException("dlField", field.FullName + ": prepended choice " + value.ReferenceIndex + " does not exist ("
                        + field.PrependKeys.Count + " prepended, first " + IndexBase + ")");
                }
            }
            else if (value.ReferRecord != null)
            {
                field.Value = value.ReferRecord.UUID;
            }
            else
            {
                IRecord record = index >= 0 ? field.AllAvailableRecords.ElementAtOrDefault(index) : null;
                if (record == null)
                {
                    throw new ArgumentOutOfRangeException("dlField", field.FullName + ": reference index " + value.ReferenceIndex + " matches no record of "
                        + field.CurReferSetType + " (first " + IndexBase + ")");
                }
                value.ReferRecord = record;
                field.Value = record.UUID;
            }
            value.ResolveStatus = ResolvedStatus.Resolved;
        }
    }

    /// <summary>References whose codeplug index counts from 1; index 0 is the none reference.</summary>
    public class OneBaseRefFieldConverter : BLRefFieldConverter
    {
        public OneBaseRefFieldConverter()
        {
        }

        protected override int IndexBase
        {
            get { return 1; }
        }
    }
}
