/*
 * Checks the measurement's single trace, which is also its default visible trace. The trace is
 * available only while both the measurement and all traces are enabled. Each fetched point pairs
 * the spectrum, absolute mask and relative mask values with a frequency spread across the start
 * and stop settings.
 */
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tdscdma.Sem.Tests
{
    /// <summary>The SEM trace.</summary>
    public class TraceTests
    {
        private readonly MeasurementHost host = new MeasurementHost(new MeasurementFactory(), new InstrumentSession());

        [Fact]
        public void TraceGivesTheSpectrumAndMasksOverTheModesFrequenciesWhileEnabled()
        {
            ITrace trace = Assert.Single(this.host.Traces);
            Assert.Equal(this.host.Traces, this.host.Measurement.DefaultVisibleTraces);
            this.host.Edit("StartFrequency", -1e6, out _);
            this.host.Edit("StopFrequency", 1e6, out _);
            this.host.Session.SetTrace("TDSCDMASignal0/TDSCDMAResult0", "Spectrum", new float[] { -60, -10, -61 });
            this.host.Session.SetTrace("TDSCDMASignal0/TDSCDMAResult0", "AbsoluteMask", new float[] { -40, 0, -41 });
            this.host.Session.SetTrace("TDSCDMASignal0/TDSCDMAResult0", "RelativeMask", new float[] { -30, 10, -31 });

            Assert.False(trace.IsAvailable(this.host.Session, this.host.Attributes));

            this.host.Edit("MeasurementEnabled", true, out _);
            Assert.True(trace.IsAvailable(this.host.Session, this.host.Attributes));
            // The three samples land at -1e6, 0 and 1e6, spaced evenly across the 2e6 span. Each
            // tuple holds the frequency, then the spectrum, absolute mask and relative mask at
            // that index.
            Assert.Equal(new[] { (-1e6, -60f, -40f, -30f), (0.0, -10f, 0f, 10f), (1e6, -61f, -41f, -31f) }, trace.FetchPoints(this.host.Session));

            this.host.Edit("SemAllTracesEnabled", false, out _);
            Assert.False(trace.IsAvailable(this.host.Session, this.host.Attributes));
        }
    }
}
