// Stand-in of the missing host framework: codeplug version value.
using System;
using System.Linq;

namespace Pritatro.CommonCPS.Server.EntityModel
{
    /// <summary>A codeplug version such as "R12.01.00" or "12.01.00", compared field by field.</summary>
    public class BLVersion : IComparable<BLVersion>
    {
        private readonly int[] parts;

        public BLVersion(string version)
        {
            Text = version ?? "";
            string digits = Text.TrimStart(c => char.IsLetter(c));
            parts = digits.Split('.').Select(p => int.TryParse(p, out int n) ? n : 0).ToArray();
        }

        public string Text { get; private set; }

        public int CompareTo(BLVersion other)
        {
            int length = Math.Max(parts.Length, other.parts.Length);
            for (int i = 0; i < length; i++)
            {
                int a = i < parts.Length ? parts[i] : 0;
                int b = i < other.parts.Length ? other.parts[i] : 0;
                if (a != b)
                {
                    return a < b ? -1 : 1;
                }
            }
            return 0;
        }

        public int CompareTo_Descending(BLVersion other)
        {
            return -CompareTo(other);
        }

        public static bool operator <(BLVersion a, BLVersion b) { return a.CompareTo(b) < 0; }
        public static bool operator >(BLVersion a, BLVersion b) { return a.CompareTo(b) > 0; }

        public override string ToString() { return Text; }
    }

    static class StringTrimExtension
    {
        public static string TrimStart(this string text, Func<char, bool> drop)
        {
            int i = 0;
            while (i < text.Length && drop(text[i])) i++;
            return text.Substring(i);
        }
    }
}
