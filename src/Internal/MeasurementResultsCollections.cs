/*
 * Builds the get-only result attributes for per-offset measurements and wraps them in one repeated
 * collection. CreateResultsCollections makes that collection from three parts: a count attribute,
 * a three-choice index attribute, and CreateOffsetResultsInstance as the callback that receives an
 * index and builds a group for it. That callback calls CreateOffsetResults, which creates 24
 * attributes: twelve for the lower side and twelve mirrored for the upper side. All 24 share one
 * three-key selector map that carries the given index under "OffsetResult". The only shared state
 * is the static tag string and the folder constant, so calls can come in any order.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem.Internal
{
    /// <summary>
    /// Holds no instance state and caches nothing but one string and one constant. Every call to
    /// these methods builds new attribute objects, so results created by two calls never share
    /// instances.
    /// </summary>
    internal static class MeasurementResultsCollections
    {
        /// <summary>
        /// Computed once, when the class is first used, by turning the enum member into its name
        /// string. Every result attribute's MeasurementResultStateChecker is built with this same
        /// string, so all count and per-offset results are checked against the one attribute that
        /// carries this tag. Renaming the enum member changes the string everywhere at once.
        /// </summary>
        private static readonly string MeasurementEnabledTag = AttributeTag.MeasurementEnabled.ToString();
        /// <summary>
        /// Every attribute built here is placed in this folder: the count, the index and all 24
        /// per-offset attributes. As a public const, its value is copied at compile time into any
        /// assembly that reads it, so changing the text also means rebuilding those callers.
        /// </summary>
        public const string OffsetMeasurementFolder = "Offset";

        /// <summary>
        /// Returns a list that holds one repeated collection. The count and index attributes
        /// describe the collection as a whole, and CreateOffsetResultsInstance is passed as a
        /// method group, so its signature must match the delegate the factory expects. Adding
        /// another repeated result set means adding another factory call to this list.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // The count attribute's selector map holds only "TDSCDMASignal" 0, with no
            // "OffsetResult" entry, because it describes the whole set rather than one offset. Its
            // Range(0, int.MaxValue) admits zero, the case where no offsets were measured. The
            // index attribute offers exactly three choices, "0", "1" and "2", and uses
            // DefaultStateChecker instead of the measurement-result checker. It is also given
            // SelectWhereIndexChanges rather than the fetch behavior that the count and every
            // result use.
            var collections = new List<IRepeatedAttributesCollection>();

            // Offsets Results
            collections.Add(
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                    AttributeFactory.CreateIntegerCoercibleAttribute(
                        AttributeAccess.Get,
                        UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                        7372811,
                        new Dictionary<string, int> { { "TDSCDMASignal", 0 } },
                        true,
                        true,
                        "Number of Offsets",
                        AttributeTag.Sem_OffsetResult_NumberOfMeasuredOffsets.ToString(),
                        OffsetMeasurementFolder,
                        new MeasurementResultStateChecker(MeasurementEnabledTag),
                        3,
                        new DefaultMetricUnitsChecker(Units.None),
                        new Range(0, int.MaxValue),
                    true),
                    AttributeFactory.CreateEnumAttribute(
                        AttributeAccess.Get,
                        UpdateBehavior.SelectWhereIndexChanges,
                        0,
                        new Dictionary<string, int> { { "TDSCDMASignal", 0 } },
                        false,
                        true,
                        "Offset Index",
                        AttributeTag.Sem_OffsetResult_Index.ToString(),
                        OffsetMeasurementFolder,
                        new DefaultStateChecker(),
                        new Dictionary<long, string>
                        {
                            { 0, "0" },
                            { 1, "1" } ,
                            { 2, "2" }
                        },
                        0,
                        true,
                        false),
                        CreateOffsetResultsInstance));
            // Callers get exactly one collection. The count and index attributes built above
            // belong to that collection and are not added to any per-offset group, so the 24
            // per-offset attributes never include them.
            return collections;
        }

        /// <summary>
        /// Called by the collection factory with a parent collection and an index. It builds that
        /// index's attribute list and wraps it in a group whose nested-collection list is empty, so
        /// an offset group is a flat set of 24 attributes. Each call creates fresh lists and
        /// attributes, so groups for different indices never share attribute objects.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // The index is the only input that makes one group differ from another. It is written
            // into the "OffsetResult" entry of every attribute's selector map. For example, index
            // 2 gives 24 attributes whose maps read TDSCDMASignal 0, TDSCDMAResult 0, OffsetResult
            // 2, while index 0 gives the same attributes with OffsetResult 0.
            List<IDriverAttribute> attributes = CreateOffsetResults(index);
            // An empty list is passed because an offset group nests no further repeated
            // collections. Capacity 0 avoids reserving slots that will never be filled.
            List<IRepeatedAttributesCollection> nestedCollections = new List<IRepeatedAttributesCollection>(0);
            // Nothing in this class keeps a reference to the two lists after this call, so the
            // returned group is their only holder here.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, nestedCollections);
        }

        /// <summary>
        /// Adds 24 get-only attributes in a fixed order. The lower side comes first: status,
        /// absolute and relative integrated power, absolute and relative peak power, peak
        /// frequency, margin, margin absolute power, margin relative power, margin frequency, then
        /// start and stop frequency. The upper side follows in the same order. Every entry shares
        /// the folder, the measurement-enabled tag for its state checker and the three-key selector
        /// map built from index. A new result field that follows this pattern is selected and
        /// checked like the others.
        /// </summary>
        static List<IDriverAttribute> CreateOffsetResults(int index)
        {
            // Default capacity; the list grows as the 24 attributes are appended, and their
            // positions follow the order of the Add calls.
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Status is an enum in which raw value 0 displays as "Fail" and 1 as "Pass". It is the
            // only non-double attribute on the lower side. The numeric identifier passed here is
            // not next in sequence to those of the doubles below, so the list order does not
            // follow the numeric order of the identifiers.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372861,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                    true,
                    true,
                    "Lower Offset Measurement Status",
                    AttributeTag.LowerOffsetMeasurementStatus.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    new Dictionary<long, string>
                    {
                       { 0, "Fail" },
                       { 1, "Pass" }
                    },
                    0,
                    true,
                    false));

            // Every double result passes double.NaN as its value argument and a range checker
            // running from negative to positive infinity, so no finite bound is placed on a
            // fetched result. Absolute powers pair Units.Decibel with LogUnitsFormatter, and that
            // pairing repeats for every absolute power on both sides.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                     AttributeAccess.Get,
                     UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                     7372852,
                     new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                      true,
                      true,
                    "Lower Offset Absolute Integrated Power",
                    AttributeTag.LowerOffsetAbsoluteIntegratedPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibel),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Same formatter and checker as the absolute integrated power, but units are checked
            // against Units.DecibelRelative. Apart from identifier, name and tag, that is the only
            // argument that differs from the block above.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372853,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Relative Integrated Power",
                    AttributeTag.LowerOffsetRelativeIntegratedPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.DecibelRelative),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Mirrors the absolute integrated power block: Units.Decibel with LogUnitsFormatter,
            // NaN value and the unbounded range.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372854,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Absolute Peak Power",
                    AttributeTag.LowerOffsetAbsolutePeakPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibel),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Relative peak power takes DecibelRelative, like the relative integrated power, and
            // keeps LogUnitsFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372855,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Relative Peak Power",
                    AttributeTag.LowerOffsetRelativePeakPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.DecibelRelative),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Frequency results change both the units checker, to Units.Hertz, and the formatter,
            // to FrequencyFormatter. Here the two always change together, while power blocks pair
            // Decibel or DecibelRelative with LogUnitsFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372856,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Peak Frequency",
                    AttributeTag.LowerOffsetPeakFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Each tag is the results formatter's column tag that the display name names, so the
            // Lower and Upper tables find these attributes.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372857,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Margin",
                    AttributeTag.LowerOffsetMargin.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.DecibelRelative),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Margin absolute power is checked in Units.Decibel, while the margin above and the
            // margin relative power below use DecibelRelative.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372858,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Margin Absolute Power",
                    AttributeTag.LowerOffsetMarginAbsolutePower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibel),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Relative counterpart of the margin absolute power, so DecibelRelative with
            // LogUnitsFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372859,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Margin Relative Power",
                    AttributeTag.LowerOffsetMarginRelativePower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.DecibelRelative),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Frequency at the margin, in Hertz with FrequencyFormatter, like the peak frequency.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372860,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Margin Frequency",
                    AttributeTag.LowerOffsetMarginFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Start and stop frequency come last on each side, although their identifiers are the
            // lowest among that side's doubles. A field's position in the returned list follows
            // the add order, not its identifier.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372849,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Start Frequency",
                    AttributeTag.LowerOffsetStartFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Closes the lower side, whose twelve attributes occupy positions 0 to 11 of the
            // returned list.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372850,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Lower Offset Stop Frequency",
                    AttributeTag.LowerOffsetStopFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // The upper side starts at position 12 with its own status enum, using the same 0
            // "Fail" and 1 "Pass" mapping. Each upper block repeats its lower counterpart with
            // only identifier, display name and tag changed. An edit made to one side but not its
            // mirror makes the two sides differ in units, formatting or checking.
            attributes.Add(AttributeFactory.CreateEnumAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372874,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                    true,
                    true,
                    "Upper Offset Measurement Status",
                    AttributeTag.UpperOffsetMeasurementStatus.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    new Dictionary<long, string>
                    {
                       { 0, "Fail" },
                       { 1, "Pass" }
                    },
                    0,
                    true,
                    false));

            // Upper absolute integrated power, Decibel with LogUnitsFormatter, matching the lower
            // block at position 1; this one sits at position 13.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                     AttributeAccess.Get,
                     UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                     7372865,
                     new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                      true,
                      true,
                    "Upper Offset Absolute Integrated Power",
                    AttributeTag.UpperOffsetAbsoluteIntegratedPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibel),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Upper relative integrated power, DecibelRelative with LogUnitsFormatter, like its
            // lower counterpart.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372866,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Relative Integrated Power",
                    AttributeTag.UpperOffsetRelativeIntegratedPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.DecibelRelative),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Upper absolute peak power, Decibel with LogUnitsFormatter, NaN value and unbounded
            // range.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372867,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Absolute Peak Power",
                    AttributeTag.UpperOffsetAbsolutePeakPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibel),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Upper relative peak power, DecibelRelative with LogUnitsFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372868,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Relative Peak Power",
                    AttributeTag.UpperOffsetRelativePeakPower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.DecibelRelative),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Upper peak frequency, Hertz with FrequencyFormatter, matching the lower peak
            // frequency.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372869,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Peak Frequency",
                    AttributeTag.UpperOffsetPeakFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Upper margin, DecibelRelative with LogUnitsFormatter, matching the lower margin
            // block.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372870,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Margin",
                    AttributeTag.UpperOffsetMargin.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.DecibelRelative),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Upper margin absolute power, Units.Decibel, the only Decibel entry among the upper
            // margin fields.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372871,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Margin Absolute Power",
                    AttributeTag.UpperOffsetMarginAbsolutePower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Decibel),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Upper margin relative power, DecibelRelative with LogUnitsFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372872,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Margin Relative Power",
                    AttributeTag.UpperOffsetMarginRelativePower.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.DecibelRelative),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new LogUnitsFormatter(),
                    true));

            // Upper margin frequency, Hertz with FrequencyFormatter.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372873,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Margin Frequency",
                    AttributeTag.UpperOffsetMarginFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Upper start frequency. As on the lower side, it comes after the margin fields
            // although its identifier is lower than theirs.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372862,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Start Frequency",
                    AttributeTag.UpperOffsetStartFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Upper stop frequency, the last attribute added, at position 23.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                    AttributeAccess.Get,
                    UpdateBehavior.GlobalFetchOnCoercionPropertyIsUpdated,
                    7372863,
                    new Dictionary<string, int> { { "TDSCDMASignal", 0 },
                                                  { "TDSCDMAResult", 0 },
                                                  { "OffsetResult", index }},
                     true,
                     true,
                    "Upper Offset Stop Frequency",
                    AttributeTag.UpperOffsetStopFrequency.ToString(),
                    OffsetMeasurementFolder,
                    new MeasurementResultStateChecker(MeasurementEnabledTag),
                    double.NaN,
                    new DefaultMetricUnitsChecker(Units.Hertz),
                    new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                    new FrequencyFormatter(),
                    true));

            // Returns all 24 attributes: positions 0 to 11 hold the lower side and 12 to 23 the
            // upper side, each in the same field order. Every entry carries the caller's index in
            // its selector map.
            return attributes;
        }
    }
}
