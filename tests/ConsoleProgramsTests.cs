/*
 * Runs each console tool with no arguments in a fresh folder and expects exit code 2 and its usage
 * text in the output.
 */
using Xunit;

namespace Tests
{
    public class ConsoleProgramsTests
    {
        [Theory]
        [InlineData("memconv.exe", "-plik=")]
        [InlineData("ReadOnlineCR.exe", "-lan=IP;Port")]
        [InlineData("elnip.exe", "-path=")]
        public void WithoutArgumentsPrintsUsageAndExits2(string exe, string usageText)
        {
            int rc = ProgramRun.Run(exe, "", ProgramRun.NewFolder(), out string output);
            Assert.Equal(2, rc);
            Assert.Contains(usageText, output);
        }
    }
}
