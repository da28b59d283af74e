/*
 * Checks that strToDecimal parses a decimal string and falls back to 0 both for text it cannot
 * read and for null.
 */
using Atlantic_Project.Utils;
using Xunit;

namespace Atlantic_Project.Tests
{
    public class App_Utils_Tests
    {
        [Fact]
        public void strToDecimal_reads_a_number_and_gives_0_for_anything_else()
        {
            Assert.Equal(12.5m, App_Utils.strToDecimal("12.5"));
            Assert.Equal(0m, App_Utils.strToDecimal("twelve"));
            Assert.Equal(0m, App_Utils.strToDecimal(null));
        }
    }
}
