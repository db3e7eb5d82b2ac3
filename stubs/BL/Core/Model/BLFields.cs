// Stand-in of the missing host framework: the field kinds of the BL document tree.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using BL.Core.Interface;

namespace BL.Core.Model
{
    public abstract class BLField : BLNode, IField
    {
        protected BLField(BLDocument doc, string name, BLRecord record)
            : base(doc, name, record)
        {
            Applicable = true;
        }

        public object CPValue { get; set; }
        public BLRecord Record { get { return Parent as BLRecord; } }
        public override IRecSet RecSet { get { return Record == null ? null : Record.Set; } }
        public override string FullName { get { return Record.FullName + "/" + Name; } }
        public bool Applicable { get; set; }
        public bool IsTieredOutFromTopSet { get; set; }
        /// <summary>The element the field was read from (its type and schema attributes).</summary>
        public System.Xml.Linq.XElement Source { get; set; }
        /// <summary>The schema default as written in the document file.</summary>
        public string DefaultText { get; set; }
        /// <summary>The BL value as written in the document file.</summary>
        public abstract string ValueText { get; set; }

        public INode GetSibling(string name)
        {
            return Record.GetChild(name);
        }

        public void Reset(bool flag = true)
        {
            ValueText = DefaultText;
        }

        public abstract object GetFieldValue();
        public abstract void SetFieldValue(object value);

        public override void Accept(Visitor visitor)
        {
        }

        protected static string Text(object value)
        {
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class BoolField : BLField, IBoolField
    {
        public BoolField(BLDocument doc, string name, BLRecord record) : base(doc, name, record) { }

        public bool Value { get; set; }
        public bool Default { get { return DefaultText != null && bool.Parse(DefaultText); } }
        public override string ValueText { get { return Text(Value); } set { Value = value != null && bool.Parse(value); } }
        public override object GetFieldValue() { return Value; }
        public override void SetFieldValue(object value) { Value = Convert.ToBoolean(value, CultureInfo.InvariantCulture); }
    }

    public class StrField : BLField, IStrField
    {
        public StrField(BLDocument doc, string name, BLRecord record) : base(doc, name, record) { }

        public string Value { get; set; }
        public string Default { get { return DefaultText ?? ""; } }
        public override string ValueText { get { return Value; } set { Value = value ?? ""; } }
        public override object GetFieldValue() { return Value; }
        public override void SetFieldValue(object value) { Value = Text(value); }
    }

    public class IntegerField : BLField, IIntegerField
    {
        public IntegerField(BLDocument doc, string name, BLRecord record) : base(doc, name, record) { }

        public int Value { get; set; }
        public int Default { get { return DefaultText == null ? 0 : int.Parse(DefaultText, CultureInfo.InvariantCulture); } }
        public override string ValueText { get { return Text(Value); } set { Value = value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture); } }
        public override object GetFieldValue() { return Value; }
        public override void SetFieldValue(object value) { Value = Convert.ToInt32(value, CultureInfo.InvariantCulture); }
    }

    public class DecimalField : BLField, IDecimalField
    {
        public DecimalField(BLDocument doc, string name, BLRecord record) : base(doc, name, record) { }

        public decimal Value { get; set; }
        public override string ValueText { get { return Text(Value); } set { Value = value == null ? 0 : decimal.Parse(value, CultureInfo.InvariantCulture); } }
        public override object GetFieldValue() { return Value; }
        public override void SetFieldValue(object value) { Value = Convert.ToDecimal(value, CultureInfo.InvariantCulture); }
    }

    public class ListField : BLField, IListField
    {
        public ListField(BLDocument doc, string name, BLRecord record) : base(doc, name, record) { }

        public string Value { get; set; }
        public IList<KeyValuePair<int, ValueChoiceInfo>> ValueChoiceMap { get; set; }
        public override string ValueText { get { return Value; } set { Value = value ?? (ValueChoiceMap.Count > 0 ? ValueChoiceMap[0].Value.Value : ""); } }
        public override object GetFieldValue() { return Value; }
        public override void SetFieldValue(object value) { Value = Text(value); }
    }

    public class BinaryField : BLField, IBinaryField
    {
        public BinaryField(BLDocument doc, string name, BLRecord record) : base(doc, name, record) { }

        public byte[] BinValue { get; set; }
        public override string ValueText { get { return BinValue == null ? null : Convert.ToHexString(BinValue); } set { BinValue = value == null ? null : Convert.FromHexString(value); } }
        public override object GetFieldValue() { return BinValue; }
        public override void SetFieldValue(object value) { BinValue = (byte[])value; }
    }

    public class RefField : BLField, IRefField
    {
        public RefField(BLDocument doc, string name, BLRecord record) : base(doc, name, record)
        {
            ReferSets = new List<string>();
            PrependKeys = new List<string>();
        }

        public string Value { get; set; }
        public string Default { get { return DefaultText ?? ""; } }
        /// <summary>Names of the sets (top-level, or child sets of an enclosing record) it may refer to.</summary>
        public IList<string> ReferSets { get; private set; }
        public IList<string> PrependKeys { get; private set; }
        private string curReferSetType;
        public string CurReferSetType { get { return curReferSetType ?? ReferSets.FirstOrDefault(); } set { curReferSetType = value; } }
        public override string ValueText { get { return Value; } set { Value = value ?? ""; } }
        public bool IsValuePrepend { get { return Value != null && PrependKeys.Contains(Value); } }

        public IRecord SelRecord
        {
            get { return string.IsNullOrEmpty(Value) || IsValuePrepend ? null : Doc.FindRecord(Value); }
        }

        public IList<IRecord> AllAvailableRecords
        {
            get
            {
                IRecSet set = FindReferSet(CurReferSetType);
                return set == null ? new List<IRecord>() : set.ToList();
            }
        }

        /// <summary>A top-level set of that name, else a child set of the nearest enclosing record that has one.</summary>
        private IRecSet FindReferSet(string setName)
        {
            if (setName == null)
            {
                return null;
            }
            IRecSet set = GetRecSetOfTopLevel(setName);
            for (BLRecord record = Record; set == null && record != null; record = record.Set == null ? null : record.Set.Parent as BLRecord)
            {
                set = record.GetRecSetFromSelf(setName);
            }
            return set ?? (Doc.FindNode(setName) as IRecSet);
        }

        public string[] ValidChoices
        {
            get { return PrependKeys.Concat(AllAvailableRecords.Select(r => r.UUID)).ToArray(); }
        }

        public IEnumerable<object> PrependKeyValueList
        {
            get { return PrependKeys.Select((k, i) => (object)new KeyValuePair<string, int?>(k, i)).ToList(); }
        }

        public int GetItemIndexOfField()
        {
            return Array.IndexOf(ValidChoices, Value);
        }

        public override object GetFieldValue() { return Value; }
        public override void SetFieldValue(object value) { Value = Text(value); }
    }
}
