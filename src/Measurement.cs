using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem
{
    /// <summary>
    /// Provides access to the TDSCDMA Sem measurement.
    /// </summary>
    [ExportMeasurementFactory(
        "Spectral Emission Mask",
        "Tdscdma")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>Gets the name of a new TDSCDMA Sem measurement.</summary>
        public string MeasurementName
        {
            get
            {
                // Delegates to the internal class so the factory and the measurement always report
                // the same name.
                return Internal.Measurement.MeasurementName;
            }
        }

        /// <summary>Gets the attribute identifier for the enable attribute of a TDSCDMA Sem measurement.</summary>
        public int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                return Internal.Measurement.MeasurementEnabledAttributeIdentifier;
            }
        }

        /// <summary>Creates a new TDSCDMA Sem measurement for a TDSCDMA Signal.</summary>
        /// <param name="modeAttributes">An enumerable collection containing the "driver attributes" of a TDSCDMA Signal.</param>
        /// <param name="modeMarkerCollection">A collection of markers owned by a TDSCDMA Signal.</param>
        /// <returns>Returns an instance of a TDSCDMA Sem measurement.</returns>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
            // Each call builds a new measurement bound to the given mode attributes and markers;
            // nothing is shared between instances.
            return new Internal.Measurement(modeAttributes, modeMarkerCollection);
        }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem.Internal
{
    /// <summary>Represents a TDSCDMA Sem measurement.</summary>
    internal class Measurement : BaseMeasurement
    {
        /// <summary>Gets the name of a new TDSCDMA Sem measurement.</summary>
        public static string MeasurementName
        {
            get
            {
                return Strings.SpectralEmissionMask;
            }
        }

        /// <summary>Gets the attribute identifier for the enable attribute of a TDSCDMA Sem measurement.</summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            get
            {
                // This identifier is also passed when the enable attribute is built in
                // MeasurementAttributes, so both places must keep the same value.
                return 7372800;
            }
        }

        private static readonly AttributeTag[] AttributesForDataCaptureConfiguration = { AttributeTag.MeasurementEnabled };
        private readonly IMeasurementSettingsPanel settingsPanel;

        private IDriverAttribute measurementEnabledAttribute;
        private IEnumerable<ITrace> defaultVisibleTraces;
        private readonly string measurementEnabledTag = AttributeTag.MeasurementEnabled.ToString();

        /// <summary>Initializes an instance of the <see cref="Measurement"/> class.</summary>
        /// <param name="modeAttributes">An enumerable collection of the mode (parent of the measurement) attributes.</param>
        /// <param name="modeMarkerCollection">The marker collection from the mode (parent of the measurement).</param>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
            : base(modeAttributes, modeMarkerCollection)
        {
            // The panel is created once per measurement instance, so every read of SettingsPanel
            // returns the same object.
            this.settingsPanel = new SettingsPanel();
        }

        /// <inheritdoc />
        public override string Name
        {
            get
            {
                return Measurement.MeasurementName;
            }
        }

        /// <inheritdoc />
        public override string ShortName
        {
            get
            {
                return Strings.SEM;
            }
        }

        /// <inheritdoc />
        public override bool SupportsCompositeMeasurement
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override IDriverAttribute MeasurementEnabledAttribute
        {
            // Stays null until CreateAttributes has run, because only that method assigns it.
            get { return this.measurementEnabledAttribute; }
        }

        /// <inheritdoc />
        public override IMeasurementSettingsPanel SettingsPanel
        {
            get { return this.settingsPanel; }
        }

        /// <inheritdoc />
        public override IEnumerable<ITrace> DefaultVisibleTraces
        {
            // Stays null until CreateTraces has run; afterwards every created trace counts as
            // default-visible.
            get { return this.defaultVisibleTraces; }
        }

        /// <inheritdoc />
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            // No primary results are reported through this property, so the sequence is always
            // empty.
            get { return Enumerable.Empty<IDriverAttribute>(); }
        }

        /// <inheritdoc />
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // The enable attribute is looked up by its tag in the freshly created list, so a later
            // call to CreateAttributes replaces the cached reference with the one from the newest
            // list.
            this.measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(
                attributes,
                this.measurementEnabledTag);

            return attributes;
        }

        /// <inheritdoc />
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Only the enable flag is reported, converted from AttributeTag to its string name so
            // it matches the tags the attributes are created with.
            return Measurement.AttributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <inheritdoc />
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            return MeasurementResults.CreateMeasurementResults();
        }

        /// <inheritdoc />
        public override IMeasurementResultsFormatter CreateResultsFormatter()
        {
            return new MeasurementResultsFormatter();
        }

        /// <inheritdoc />
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections()
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <inheritdoc />
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <inheritdoc />
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            // The same sequence is returned and kept, so the traces shown by default are exactly
            // the ones created here.
            IEnumerable<ITrace> createdTraces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            this.defaultVisibleTraces = createdTraces;
            return createdTraces;
        }
    }
}
