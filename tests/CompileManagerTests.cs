/*
 * Runs command-line commands through Start.Run, which returns an exit code and the printed text,
 * and checks partition lookups, MVO entry parsing, version gates, block-type filtering and
 * registry counts. Each test passes a command name and its arguments. Inputs that need an image
 * come from Start.Image, which takes a flash code, a version and a third field.
 */
using Xunit;

namespace Tests
{
    public class CompileManagerTests
    {
        [Fact]
        public void PartitionNumbersMapToTypesAndBack()
        {
            // Numbers map to partition names and names map back to numbers. The unknown number 999
            // falls back to SECURE, and lowercase clear matches no name, so it gives −1.
            var (code, output) = Start.Run("partition", "208", "210", "212", "999", "NWK_CONFIG", "clear");
            Assert.Equal(0, code);
            Assert.Contains("210 -> CLEAR", output);
            Assert.Contains("212 -> NWK_CONFIG", output);
            Assert.Contains("999 -> SECURE", output);
            Assert.Contains("NWK_CONFIG -> 212", output);
            Assert.Contains("clear -> -1", output);
        }

        [Fact]
        public void MvoEntryCutsTheFlashCodeAndDefaultsTheProductIdentifier()
        {
            // An 18-character flash code, version R08.00.00 and an empty third field: the code is
            // cut to 15 characters, the printed version is R12.00.00 rather than the input's, and
            // the empty identifier prints as 0.
            var (code, output) = Start.Run("mvo", Start.Image("ABCDEFGHIJKLMNOPQR", "R08.00.00", ""));
            Assert.Equal(0, code);
            // Carriage returns are removed so the newline pins the cut at exactly 15 characters.
            Assert.Contains("FlashCode: ABCDEFGHIJKLMNO\n", output.Replace("\r", ""));
            Assert.Contains("Version: R12.00.00", output);
            Assert.Contains("Options: (none enabled)", output);
            Assert.Contains("ProductIdentifier: 0", output);
        }

        [Fact]
        public void MvoEntryRejectsAShortFlashCode()
        {
            // A 10-character flash code is too short to cut to 15, so the command exits with 1.
            var (code, output) = Start.Run("mvo", Start.Image("ABCDEFGHIJ", "R08.00.00", "13"));
            Assert.Equal(1, code);
            Assert.StartsWith("error: ArgumentOutOfRangeException", output);
        }

        [Fact]
        public void VersionGatesFollowTheSettings()
        {
            var (code, output) = Start.Run("versions", "R04.00.00", "R05.00.00", "R20.00.00", "R21.00.00");
            Assert.Equal(0, code);
            Assert.Contains("R04.00.00: decompile True, compile False, legacy without layout True", output);
            Assert.Contains("R05.00.00: decompile True, compile True, legacy without layout False", output);
            Assert.Contains("R20.00.00: decompile True, compile True, legacy without layout False", output);
            Assert.Contains("R21.00.00: decompile False, compile False, legacy without layout False", output);
        }

        [Fact]
        public void BlockType903IsDroppedBelowSecurePartitionR08()
        {
            // With third field 1, block type 903 is dropped at R07.05.00 and kept at R08.00.00;
            // 900 and 905 pass in both runs.
            Assert.Contains("block types: 900 905", Start.Run("block-types", Start.Image("ABCDEFGHIJKLMNOP", "R07.05.00", "1"), "900", "903", "905").Output);
            Assert.Contains("block types: 900 903 905", Start.Run("block-types", Start.Image("ABCDEFGHIJKLMNOP", "R08.00.00", "1"), "900", "903", "905").Output);
        }

        [Fact]
        public void RegistryCountsEveryKindAndUnknownCommandsFail()
        {
            var (code, output) = Start.Run("registry");
            Assert.Equal(0, code);
            // One count per line, in this order, for each converter and resolver kind.
            Assert.Equal(new[] { "OperationLogic: 47", "BLRecsetResolver: 32", "CPStructureResolver: 34", "BLRelationshipClassifier: 3",
                "CPStructureClassifier: 2", "BLValueConverter: 286" }, output.Replace("\r", "").Trim().Split('\n'));
            // An unknown command exits with 1.
            Assert.Equal(1, Start.Run("bogus").Code);
        }
    }
}
