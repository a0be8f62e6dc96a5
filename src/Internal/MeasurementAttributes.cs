/*
 * Builds the fixed list of eight read-write driver attributes that configure the SEM measurement.
 * Each attribute is filed under the "SEM" folder and addressed by the selector TDSCDMASignal 0.
 * Measurement.CreateAttributes calls CreateMeasurementAttributes and then looks up the enabled
 * attribute in the returned list by its MeasurementEnabled tag, so that tag has to stay on this
 * list. The sweep-time attribute gets its state through the auto-sweep attribute's tag, so those
 * two tags must be kept in step.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem.Internal
{
    /// <summary>
    /// Provides methods to create measurement attributes.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>Provides the name of the measurement folder.</summary>
        private const string MeasurementFolder = "SEM";

        /// <summary>
        /// Provides methods to create mesaurement attributes.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            // A new list is built and every factory call runs again on each call, so each caller
            // gets its own list.
            List<IDriverAttribute> allAttributes = new List<IDriverAttribute>();

            // The identifier comes from Measurement.MeasurementEnabledAttributeIdentifier
            // (7372800), which MeasurementFactory also exposes. Measurement.CreateAttributes finds
            // this entry by the MeasurementEnabled tag to back its MeasurementEnabledAttribute
            // property.
            allAttributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Monitor,
            Measurement.MeasurementEnabledAttributeIdentifier,
            7372839,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }},
            true,
            isInternal: false,
            Measurement.MeasurementName,
            AttributeTag.MeasurementEnabled.ToString(),
            MeasurementFolder,
            new DefaultStateChecker(),
            false));

            // Its tag string is handed to the SweepTimeStateChecker of the next attribute.
            // Renaming this tag without changing that argument would detach sweep time from this
            // flag.
            allAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Monitor,
            7372837,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }},
            true,
            isInternal: false,
            "Auto Sweep Time",
            AttributeTag.AutoSweepTimeEnabled.ToString(),
            MeasurementFolder,
            new DefaultStateChecker(),
            true,
            true));

            // The default 0.00066 s is 660 microseconds. Negative values fall outside the range
            // checker, while any value from 0 up to positive infinity is accepted, and
            // SecondsFormatter is used to display it.
            allAttributes.Add(AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Monitor,
            7372838,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }},
            true,
            isInternal: false,
            "Sweep Time",
            AttributeTag.SemSweepTime.ToString(),
            MeasurementFolder,
            stateChecker: new SweepTimeStateChecker(AttributeTag.AutoSweepTimeEnabled.ToString()),
            defaultValue: 0.00066,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Second),
            rangeChecker: new DefaultDoubleRangeChecker(0, Double.PositiveInfinity),
            doubleFormatter: new SecondsFormatter(),
            true));

            // Unlike sweep time, the averaging count and type below use DefaultStateChecker, so
            // their state is not bound to this flag's tag.
            allAttributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Monitor,
            7372831,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }},
            true,
            isInternal: false,
            "Averaging Enabled",
            AttributeTag.SemAveragingEnabled.ToString(),
            MeasurementFolder,
            new DefaultStateChecker(),
            false,
            true));

            // The count defaults to 10 and must be at least 1, so zero or negative counts fall
            // outside the range checker; the upper limit is Int32.MaxValue.
            allAttributes.Add(AttributeFactory.CreateIntegerAttribute(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Monitor,
            7372830,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }},
            true,
            isInternal: false,
            "Averaging Count",
            AttributeTag.SemAveragingCount.ToString(),
            MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: 10,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Scalar),
            rangeChecker: new DefaultIntegerRangeChecker(1, Int32.MaxValue),
            true));

            // Values map 0 to RMS, 1 to Log, 2 to Scalar, 3 to Max and 4 to Min, so the default 0
            // shows as RMS.
            allAttributes.Add(AttributeFactory.CreateEnumAttribute<long>(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Monitor,
            7372833,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }},
            true,
            isInternal: false,
            "Averaging Type",
            AttributeTag.SemAveragingType.ToString(),
            MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            valueDescriptions: new Dictionary<long, string> { { 0, "RMS" }, { 1, "Log" }, { 2, "Scalar" }, { 3, "Max" }, { 4, "Min" }},
            defaultValue: 0,
            true,
            false));

            // Its own identifier, 7372839, is the all-traces id that the enable attribute above is given.
            allAttributes.Add(AttributeFactory.CreateBooleanAttribute(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Monitor,
            7372839,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }},
            true,
            isInternal: false,
            "All Traces Enabled",
            AttributeTag.SemAllTracesEnabled.ToString(),
            MeasurementFolder,
            new DefaultStateChecker(),
            true,
            true));

            // The thread count defaults to 1 and is limited to 1 through 10 by its integer range
            // checker.
            allAttributes.Add(AttributeFactory.CreateIntegerAttribute(
            AttributeAccess.ReadWrite,
            UpdateBehavior.Monitor,
            7372829,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }},
            true,
            isInternal: false,
            "Number of Analysis Threads",
            AttributeTag.NumberOfAnalysisThreads.ToString(),
            MeasurementFolder,
            stateChecker: new DefaultStateChecker(),
            defaultValue: 1,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Scalar),
            rangeChecker: new DefaultIntegerRangeChecker(1, 10),
            true));

            // The list is returned as IEnumerable, with the attributes in the order they were
            // added.
            return allAttributes;
        }
    }
}
