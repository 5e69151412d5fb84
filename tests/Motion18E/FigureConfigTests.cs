/*
 * Writes a FigureConfig to key=value lines and reads it back under a culture whose negative sign
 * is U+2212, so every negative integer and double has to survive the text round trip.
 */
using System.Globalization;
using Motion18E.ScopeControl;
using Xunit;

namespace Tests.Motion18E
{
    public class FigureConfigTests
    {
        [Fact]
        public void ConfigLinesReadBackUnderACultureWithAUnicodeMinus()
        {
            var culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("sv-SE");
            try
            {
                // The assert shows that sv-SE really uses U+2212 and not a hyphen-minus; without
                // that, the round trip would prove nothing.
                Assert.Equal("\u2212", CultureInfo.CurrentCulture.NumberFormat.NegativeSign);
                var config = new FigureConfig { SampleRate = "62.5us", Mode = -1, Delay = -5, TriggerType = -2, LevelH = -1.5, LevelL = -0.25, TriggerAddress = "0x6041" };
                // Each line is split at its first = only, so a value containing = stays whole.
                var read = FigureConfig.FromValues(config.ToLines().Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]));
                Assert.Equal((-1, -5, -2, -1.5, -0.25, "0x6041"), (read.Mode, read.Delay, read.TriggerType, read.LevelH, read.LevelL, read.TriggerAddress));
            }
            finally
            {
                // Puts back the culture so that later code on this thread sees the usual number
                // format.
                CultureInfo.CurrentCulture = culture;
            }
        }
    }
}
