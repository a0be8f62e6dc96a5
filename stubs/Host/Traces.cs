// Stand-in for the host's measurement framework (not the real one): the SEM trace, which fetches
// its spectrum and masks from the instrument and lays them on the mode's frequency axis.
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>The markers a mode owns; the plug-in only hands them on.</summary>
    public interface IMarkerCollection
    {
    }

    /// <summary>A trace the host draws.</summary>
    public interface ITrace
    {
        string Label { get; }

        /// <summary>Tells whether the trace can be drawn now.</summary>
        bool IsAvailable(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes);

        /// <summary>Fetches the points: each frequency with the spectrum and both masks there.</summary>
        IEnumerable<(double Frequency, float Spectrum, float AbsoluteMask, float RelativeMask)> FetchPoints(InstrumentSession session);
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>The kinds of trace a configuration names.</summary>
    public enum ConfigurationLexicon
    {
        SEMTrace,
    }

    /// <summary>Creates traces.</summary>
    public static class TraceFactory
    {
        /// <summary>
        /// Creates the SEM trace. The availability attributes, the power units, the markers, the
        /// flag, the identifier and the lexicon entry are the host's concerns; the stand-in keeps
        /// nothing of them.
        /// </summary>
        public static ITrace CreateSemTrace(IDriverAttribute spectrum, IDriverAttribute absoluteMask, IDriverAttribute relativeMask, IDriverAttribute startFrequency, IDriverAttribute stopFrequency, IEnumerable<IDriverAttribute> attributesDeterminingAvailability, IDriverAttribute powerUnits, bool flag, IMarkerCollection markerCollection, long identifier, string label, ConfigurationLexicon lexicon)
        {
            return new SemTrace((FloatSpectrumAttribute)spectrum, (FloatSpectrumAttribute)absoluteMask, (FloatSpectrumAttribute)relativeMask, startFrequency, stopFrequency, label);
        }

        private sealed class SemTrace : ITrace
        {
            private readonly FloatSpectrumAttribute spectrum;

            private readonly FloatSpectrumAttribute absoluteMask;

            private readonly FloatSpectrumAttribute relativeMask;

            private readonly IDriverAttribute startFrequency;

            private readonly IDriverAttribute stopFrequency;

            public SemTrace(FloatSpectrumAttribute spectrum, FloatSpectrumAttribute absoluteMask, FloatSpectrumAttribute relativeMask, IDriverAttribute startFrequency, IDriverAttribute stopFrequency, string label)
            {
                this.spectrum = spectrum;
                this.absoluteMask = absoluteMask;
                this.relativeMask = relativeMask;
                this.startFrequency = startFrequency;
                this.stopFrequency = stopFrequency;
                this.Label = label;
            }

            public string Label { get; }

            public bool IsAvailable(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes)
            {
                return this.spectrum.IsEnabled(session, hostAttributes);
            }

            public IEnumerable<(double Frequency, float Spectrum, float AbsoluteMask, float RelativeMask)> FetchPoints(InstrumentSession session)
            {
                float[] spectrum = this.spectrum.Fetch(session);
                float[] absoluteMask = this.absoluteMask.Fetch(session);
                float[] relativeMask = this.relativeMask.Fetch(session);
                double start = Convert.ToDouble(this.startFrequency.GetValue(session));
                double stop = Convert.ToDouble(this.stopFrequency.GetValue(session));
                double step = spectrum.Length > 1 ? (stop - start) / (spectrum.Length - 1) : 0;
                return spectrum.Select((point, index) => (start + (index * step), point, absoluteMask[index], relativeMask[index])).ToList();
            }
        }
    }
}
