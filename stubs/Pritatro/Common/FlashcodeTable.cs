// Stand-in of the missing host framework: the FLASH-code option table of a radio model. It is a
// purchase check and stays in force: every option answers "not enabled" unless a test's own call
// to Enable turns one on for a model and FLASH code.
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Pritatro.Common
{
    public class FlashcodeTable : IDisposable
    {
        private static readonly HashSet<string> Enabled = new HashSet<string>();
        private readonly ProductFamily family;
        private string model;

        public FlashcodeTable(ProductFamily family)
        {
            this.family = family;
        }

        private static string Entry(ProductFamily family, string modelNumber, string optionCode, string flashcode)
        {
            return family + "|" + modelNumber + "|" + optionCode + "|" + flashcode;
        }

        /// <summary>For a test: the option is enabled for that model and FLASH code until the result is disposed.</summary>
        public static IDisposable Enable(ProductFamily family, string modelNumber, string optionCode, string flashcode)
        {
            string entry = Entry(family, modelNumber, optionCode, flashcode);
            lock (Enabled)
            {
                Enabled.Add(entry);
            }
            return new Enabling(entry);
        }

        private sealed class Enabling : IDisposable
        {
            private readonly string entry;

            public Enabling(string entry)
            {
                this.entry = entry;
            }

            public void Dispose()
            {
                lock (Enabled)
                {
                    Enabled.Remove(entry);
                }
            }
        }

        /// <summary>Loads the option table of a model.</summary>
        public void InitTable(string modelNumber)
        {
            model = modelNumber;
        }

        /// <summary>Whether the FLASH code enables the option on the model of the table; no option is tiered.</summary>
        public bool IsOptionEnabledInFlashcode(string optionCode, string flashcode, ref bool isTiered)
        {
            isTiered = false;
            if (model == null)
            {
                return false;
            }
            lock (Enabled)
            {
                return Enabled.Contains(Entry(family, model, optionCode, flashcode));
            }
        }

        public void Dispose()
        {
            model = null;
        }
    }
}
