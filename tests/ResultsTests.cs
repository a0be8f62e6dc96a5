/*
 * Tests the SEM results through a MeasurementHost whose session starts empty. Values are written
 * straight into the session under a selector string and an attribute identifier. They are then
 * read back through the primary results, the single offset collection and the tables its formatter
 * lays out. Results count as enabled only after MeasurementEnabled is edited to true.
 */
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tdscdma.Sem.Tests
{
    /// <summary>The primary results, the offset results and their tables.</summary>
    public class ResultsTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets a fresh host and
        /// session, and values written in one test never reach another.
        /// </summary>
        private readonly MeasurementHost host = new MeasurementHost(new MeasurementFactory(), new InstrumentSession());

        [Fact]
        public void ResultsReadTheInstrumentWhileTheMeasurementIsEnabled()
        {
            // The values are written before the measurement is enabled, so the first check shows
            // that a value in the session does not by itself enable a result.
            this.host.Session.SetValue("TDSCDMASignal0/TDSCDMAResult0", 7372841, 1);
            this.host.Session.SetValue("TDSCDMASignal0", 7372805, 1.28e6);
            this.host.Session.SetValue("TDSCDMASignal0/TDSCDMAResult0", 7372845, -10.5);

            Assert.All(this.host.Results, result => Assert.False(result.IsEnabled(this.host.Session, this.host.Attributes)));

            // The refusal text is thrown away; the assertions that follow are what show the edit
            // took effect.
            this.host.Edit("MeasurementEnabled", true, out _);
            Assert.All(this.host.Results, result => Assert.True(result.IsEnabled(this.host.Session, this.host.Attributes)));
            // The expected strings follow the order of host.Results; for example, the 1.28e6
            // written above must come out as 1280000 Hz.
            Assert.Equal(new[] { "Pass", "1280000 Hz", "-10.5 dBm" }, this.host.Results.Select(result => result.FormatValue(this.host.Session)));
        }

        [Fact]
        public void EachOffsetColumnReadsTheValueTheInstrumentHoldsForThatOffset()
        {
            var columnIdentifiers = new Dictionary<string, int[]>
            {
                { "Lower", new[] { 7372861, 7372849, 7372850, 7372852, 7372853, 7372854, 7372855, 7372856, 7372857, 7372858, 7372859, 7372860 } },
                { "Upper", new[] { 7372874, 7372862, 7372863, 7372865, 7372866, 7372867, 7372868, 7372869, 7372870, 7372871, 7372872, 7372873 } },
            };
            IRepeatedAttributesCollection offsets = this.host.ResultCollections.Single();
            this.host.Edit("MeasurementEnabled", true, out _);

            // The subgroups must be exactly Lower and Upper, in the order the dictionary's keys
            // are listed.
            Assert.Equal(columnIdentifiers.Keys, this.host.GetResultSubgroups(offsets));
            foreach (KeyValuePair<string, int[]> subgroup in columnIdentifiers)
            {
                foreach (int identifier in subgroup.Value)
                {
                    // Each identifier's value is its last two digits, for example 7372861 % 100 =
                    // 61, so every column in a subgroup holds a different value. The values are
                    // written only under OffsetResult1.
                    this.host.Session.SetValue("TDSCDMASignal0/TDSCDMAResult0/OffsetResult1", identifier, identifier % 100);
                }

                // Row index 1 is the group at OffsetResult1. Its cells follow the formatter's
                // column order, which must match the order of the identifiers listed above.
                IDriverAttribute[] row = this.host.CreateResultTable(offsets, subgroup.Key)[1];
                Assert.Equal(subgroup.Value.Select(identifier => (double)(identifier % 100)), row.Select(cell => Convert.ToDouble(cell.GetValue(this.host.Session))));
                Assert.All(row, cell => Assert.True(cell.IsEnabled(this.host.Session, this.host.Attributes)));
            }
        }

        [Fact]
        public void UnknownGroupOrSubgroupGivesNoColumns()
        {
            // An unknown group name and an unknown subgroup name must both give empty sequences
            // rather than an error.
            Assert.Empty(this.host.ResultsFormatter.GetRepeatedAttributesSubgrouping("SEM"));
            Assert.Empty(this.host.ResultsFormatter.GetAttributeIdentifierAndDisplayNamePairListForSubGroup("Middle"));
        }
    }
}
