// The start: plays the host's part for the compile plug-in and prints what came back.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using ASTRO.RadioFeatures.CompileLogic;
using BL.Compile.Host;
using BL.Compile.Interface;
using BL.Compile.Model;
using BL.Core.Model;
using BL.RFHooks;
using Pritatro.Common.Communication.Pba;
using Pritatro.CommonCPS.Server.CommonDBConstants;

namespace Example
{
    public class Program
    {
        /// <summary>
        /// Returns the exit code of Run, with the console as the output.
        /// </summary>
        public static int Main(string[] args)
        {
            return Run(args, Console.Out);
        }

        /// <summary>Runs one command; an error in the input prints one line and gives 1.</summary>
        public static int Run(string[] args, TextWriter output)
        {
            // Trace messages raised while the command runs go to the same writer as the results.
            // The finally block removes the listener again, so repeated calls to Run in one
            // process do not stack listeners.
            TraceListener trace = new TextWriterTraceListener(output);
            Trace.Listeners.Add(trace);
            try
            {
                // The settings are loaded first because both the callback service and the fixup
                // service are built from them. Print later reads Messages from this same fixup
                // instance.
                HostSettings settings = HostSettings.Load();
                ICallbackService service = new StandInCallbackService(settings);
                FixupService fixups = new FixupService(settings);
                ASTROCompileManager manager = new ASTROCompileManager();
                CompileEngine engine = new CompileEngine(typeof(ASTROCompileManager).Assembly, manager, service, fixups);
                // With no arguments the command is empty and falls to the default case. That
                // throws, so the catch prints one error line and Run returns 1.
                string command = args.Length > 0 ? args[0] : "";
                // Operands after the command; each case reads its own from here.
                string[] rest = args.Skip(1).ToArray();
                switch (command)
                {
                    case "registry":
                        // Prints one "kind: count" line per entry of the engine's registry.
                        foreach (KeyValuePair<string, int> kind in engine.Registry.Counts())
                        {
                            output.WriteLine(kind.Key + ": " + kind.Value);
                        }
                        break;
                    case "partition":
                        foreach (string arg in rest)
                        {
                            int number;
                            // An operand that parses as an invariant-culture integer is looked up
                            // as a partition value and printed as a PartitionType. A leading sign
                            // is allowed, so "-5" also counts as a number. Any other text is
                            // looked up as a partition name, and its value is printed.
                            if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                            {
                                output.WriteLine(arg + " -> " + (PartitionType)manager.GetPartitionNameByValue(ProductFamily.ASTRO25, number));
                            }
                            else
                            {
                                output.WriteLine(arg + " -> " + manager.GetPartitionValueByName(ProductFamily.ASTRO25, arg));
                            }
                        }
                        break;
                    case "mvo":
                        {
                            // Need throws "missing argument" when no operand is given; otherwise
                            // the first operand is the PBA file path.
                            PbaObject pba = PbaObject.Load(Need(rest, 1)[0]);
                            // If the manager returns another entry type, the cast throws. The
                            // catch reports it like any other error.
                            ASTROMVOEntryExt entry = (ASTROMVOEntryExt)manager.BuildMVOEntryFromPBA(FamilyOf(pba), pba, service, null);
                            output.WriteLine("ModelNumber: " + entry.ModelNumber);
                            output.WriteLine("FlashCode: " + entry.FlashCode);
                            output.WriteLine("Version: " + entry.Version);
                            output.WriteLine("SecurePartitionVersion: " + entry.SecuirtyPartitionVersion);
                            // An empty option list prints "(none enabled)" instead of an empty
                            // line.
                            output.WriteLine("Options: " + (entry.Options.Count == 0 ? "(none enabled)" : string.Join(",", entry.Options)));
                            output.WriteLine("ProductIdentifier: " + entry.ProductIdentifier);
                        }
                        break;
                    case "mvo-cp":
                        {
                            ASTROMVOEntry entry = (ASTROMVOEntry)manager.BuildMVOEntryFromCPDocument(CPXml.Load(Need(rest, 1)[0]), service);
                            output.WriteLine("ModelNumber: " + entry.ModelNumber);
                            output.WriteLine("Version: " + entry.Version);
                        }
                        break;
                    case "versions":
                        foreach (string version in Need(rest, 1))
                        {
                            output.WriteLine(version + ": decompile " + manager.IsSupportedCPVersionForDecompile(ProductFamily.ASTRO25, version, service)
                                + ", compile " + manager.IsSupportedCPVersionForCompile(ProductFamily.ASTRO25, version, service)
                                + ", legacy without layout " + manager.IsSupportedLegacyCPVersionWoLayout(ProductFamily.ASTRO25, version, service));
                        }
                        break;
                    case "block-types":
                        {
                            PbaObject pba = PbaObject.Load(Need(rest, 1)[0]);
                            // Operands after the file path are block types. A non-numeric one
                            // makes int.Parse throw, which ends the command with an error line.
                            List<int> types = rest.Skip(1).Select(t => int.Parse(t, CultureInfo.InvariantCulture)).ToList();
                            bool result = manager.ValidateCodeplugBlockType(FamilyOf(pba), types, pba, service);
                            // The list is printed after the call, so it shows its contents as they
                            // stand then.
                            output.WriteLine("returned " + result + "; block types: " + string.Join(" ", types));
                        }
                        break;
                    case "unpack":
                        {
                            BLDocument doc = BLXml.Load(Need(rest, 1)[0]);
                            // The optional second operand names a CP document to unpack with;
                            // without it, null is passed.
                            engine.Unpack(doc, rest.Length > 1 ? CPXml.Load(rest[1]) : null);
                            // Printed after Unpack, so the document and fixup messages reflect
                            // what the engine did.
                            Print(doc, fixups, output);
                        }
                        break;
                    case "pack":
                        {
                            BLDocument doc = BLXml.Load(Need(rest, 1)[0]);
                            CPDocument cp = (CPDocument)engine.Pack(doc);
                            Print(doc, fixups, output);
                            // When Pack gives no CP document, only the BL document and messages
                            // are printed.
                            if (cp != null)
                            {
                                output.WriteLine(CPXml.Write(cp).ToString());
                                if (rest.Length > 1)
                                {
                                    // An optional second operand is a path where the CP XML is
                                    // also saved.
                                    CPXml.Write(cp).Save(rest[1]);
                                }
                            }
                        }
                        break;
                    default:
                        throw new ArgumentException("unknown command '" + command + "'; commands: registry, partition, mvo, mvo-cp, versions, block-types, unpack, pack");
                }
                return 0;
            }
            catch (Exception e)
            {
                // An exception that carries a "where" entry in its Data gets that value appended
                // in parentheses.
                output.WriteLine("error: " + e.GetType().Name + ": " + e.Message + (e.Data.Contains("where") ? " (" + e.Data["where"] + ")" : ""));
                return 1;
            }
            finally
            {
                // Flush before removal so buffered trace text reaches the output.
                trace.Flush();
                Trace.Listeners.Remove(trace);
            }
        }

        /// <summary>
        /// Returns the same array unchanged when it holds at least count items, and throws
        /// ArgumentException otherwise.
        /// </summary>
        private static string[] Need(string[] args, int count)
        {
            if (args.Length < count)
            {
                throw new ArgumentException("missing argument");
            }
            return args;
        }

        /// <summary>
        /// Reads the ProductFamily attribute on the root of the PBA image; when the attribute is
        /// absent, ASTRO25 is assumed.
        /// </summary>
        private static ProductFamily FamilyOf(PbaObject pba)
        {
            string family = (string)pba.Image.Root.Attribute("ProductFamily");
            return family == null ? ProductFamily.ASTRO25 : BLXml.ParseFamily(family);
        }

        /// <summary>
        /// Writes the document as XML, then one "message:" line per fixup message.
        /// </summary>
        private static void Print(BLDocument doc, FixupService fixups, TextWriter output)
        {
            output.WriteLine(BLXml.Write(doc).ToString());
            foreach (string message in fixups.Messages)
            {
                output.WriteLine("message: " + message);
            }
        }
    }
}
