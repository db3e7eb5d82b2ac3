// Stand-in of the missing host framework: data exchanged between the host and a compile manager.
using System;
using System.Globalization;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace BL.Compile.Interface.DataContract
{
    /// <summary>One value of a field read from a radio image.</summary>
    public interface ICPFieldData
    {
        T GetFieldValue<T>();
        bool IsNull { get; }
    }

    /// <summary>Field value read from the text of an image file.</summary>
    public class CPFieldData : ICPFieldData
    {
        private readonly string text;

        public CPFieldData(string text)
        {
            this.text = text;
        }

        public bool IsNull { get { return string.IsNullOrEmpty(text); } }

        public T GetFieldValue<T>()
        {
            if (text == null)
            {
                return default(T);
            }
            return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Model, version and options of a radio.</summary>
    public class MVOEntry
    {
        public ProductFamily Productfamily { get; set; }
        public BLVersion Version { get; set; }
        public string IDString { get; set; }
    }
}
