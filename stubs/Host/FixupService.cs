// Stand-in of the missing host framework: the fixup service; it collects the messages of the checks.
using System.Collections.Generic;
using BL.Compile.Interface;
using BL.Compile.Interface.DataContract;
using BL.Core.Interface;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace BL.Compile.Host
{
    public class FixupService : IFixupService
    {
        private readonly HostSettings settings;
        private readonly Dictionary<string, object> flags = new Dictionary<string, object>();

        public FixupService(HostSettings settings)
        {
            this.settings = settings;
            Messages = new List<string>();
        }

        /// <summary>Every message sent, as "Level Code node: args".</summary>
        public List<string> Messages { get; private set; }

        public void SendMessage(INode node, MessageLevel level, CPSErrorCodes code, params string[] args)
        {
            Messages.Add(level + " " + code + " " + (node == null ? "-" : node.FullName) + ": " + string.Join(", ", args ?? new string[0]));
        }

        public bool CheckModelNumberInModelGroup(ProductFamily family, string modelNumber, string modelGroupName)
        {
            return settings.IsModelInGroup(modelNumber, modelGroupName);
        }

        /// <summary>Model number of the document's radio model, its family and codeplug version.</summary>
        public MVOEntry GetMVOEntryFromBLDocument(IBLDocument doc)
        {
            IRecord model = doc.Root.GetRadioIdentityModelOptionRecord("VirtualRadioModel") ?? doc.CurRadio;
            IField number = model == null ? null : model.GetField("RadInfoGeneralModelNumber_A8539");
            return new MVOEntry { Productfamily = doc.ProductLine, Version = doc.CPVersion, IDString = number == null ? null : number.GetFieldValue() as string };
        }

        public void AddFixupFlag(string key, object value)
        {
            flags[key] = value;
        }

        public object GetFixupFlagByKey(string key)
        {
            object value;
            return flags.TryGetValue(key, out value) ? value : null;
        }
    }
}
