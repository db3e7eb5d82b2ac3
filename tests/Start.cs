/*
 * Runs the program's commands in-process, capturing everything Program.Run writes, and writes test
 * inputs to temp files whose paths are passed as command arguments. Image builds a small ASTRO25
 * document with one protection-info record holding the given flash code, secure partition version
 * and product identifier.
 */
using System.IO;
using Example;

namespace Tests
{
    /// <summary>Runs the start's commands as the program does, on input files written by the test.</summary>
    public static class Start
    {
        public static (int Code, string Output) Run(params string[] args)
        {
            StringWriter output = new StringWriter();
            // Output goes to a StringWriter instead of the console, so tests can parse it after
            // the run.
            int code = Program.Run(args, output);
            return (code, output.ToString());
        }

        public static string File(string content)
        {
            // GetTempFileName creates a new empty file with a unique name, which is then
            // overwritten with the content.
            string path = Path.GetTempFileName();
            System.IO.File.WriteAllText(path, content);
            return path;
        }

        public static string Image(string flashCode, string securePartition, string productId)
        {
            return File("<CPDocument ProductFamily=\"ASTRO25\" CodeplugVersion=\"R12.00.00\"><Block Name=\"RAD_PROTECTION_INFO_CDA\"><Record ItemType=\"3001\" ItemId=\"1\">"
                + "<Field Name=\"RadInfoGeneralModelNumber_A8539\" Value=\"TESTMODEL\" />"
                + "<Field Name=\"RadInfoFLASHportFLASHcode_A8132\" Value=\"" + flashCode + "\" />"
                + "<Field Name=\"RadInfoLabtoolSecurePartitionVersionNumber_A9076\" Value=\"" + securePartition + "\" />"
                + "<Field Name=\"RadInfoLabtoolProductModelIdentifier_A37178\" Value=\"" + productId + "\" />"
                + "</Record></Block></CPDocument>");
        }
    }
}
