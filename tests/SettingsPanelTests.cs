/*
 * Checks how MeasurementHost splits the SEM settings into two panel tiers. Tier one is a single
 * composite that pairs auto sweep time with the sweep time. Tier two is one list item whose Sweep
 * Time, Averaging and Offsets groups are read only when Open is called.
 */
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Tdscdma.Sem.Tests
{
    /// <summary>The settings panel's two tiers.</summary>
    public class SettingsPanelTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a fresh host and
        /// session, and values written in one test never reach another.
        /// </summary>
        private readonly MeasurementHost host = new MeasurementHost(new MeasurementFactory(), new InstrumentSession());

        [Fact]
        public void TierOneHoldsTheSweepTimeComposite()
        {
            IViewModelAttribute composite = Assert.Single(this.host.CreateTierOne());

            Assert.Equal(new[] { "AutoSweepTimeEnabled", "SemSweepTime" }, composite.Attributes.Select(attribute => attribute.Tag));
        }

        [Fact]
        public void TierTwoBuildsItsGroupsOnlyWhenOpened()
        {
            IInstrumentPanelsTierTwoListItem item = Assert.Single(this.host.CreateTierTwo());
            // The value is written before Open, so the groups built afterwards pick it up; with 2
            // written here, the Offsets group ends up with two children.
            this.host.Session.SetValue("TDSCDMASignal0", 7372811, 2);

            List<IViewModelAttribute> groups = item.Open().ToList();
            Assert.Equal(("SEM", "Spectral Emission Mask"), (item.ShortName, item.Name));
            Assert.Equal(new[] { "Sweep Time", "Averaging", "Offsets" }, groups.Select(group => group.Name));
            Assert.Equal(new[] { "AutoSweepTimeEnabled", "SemSweepTime" }, groups[0].Children.Single().Attributes.Select(attribute => attribute.Tag));
            Assert.Equal("SemAveragingCount", groups[1].Children.Single().Attributes.Single().Tag);
            Assert.Equal(2, groups[2].Children.Count());
        }
    }
}
