/*
 * Creates the three read-only result attributes of the SEM measurement, filed under "SEM": mask
 * test status, carrier integration bandwidth and carrier absolute integrated power. Each one uses
 * a MeasurementResultStateChecker built with the MeasurementEnabled tag, which ties its state to
 * the measurement's enabled attribute. Measurement.CreateResults returns this list.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem.Internal
{
    /// <summary>Provides methods to create the TDSCDMA Sem primary results attributes.</summary>
    internal sealed class MeasurementResults
    {
        /// <summary>Provides the name of the measurement results folder.</summary>
        private static readonly string MeasurementFolder = "SEM";

        /// <summary>Provides the attribute tag for the "enabled" property.</summary>
        private static readonly string MeasurementEnabledTag = AttributeTag.MeasurementEnabled.ToString();

        /// <summary>
        /// Creates an instance of enumerable primary result collection for TDSCDMA SEM measurement instance.
        /// </summary>
        /// <returns>Primary result collection.</returns>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> allResults = new List<IDriverAttribute>();

            // The status selectors add TDSCDMAResult 0 to the signal selector. The default 0 maps
            // to "Fail", so an unset status displays as Fail rather than Pass.
            allResults.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Monitor,
                7372841,
                new Dictionary<string, int> { { "TDSCDMASignal", 0 }, { "TDSCDMAResult", 0 } },
                true,
                true,
                "Measurement Status",
                AttributeTag.SEMMaskTestStatus.ToString(),
                MeasurementFolder,
                stateChecker: new MeasurementResultStateChecker(MeasurementEnabledTag),
                valueDescriptions: new Dictionary<long, string> { { 0, "Fail" }, { 1, "Pass" } },
                defaultValue: 0,
                true,
                false));

            // Unlike the other two results, this one is addressed by the signal selector alone,
            // without TDSCDMAResult. It defaults to NaN rather than to a number, and
            // FrequencyFormatter is used to display it in hertz.
            allResults.Add(AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.ReadOnly,
            UpdateBehavior.Monitor,
            7372805,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 } },
            true,
            true,
            "Carrier Integration Bandwidth",
            AttributeTag.SemCarrierIntegrationBandwidth.ToString(),
            MeasurementFolder,
            stateChecker: new MeasurementResultStateChecker(MeasurementEnabledTag),
            defaultValue: double.NaN,
            unitsChecker: new DefaultMetricUnitsChecker(Units.Hertz),
            rangeChecker: new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
            doubleFormatter: new FrequencyFormatter(),
            true));

            // This result is reported in dBm through LogUnitsFormatter. It defaults to NaN and has
            // no range limit.
            allResults.Add(AttributeFactory.CreateDoubleAttribute(
            AttributeAccess.ReadOnly,
            UpdateBehavior.Monitor,
            7372845,
            new Dictionary<string, int> { { "TDSCDMASignal", 0 }, { "TDSCDMAResult", 0 } },
            true,
            true,
            "Carrier Absolute Integrated Power",
            AttributeTag.SemCarrierAbsoluteIntegratedPower.ToString(),
            MeasurementFolder,
            stateChecker: new MeasurementResultStateChecker(MeasurementEnabledTag),
            defaultValue: double.NaN,
            unitsChecker: new DefaultMetricUnitsChecker(Units.dBm),
            rangeChecker: new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
            doubleFormatter: new LogUnitsFormatter(),
            true));

            // The results come back in the order they were added: status, bandwidth, then power.
            return allResults;
        }
    }
}
