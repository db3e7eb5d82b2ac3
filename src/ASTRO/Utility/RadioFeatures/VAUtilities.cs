using System;

namespace ASTRO.Utility.RadioFeatures
{
    /// <summary>
    /// Voice-announcement audio helpers. The audio is AMR narrow-band: an optional "#!AMR\n" header,
    /// then frames of 20 ms, each a table-of-contents byte whose bits 3 to 6 give the frame type,
    /// followed by the frame's speech bytes.
    /// </summary>
    public static class VAUtilities
    {
        private static readonly byte[] AmrHeader = { 0x23, 0x21, 0x41, 0x4D, 0x52, 0x0A };
        // Speech bytes after the table-of-contents byte, per frame type 0 to 15.
        private static readonly int[] FrameBytes = { 12, 13, 15, 17, 19, 20, 26, 31, 5, 0, 0, 0, 0, 0, 0, 0 };
        private const int FrameMilliseconds = 20;

        /// <summary>Play time in milliseconds of one announcement.</summary>
        public static int GetVoiceDataDuration(byte[] data)
        {
            if (data == null)
            {
                return 0;
            }
            int position = data.Length >= AmrHeader.Length && new ReadOnlySpan<byte>(data, 0, AmrHeader.Length).SequenceEqual(AmrHeader) ? AmrHeader.Length : 0;
            int duration = 0;
            while (position < data.Length)
            {
                position += 1 + FrameBytes[(data[position] >> 3) & 0x0F];
                duration += FrameMilliseconds;
            }
            return duration;
        }

        /// <summary>Hash of a part of the audio (0 for none), stored with it so that a change can be told.</summary>
        public static int CalculateHashcode(byte[] data, int offset, int length)
        {
            int hash = 0;
            for (int i = offset; i < offset + length; i++)
            {
                hash = unchecked(hash * 31 + data[i]);
            }
            return hash;
        }
    }
}
