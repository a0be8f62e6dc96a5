/*
 * Exercises the measurement's eight settings through a fresh MeasurementHost per test. It covers
 * their defaults as read back from the session and the range checks Edit applies. It also covers
 * the rule that sweep time can be edited only while auto sweep time is off, and the repeated
 * offset groups whose count comes from the session.
 */
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tdscdma.Sem.Tests
{
    /// <summary>The measurement's settings and its offset configuration.</summary>
    public class SettingsTests
    {
        private readonly MeasurementHost host = new MeasurementHost(new MeasurementFactory(), new InstrumentSession());

        [Fact]
        public void CreateAttributesGivesTheEightSettingsWithTheirDefaults()
        {
            // SemAveragingType defaults to a long (0L) while the count and thread settings are
            // ints; dictionary equality compares boxed values with Equals, so each literal's type
            // must match what GetValue returns or the test fails.
            var expected = new Dictionary<string, object>
            {
                { "MeasurementEnabled", false }, { "AutoSweepTimeEnabled", true }, { "SemSweepTime", 0.00066 },
                { "SemAveragingEnabled", false }, { "SemAveragingCount", 10 }, { "SemAveragingType", 0L },
                { "SemAllTracesEnabled", true }, { "NumberOfAnalysisThreads", 1 },
            };

            Assert.Equal(expected, this.host.Measurement.CreateAttributes().ToDictionary(attribute => attribute.Tag, attribute => attribute.GetValue(this.host.Session)));
        }

        [Fact]
        public void MeasurementEnabledAttributeIsTheEnableAttributeAtItsIdentifier()
        {
            // Writing true at identifier 7372800 and reading it back through the property shows
            // the property reads the live session value rather than its default of false.
            this.host.Session.SetValue("TDSCDMASignal0", 7372800, true);

            Assert.Same(this.host.AttributeDictionary["MeasurementEnabled"], this.host.Measurement.MeasurementEnabledAttribute);
            Assert.Equal(true, this.host.Measurement.MeasurementEnabledAttribute.GetValue(this.host.Session));
        }

        [Fact]
        public void EditsOutsideTheirRangesAreRefused()
        {
            // Auto sweep time is turned off first because SemSweepTime refuses edits while it is
            // on; without this step, both sweep time checks below would fail for that reason
            // instead of for range.
            this.host.Edit("AutoSweepTimeEnabled", false, out _);

            // Each pair probes one bound: the averaging count accepts 1 but not 0, the thread
            // count accepts 10 but not 11, and sweep time accepts 0 but not a negative value.
            Assert.False(this.host.Edit("SemAveragingCount", 0, out _));
            Assert.True(this.host.Edit("SemAveragingCount", 1, out _));
            Assert.False(this.host.Edit("NumberOfAnalysisThreads", 11, out _));
            Assert.True(this.host.Edit("NumberOfAnalysisThreads", 10, out _));
            Assert.False(this.host.Edit("SemSweepTime", -0.001, out _));
            Assert.True(this.host.Edit("SemSweepTime", 0, out _));
        }

        [Fact]
        public void SweepTimeIsEditableOnlyWhileAutoSweepTimeIsOff()
        {
            Assert.False(this.host.Edit("SemSweepTime", 0.001, out _));

            Assert.True(this.host.Edit("AutoSweepTimeEnabled", false, out _));
            Assert.True(this.host.Edit("SemSweepTime", 0.001, out _));
            Assert.Equal(0.001, this.host.AttributeDictionary["SemSweepTime"].GetValue(this.host.Session));
        }

        [Fact]
        public void OffsetCollectionHoldsAGroupPerOffsetThatTheInstrumentCounts()
        {
            IRepeatedAttributesCollection offsets = this.host.AttributeCollectionDictionary["SemNumberOfOffsets"];
            List<IRepeatedAttributeGroup> groups = offsets.GetGroups(this.host.Session).ToList();

            // The session's starting state yields three groups, and selector strings count from
            // zero, so groups[1] carries semOffset1.
            Assert.Equal(3, groups.Count);
            Assert.Equal(
                new[] { "SemOffsetStartFrequency", "SemOffsetStopFrequency", "SemOffsetRBW", "SemOffsetRBWFilterType", "SemOffsetBandwidthIntegral" },
                groups[1].Attributes.Select(attribute => attribute.Tag));
            Assert.All(groups[1].Attributes, attribute => Assert.Equal("TDSCDMASignal0/semOffset1", attribute.SelectorString));

            // GetGroups reads the count from the session on each call, so writing 2 at this
            // identifier shrinks the list from three groups to two.
            this.host.Session.SetValue("TDSCDMASignal0", 7372811, 2);
            Assert.Equal(2, offsets.GetGroups(this.host.Session).Count());
        }
    }
}
