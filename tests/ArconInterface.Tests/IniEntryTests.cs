/*
 * Checks how an IniEntry reads the text in entryWerte: doubles with a point under any culture,
 * zero for unreadable parts, longs from whole numbers only, and comma-separated lists that keep
 * their empty items.
 */
using System.Globalization;
using System.Threading;
using ArconInterface;
using Xunit;

namespace ArconInterface.Tests
{
    public class IniEntryTests
    {
        static IniEntry Entry(string value)
        {
            IniEntry entry = new IniEntry("P1");
            entry.entryWerte = value;
            return entry;
        }

        [Fact]
        public void NumbersUseThePointWhateverTheCultureAndBadPartsReadAsZero()
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            // German uses a comma as its decimal separator, so 12.5 still reading as 12.5 shows
            // the parsing does not follow the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(12.5, Entry("12.5").GetDouble());
                Assert.Equal(0.0, Entry("abc").GetDouble());
                Assert.Equal(new double[] { 1.5, 0.0, 2.0 }, Entry("1.5,x,2").GetDoubles());
            }
            finally
            {
                // Restored in finally so a failed assert cannot leave later tests running on the
                // German culture.
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void LongReadsWholeNumbersOnlyAndListsKeepEmptyParts()
        {
            Assert.Equal(42, Entry("42").GetLong());
            // 12.5 is not a whole number, so GetLong gives 0 rather than 12.
            Assert.Equal(0, Entry("12.5").GetLong());
            Assert.Equal(new[] { "a", "", "b" }, Entry("a,,b").GetStrings());
        }
    }
}
