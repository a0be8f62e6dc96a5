// Stand-in for the host's resource texts (not the real ones): plain English.
namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    /// <summary>The texts the host shows.</summary>
    public static class Strings
    {
        public const string SEM = "SEM";
        public const string SpectralEmissionMask = "Spectral Emission Mask";
        public const string TraceLabel = "Trace";
        public const string AbsoluteMask = "Absolute Mask";
        public const string RelativeMask = "Relative Mask";
        public const string OffsetMeasurementStatusColumnHeaderLabel = "Measurement Status";
        public const string OffsetStartFrequencyColumnHeaderLabel = "Start Frequency";
        public const string OffsetStopFrequencyColumnHeaderLabel = "Stop Frequency";
        public const string OffsetAbsoluteIntegratedPowerColumnHeaderLabel = "Absolute Integrated Power";
        public const string OffsetRelativeIntegratedPowerColumnHeaderLabel = "Relative Integrated Power";
        public const string OffsetAbsolutePeakPowerColumnHeaderLabel = "Absolute Peak Power";
        public const string OffsetRelativePeakPowerColumnHeaderLabel = "Relative Peak Power";
        public const string OffsetPeakFrequencyColumnHeaderLabel = "Peak Frequency";
        public const string OffsetMarginColumnHeaderLabel = "Margin";
        public const string OffsetMarginAbsolutePowerColumnHeaderLabel = "Margin Absolute Power";
        public const string OffsetMarginRelativePowerColumnHeaderLabel = "Margin Relative Power";
        public const string OffsetMarginFrequencyColumnHeaderLabel = "Margin Frequency";
    }
}
