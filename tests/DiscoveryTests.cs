/*
 * Checks that the host finds the factory by scanning the plug-in assembly for its export
 * attribute, that the factory reports the expected names and enabled-attribute identifier, and
 * that the measurement it creates reports its names, composite support and data capture tag.
 */
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tdscdma.Sem.Tests
{
    /// <summary>The host finds the factory and creates the measurement.</summary>
    public class DiscoveryTests
    {
        [Fact]
        public void HostFindsTheFactoryByItsExportAndCreatesTheSemMeasurement()
        {
            // FindFactory takes the first type in the assembly that carries the export attribute,
            // so if more than one class were exported, the one GetTypes lists first is the one
            // these assertions test.
            IMeasurementFactory factory = MeasurementHost.FindFactory(typeof(MeasurementFactory).Assembly, out ExportMeasurementFactoryAttribute export);

            Assert.Equal(("Spectral Emission Mask", "Tdscdma"), (export.MeasurementName, export.Mode));
            Assert.Equal("Spectral Emission Mask", factory.MeasurementName);
            Assert.Equal(7372800, factory.MeasurementEnabledAttributeIdentifier);

            // The mode attributes are empty and the markers null, since the assertions below read
            // only names, the composite flag and the capture tag.
            IMeasurement measurement = factory.CreateMeasurement(new IDriverAttribute[0], null);
            Assert.Equal(("Spectral Emission Mask", "SEM", true), (measurement.Name, measurement.ShortName, measurement.SupportsCompositeMeasurement));
            Assert.Equal(new[] { "MeasurementEnabled" }, measurement.GetDataCaptureConfigurationAttributesTag());
        }
    }
}
