namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Internal
{
    /// <summary>
    /// Fetches the TDSCDMA mode's traces from the instrument session.
    /// </summary>
    internal static class StaticModeOperations
    {
        /// <summary>Fetches the SEM spectrum acquired at the selector string.</summary>
        public static float[] FetchSemSpectrum(InstrumentSession session, string selectorString)
        {
            return session.GetTrace(selectorString, "Spectrum");
        }

        /// <summary>Fetches the SEM absolute mask acquired at the selector string.</summary>
        public static float[] FetchSemAbsoluteMaskTrace(InstrumentSession session, string selectorString)
        {
            return session.GetTrace(selectorString, "AbsoluteMask");
        }

        /// <summary>Fetches the SEM relative mask acquired at the selector string.</summary>
        public static float[] FetchSemRelativeMaskTrace(InstrumentSession session, string selectorString)
        {
            return session.GetTrace(selectorString, "RelativeMask");
        }
    }
}
