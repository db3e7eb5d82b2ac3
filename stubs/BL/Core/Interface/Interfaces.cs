// Stand-in of the missing host framework: the business-layer (BL) document model.
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Core.Interface
{
    public interface IBLDocument
    {
        INode Root { get; }
        IRecSet ConfigurationSet { get; }
        IRecSet RadioSet { get; }
        IRecord CurRadio { get; }
        string CodeplugVersion { get; }
        BLVersion CPVersion { get; }
        ProductFamily ProductLine { get; }
    }

    public interface INodePath
    {
        IRecSet GetRecSetOfTopLevel(string topLevelSetName);
        IField GetField(string fieldName);
    }

    public interface INode : INodePath
    {
        string Name { get; }
        string FullName { get; }
        INode Parent { get; }
        IBLDocument Document { get; }
        IRecSet RecSet { get; }
        INode GetChild(string childName);
        INode GetNode(string path);
        IRecord GetRadioIdentityModelOptionRecord(string topLevelSetName);
        void Accept(Visitor visitor);
    }

    public interface IRecord : INode
    {
        int RecNum { get; }
        string UUID { get; }
        IRecSet GetRecSetFromSelf(string childSetName);
        IRecSet GetRecSetByAbsOrRelPath(string path);
        IRecord GetIntraTopSetRecord(string setName);
        IList<IRefField> ListAllReferFieldsInSet(string referringSetName);
        IEnumerable<IRefField> ListAllReferFields();
    }

    public interface IRecSet : INode, IEnumerable<IRecord>
    {
        IRecord this[int index] { get; }
        int TotalNum { get; }
        int MinNum { get; }
        int DefaultNum { get; }
        int MaxNumOriginal { get; }
        int MaxPoolNum { get; }
        bool TieredOut { get; }
        IEnumerable<IRecord> Children { get; }
        void AppendRecordsWiChildSet(int count = 1);
        IRecord AppendRecordWiChildSet();
        void AppendRecordsWoChildSet(int count);
        void DelRecord(IRecord record);
        void DelRecords(IEnumerable<IRecord> records);
        void MoveRecord(int index, int offset);
    }

    public interface IRecSetInternal
    {
        IRecord InsertRecordWiChildSet(int index);
    }

    public interface IField : INode
    {
        object CPValue { get; set; }
        INode GetSibling(string name);
        void Reset(bool flag = true);
        bool Applicable { get; }
        bool IsTieredOutFromTopSet { get; }
        object GetFieldValue();
        void SetFieldValue(object value);
    }

    public interface IBoolField : IField
    {
        bool Value { get; set; }
        bool Default { get; }
    }

    public interface IStrField : IField
    {
        string Value { get; set; }
        string Default { get; }
    }

    public interface IListField : IField
    {
        string Value { get; set; }
        IList<KeyValuePair<int, ValueChoiceInfo>> ValueChoiceMap { get; }
    }

    public interface IIntegerField : IField
    {
        int Value { get; set; }
        int Default { get; }
    }

    public interface IDecimalField : IField
    {
        decimal Value { get; set; }
    }

    public interface IRefField : IField
    {
        string Value { get; set; }
        string Default { get; }
        IRecord SelRecord { get; }
        bool IsValuePrepend { get; }
        string CurReferSetType { get; set; }
        IList<IRecord> AllAvailableRecords { get; }
        string[] ValidChoices { get; }
        IList<string> PrependKeys { get; }
        IEnumerable<object> PrependKeyValueList { get; }
        int GetItemIndexOfField();
    }

    public interface IBinaryField : IField
    {
        byte[] BinValue { get; set; }
    }

    /// <summary>One choice of a list field: its key and whether this model shows it.</summary>
    public class ValueChoiceInfo
    {
        public ValueChoiceInfo(string value, bool visibility)
        {
            Value = value;
            Visibility = visibility;
        }

        public string Value { get; private set; }
        public bool Visibility { get; private set; }
    }

    public static class ValueChoiceMapExtensions
    {
        /// <summary>CP number of a choice key; -1 when the key is not a choice.</summary>
        public static int FindCPValueByStringValue(this IList<KeyValuePair<int, ValueChoiceInfo>> map, string choiceKey)
        {
            foreach (KeyValuePair<int, ValueChoiceInfo> pair in map)
            {
                if (pair.Value.Value == choiceKey)
                {
                    return pair.Key;
                }
            }
            return -1;
        }

        /// <summary>Choice key of a CP number; null when the number is not a choice.</summary>
        public static string FindStringValueByCPValue(this IList<KeyValuePair<int, ValueChoiceInfo>> map, int cpValue)
        {
            foreach (KeyValuePair<int, ValueChoiceInfo> pair in map)
            {
                if (pair.Key == cpValue)
                {
                    return pair.Value.Value;
                }
            }
            return null;
        }
    }

    /// <summary>Walks a BL tree; VisitRecSetHeader is called for every set before its records, VisitField for every field of a record before its child sets.</summary>
    public class Visitor : IDisposable
    {
        public virtual void VisitRecSetHeader(IRecSet set)
        {
        }

        public virtual void VisitField(IField field)
        {
        }

        public void Dispose()
        {
        }
    }

    public static class BLElementsConst
    {
        public static readonly KeyValuePair<string, int?> NoValidSelection = new KeyValuePair<string, int?>("NoValidSelection", null);
    }
}
