// Stand-in for the host application (not the real one): it finds a measurement plug-in, gives it a
// mode with a start and a stop frequency, and joins what the measurement offers as the host does.
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>A measurement with everything it offers, bound to an instrument session.</summary>
    public sealed class MeasurementHost
    {
        /// <summary>Creates the mode's attributes, then the measurement and everything it offers.</summary>
        public MeasurementHost(IMeasurementFactory factory, InstrumentSession session)
        {
            this.Session = session;
            List<IDriverAttribute> modeAttributes = new List<IDriverAttribute>
            {
                CreateModeFrequencyAttribute(1, "Start Frequency", AttributeTag.StartFrequency),
                CreateModeFrequencyAttribute(2, "Stop Frequency", AttributeTag.StopFrequency),
            };
            this.Measurement = factory.CreateMeasurement(modeAttributes, null);
            List<IDriverAttribute> settings = modeAttributes.Concat(this.Measurement.CreateAttributes()).ToList();
            this.Results = this.Measurement.CreateResults().ToList();
            this.Attributes = settings.Concat(this.Results).ToList();
            this.AttributeDictionary = settings.ToDictionary(attribute => attribute.Tag);
            this.AttributeCollectionDictionary = this.Measurement.CreateAttributeCollections().ToDictionary(collection => collection.CountAttribute.Tag);
            this.ResultCollections = this.Measurement.CreateResultCollections().ToList();
            this.ResultsFormatter = this.Measurement.CreateResultsFormatter();
            this.Traces = this.Measurement.CreateTraces(settings, this.ResultCollections, null).ToList();
        }

        public InstrumentSession Session { get; }

        public IMeasurement Measurement { get; }

        public List<IDriverAttribute> Results { get; }

        /// <summary>Gets the mode's, the measurement's and the results' attributes, where state checkers look tags up.</summary>
        public List<IDriverAttribute> Attributes { get; }

        /// <summary>Gets the mode's and the measurement's attributes by tag.</summary>
        public Dictionary<string, IDriverAttribute> AttributeDictionary { get; }

        /// <summary>Gets the measurement's repeated collections by the tag of their count attribute.</summary>
        public Dictionary<string, IRepeatedAttributesCollection> AttributeCollectionDictionary { get; }

        public List<IRepeatedAttributesCollection> ResultCollections { get; }

        public IMeasurementResultsFormatter ResultsFormatter { get; }

        public List<ITrace> Traces { get; }

        /// <summary>Finds the class marked as a measurement factory in a plug-in assembly and creates it.</summary>
        public static IMeasurementFactory FindFactory(Assembly plugin, out ExportMeasurementFactoryAttribute export)
        {
            Type factoryType = plugin.GetTypes().First(type => type.GetCustomAttribute<ExportMeasurementFactoryAttribute>() != null);
            export = factoryType.GetCustomAttribute<ExportMeasurementFactoryAttribute>();
            return (IMeasurementFactory)Activator.CreateInstance(factoryType);
        }

        /// <summary>Makes a user's edit of the attribute with the tag, or says why not.</summary>
        public bool Edit(string tag, object value, out string refusal)
        {
            return AttributeUtility.GetAttributeFromTag(this.Attributes, tag).TryEdit(this.Session, this.Attributes, value, out refusal);
        }

        /// <summary>Builds the settings panel's tier one.</summary>
        public IEnumerable<IViewModelAttribute> CreateTierOne()
        {
            return this.Measurement.SettingsPanel.CreateTier1ViewModelAttributes(new SettingsPanelBuilder(this.Session), this.AttributeDictionary, this.AttributeCollectionDictionary);
        }

        /// <summary>Builds the settings panel's tier two list.</summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwo()
        {
            return ((IMeasurementSettingsPanelMultipleMeasurements)this.Measurement.SettingsPanel).CreateTierTwoListItems(new SettingsPanelBuilder(this.Session), this.AttributeDictionary, this.AttributeCollectionDictionary);
        }

        /// <summary>Asks the results formatter for the subgroups of the folder the collection's count is filed under.</summary>
        public IEnumerable<string> GetResultSubgroups(IRepeatedAttributesCollection resultCollection)
        {
            return this.ResultsFormatter.GetRepeatedAttributesSubgrouping(resultCollection.CountAttribute.Folder);
        }

        /// <summary>Lays a subgroup out as a table: a row per group, in each column the attribute its tag finds there, else null.</summary>
        public List<IDriverAttribute[]> CreateResultTable(IRepeatedAttributesCollection resultCollection, string subgroup)
        {
            List<Tuple<string, string>> columns = this.ResultsFormatter.GetAttributeIdentifierAndDisplayNamePairListForSubGroup(subgroup).ToList();
            return resultCollection.GetGroups(this.Session)
                .Select(group => columns.Select(column => AttributeUtility.GetAttributeFromTag(group.Attributes, column.Item1)).ToArray())
                .ToList();
        }

        private static IDriverAttribute CreateModeFrequencyAttribute(int identifier, string displayName, AttributeTag tag)
        {
            return AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.Monitor,
                identifier,
                new Dictionary<string, int> { { "TDSCDMASignal", 0 } },
                true,
                false,
                displayName,
                tag.ToString(),
                "Mode",
                new DefaultStateChecker(),
                0,
                new DefaultMetricUnitsChecker(Units.Hertz),
                new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                new FrequencyFormatter(),
                true);
        }
    }
}
