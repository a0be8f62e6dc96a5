/*
 * Defines the repeated SEM offset configuration as one collection. Its size comes from a read-only
 * Number of Offsets attribute that defaults to 3, and the current entry is picked by an Offset
 * Index enum. CreateRepeatedAttributesCollections passes CreateOffsetInstance to the collection
 * factory as the callback that builds the group for a given index. That group holds five read-only
 * per-offset attributes made by CreateOffsetAttributes. Each of these is addressed by
 * TDSCDMASignal 0 plus a semOffset selector equal to the index, which keeps one offset's values
 * apart from another's. Measurement.CreateAttributeCollections returns this list.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem.Internal
{
    /// <summary>
    /// Provides methods for creating repeated attirbute collection, offset and secondary result attribute collection.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        /// <summary>Provides the name of the offset configuration folder.</summary>
        private const string OffsetMeasurementFolder = "SEM Offset Configurations";

        /// <summary>
        /// Creates an instance of offset attribute collection.
        /// </summary>
        /// <returns>Returns an instance of collection.</returns>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            // Only one collection is added, so the returned list always has a single entry.
            List<IRepeatedAttributesCollection> attributeCollections = new List<IRepeatedAttributesCollection>();

            // The arguments are the count attribute, the index attribute and the per-index
            // factory, in that order. The count's range starts at 0, so an empty offset list is
            // within range. The index attribute uses identifier 0 and only the signal selector,
            // and its value descriptions list 0, 1 and 2, the three indices of the default count
            // of 3.
            attributeCollections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    AttributeFactory.CreateIntegerCoercibleAttribute(
                        AttributeAccess.ReadOnly,
                        UpdateBehavior.Monitor,
                        7372811,
                        new Dictionary<string, int> { { "TDSCDMASignal", 0 } },
                        true,
                        isInternal: false,
                        "Number of Offsets",
                        AttributeTag.SemNumberOfOffsets.ToString(),
                        OffsetMeasurementFolder,
                        stateChecker: new DefaultStateChecker(),
                        defaultValue: 3,
                        unitsChecker: new DefaultMetricUnitsChecker(Units.Scalar),
                        rangeChecker: new Range(0, Int32.MaxValue),
                        true),
                AttributeFactory.CreateEnumAttribute<long>(
                        AttributeAccess.MonitorModeReadOnly,
                        UpdateBehavior.Monitor,
                        0,
                        new Dictionary<string, int> { { "TDSCDMASignal", 0 } },
                        false,
                        false,
                        "Offset Index",
                        AttributeTag.SemOffsetIndex.ToString(),
                        OffsetMeasurementFolder,
                        stateChecker: new DefaultStateChecker(),
                        valueDescriptions: new Dictionary<long, string> { { 0, "0" }, { 1, "1" }, { 2, "2" } },
                        defaultValue: 0,
                        true,
                        false),
                CreateOffsetInstance));

            return attributeCollections;
        }

        /// <summary>
        /// Creates an isntance of offset repeated attribute collection.
        /// </summary>
        /// <param name="parent">Parent attribut collection.</param>
        /// <param name="index">Index of the attribute collection.</param>
        /// <returns>Returns an instnace of offset repeated attribute collection.</returns>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The index received here goes straight into the selectors of every attribute in the
            // group.
            List<IDriverAttribute> instanceAttributes = CreateOffsetAttributes(index);

            // The list has capacity 0 and no entries, so an offset group has no nested repeated
            // collections.
            List<IRepeatedAttributesCollection> instanceAttributeCollections = new List<IRepeatedAttributesCollection>(0);

            // The group pairs the five offset attributes with that empty nested list.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(
                instanceAttributes,
                instanceAttributeCollections);
        }

        /// <summary>
        /// Creates instances of offset attributes.
        /// </summary>
        /// <param name="index">Index of the attribute collection.</param>
        /// <returns>Returns list of offset attributes.</returns>
        private static List<IDriverAttribute> CreateOffsetAttributes(int index)
        {
            // For example, index 2 gives { TDSCDMASignal: 0, semOffset: 2 }. This same dictionary
            // instance is passed to all five attributes below.
            Dictionary<string, int> selectors = new Dictionary<string, int> { { "TDSCDMASignal", 0 }, { "semOffset", index } };

            // Attributes are added in a fixed order, so every offset group lists them the same
            // way.
            List<IDriverAttribute> instanceAttributes = new List<IDriverAttribute>();

            // The start frequency defaults to 800 kHz. Its range checker runs from negative to
            // positive infinity, so any value, negative ones included, is accepted.
            // FrequencyFormatter is used to display it.
            instanceAttributes.Add(AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.ReadOnly,
            UpdateBehavior.Monitor,
            7372820,
            selectors,
            true,
            isInternal: false,
            "Start Frequency",
            AttributeTag.SemOffsetStartFrequency.ToString(),
            OffsetMeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: 800e3,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
            rangeChecker: new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
            doubleFormatter: new FrequencyFormatter(),
            true));

            // The stop frequency defaults to 1.8 MHz, so the default offset spans 800 kHz to 1.8
            // MHz, a width of 1 MHz. Nothing in these attributes compares stop with start.
            instanceAttributes.Add(AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.ReadOnly,
            UpdateBehavior.Monitor,
            7372821,
            selectors,
            true,
            isInternal: false,
            "Stop Frequency",
            AttributeTag.SemOffsetStopFrequency.ToString(),
            OffsetMeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: 1.8e6,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
            rangeChecker: new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
            doubleFormatter: new FrequencyFormatter(),
            true));

            // The RBW defaults to 30 kHz and has the same unbounded range as the frequencies
            // above.
            instanceAttributes.Add(AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.ReadOnly,
            UpdateBehavior.Monitor,
            7372823,
            selectors,
            true,
            isInternal: false,
            "RBW",
            AttributeTag.SemOffsetRBW.ToString(),
            OffsetMeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: 30e3,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
            rangeChecker: new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
            doubleFormatter: new FrequencyFormatter(),
            true));

            // Filter types map 0 to FFT Based, 1 to Gaussian, 2 to Flat, 3 to Synch Tuned - 4 and
            // 4 to Synch Tuned - 5, so the default 1 selects Gaussian.
            instanceAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
            AttributeAccess.ReadOnly,
            UpdateBehavior.Monitor,
            7372824,
            selectors,
            true,
            isInternal: false,
            "RBW Filter Type",
            AttributeTag.SemOffsetRBWFilterType.ToString(),
            OffsetMeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            valueDescriptions: new Dictionary<long, string> { { 0, "FFT Based" }, { 1, "Gaussian" }, { 2, "Flat" }, { 3, "Synch Tuned - 4" }, { 4, "Synch Tuned - 5" } },
            defaultValue: 1,
            true,
            false));

            // This value defaults to 1 and accepts the full Int32 range, negatives included.
            instanceAttributes.Add(AttributeFactory.CreateIntegerAttribute(
            AttributeAccess.ReadOnly,
            UpdateBehavior.Monitor,
            7372812,
            selectors,
            true,
            isInternal: false,
            "Bandwidth Integral",
            AttributeTag.SemOffsetBandwidthIntegral.ToString(),
            OffsetMeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: 1,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Scalar),
            rangeChecker: new DefaultIntegerRangeChecker(Int32.MinValue, Int32.MaxValue),
            true));

            // Every index yields the same five attributes, which differ only in the semOffset
            // value of their selectors.
            return instanceAttributes;
        }
    }
}
