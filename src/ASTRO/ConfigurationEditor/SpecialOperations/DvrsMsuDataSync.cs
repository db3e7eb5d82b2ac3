using System.Globalization;
using System.Text;
using BL.Core.Interface;

namespace ASTRO.ConfigurationEditor.SpecialOperations
{
    /// <summary>
    /// The settings that a digital vehicular repeater (DVRS) and the radio (MSU) must share: every
    /// field of the DVRSWide records and their child sets, but the stored hash itself. Their hash
    /// tells the repeater whether the radio's copy changed.
    /// </summary>
    public class DvrsMsuDataSync
    {
        private const string HashFieldName = "DVRSWideLabtoolDVRSSyncFieldsHash_A41811";
        private readonly StringBuilder fields = new StringBuilder();

        public uint HashCode { get; private set; }

        /// <summary>Collects the synchronisation fields of the document and hashes them (32-bit FNV-1a over "name=value;").</summary>
        public void Build(IBLDocument doc)
        {
            fields.Clear();
            IRecSet dvrsWide = doc.Root.GetRecSetOfTopLevel("DVRSWide");
            if (dvrsWide != null)
            {
                using (Collector collector = new Collector(fields))
                {
                    dvrsWide.Accept(collector);
                }
            }
            uint hash = 2166136261;
            foreach (byte b in Encoding.UTF8.GetBytes(fields.ToString()))
            {
                hash = unchecked((hash ^ b) * 16777619);
            }
            HashCode = hash;
        }

        private class Collector : Visitor
        {
            private readonly StringBuilder fields;

            public Collector(StringBuilder fields)
            {
                this.fields = fields;
            }

            public override void VisitField(IField field)
            {
                if (field.Name != HashFieldName)
                {
                    fields.Append(field.Name).Append('=').Append(System.Convert.ToString(field.GetFieldValue(), CultureInfo.InvariantCulture)).Append(';');
                }
            }
        }
    }
}
