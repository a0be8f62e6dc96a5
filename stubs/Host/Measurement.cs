// Stand-in for the host's measurement framework (not the real one): what the host asks of a
// measurement, and how a measurement lays out its result tables.
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>A measurement as the host sees it.</summary>
    public interface IMeasurement
    {
        string Name { get; }

        string ShortName { get; }

        bool SupportsCompositeMeasurement { get; }

        IDriverAttribute MeasurementEnabledAttribute { get; }

        IMeasurementSettingsPanel SettingsPanel { get; }

        IEnumerable<ITrace> DefaultVisibleTraces { get; }

        IEnumerable<IDriverAttribute> CreateAttributes();

        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        IEnumerable<IDriverAttribute> CreateResults();

        IMeasurementResultsFormatter CreateResultsFormatter();

        IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();

        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    /// <summary>The base of a measurement bound to a mode; the stand-in keeps nothing of the mode.</summary>
    public abstract class BaseMeasurement : IMeasurement
    {
        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
        }

        public abstract string Name { get; }

        public abstract string ShortName { get; }

        public abstract bool SupportsCompositeMeasurement { get; }

        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }

        public abstract IMeasurementSettingsPanel SettingsPanel { get; }

        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }

        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }

        public abstract IEnumerable<IDriverAttribute> CreateAttributes();

        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();

        public abstract IEnumerable<IDriverAttribute> CreateResults();

        public abstract IMeasurementResultsFormatter CreateResultsFormatter();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();

        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();

        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    /// <summary>Lays out repeated results as tables: groups split into subgroups, each with its columns.</summary>
    public interface IMeasurementResultsFormatter
    {
        /// <summary>Gets the subgroups of the group a result collection is filed under.</summary>
        IEnumerable<string> GetRepeatedAttributesSubgrouping(string groupIdentifier);

        /// <summary>Gets a subgroup's columns: the tag of the attribute each reads, and its header.</summary>
        IEnumerable<Tuple<string, string>> GetAttributeIdentifierAndDisplayNamePairListForSubGroup(string subGroupIdentifier);
    }

    /// <summary>The base of a measurement's results formatter.</summary>
    public abstract class BaseMeasurementResultsFormatter : IMeasurementResultsFormatter
    {
        public abstract IEnumerable<string> GetRepeatedAttributesSubgrouping(string groupIdentifier);

        public abstract IEnumerable<Tuple<string, string>> GetAttributeIdentifierAndDisplayNamePairListForSubGroup(string subGroupIdentifier);
    }
}
