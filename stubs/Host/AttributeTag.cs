// Stand-in for the host's measurement framework (not the real one): the tags that attributes are
// created with and looked up by, and the integer range of a coercible count.
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx
{
    /// <summary>The tags an attribute can carry.</summary>
    public enum AttributeTag
    {
        AbsoluteMask,
        AutoSweepTimeEnabled,
        Bandwidth,
        ConfigureLimitMode,
        FilterDomainType,
        LowerOffsetAbsoluteIntegratedPower,
        LowerOffsetAbsolutePeakPower,
        LowerOffsetMargin,
        LowerOffsetMarginAbsolutePower,
        LowerOffsetMarginFrequency,
        LowerOffsetMarginRelativePower,
        LowerOffsetMeasurementStatus,
        LowerOffsetPeakFrequency,
        LowerOffsetRelativeIntegratedPower,
        LowerOffsetRelativePeakPower,
        LowerOffsetStartFrequency,
        LowerOffsetStopFrequency,
        MeasurementEnabled,
        NumberOfAnalysisThreads,
        NumberOfRecords,
        NumberOfSweeps,
        PowerUnits,
        RBW,
        RBWFilterType,
        ReferenceChannelPower,
        ReferenceChannelPowerAveragingCount,
        ReferenceChannelPowerAveragingEnabled,
        ReferenceChannelPowerDefinitionMode,
        RelativeMask,
        SEMMaskTestStatus,
        SemAllTracesEnabled,
        SemAveragingCount,
        SemAveragingEnabled,
        SemAveragingType,
        SemCarrierAbsoluteIntegratedPower,
        SemCarrierIntegrationBandwidth,
        SemMeasurementMethod,
        SemNumberOfOffsets,
        SemOffsetBandwidthIntegral,
        SemOffsetIndex,
        SemOffsetRBW,
        SemOffsetRBWFilterType,
        SemOffsetStartFrequency,
        SemOffsetStopFrequency,
        SemSpectrum,
        SemSweepTime,
        Sem_OffsetResult_Index,
        Sem_OffsetResult_NumberOfMeasuredOffsets,
        StartFrequency,
        StopFrequency,
        UpperOffsetAbsoluteIntegratedPower,
        UpperOffsetAbsolutePeakPower,
        UpperOffsetMargin,
        UpperOffsetMarginAbsolutePower,
        UpperOffsetMarginFrequency,
        UpperOffsetMarginRelativePower,
        UpperOffsetMeasurementStatus,
        UpperOffsetPeakFrequency,
        UpperOffsetRelativeIntegratedPower,
        UpperOffsetRelativePeakPower,
        UpperOffsetStartFrequency,
        UpperOffsetStopFrequency,
    }

    /// <summary>The range of a coercible integer count.</summary>
    public class Range : DefaultIntegerRangeChecker
    {
        public Range(int minimum, int maximum)
            : base(minimum, maximum)
        {
        }
    }
}
