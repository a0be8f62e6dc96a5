// Stand-in for the host's measurement framework (not the real one): how the host finds a
// measurement plug-in and asks it for a measurement.
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>Marks the class the host creates a measurement factory from.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportMeasurementFactoryAttribute : Attribute
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string mode)
        {
            this.MeasurementName = measurementName;
            this.Mode = mode;
        }

        public string MeasurementName { get; }

        public string Mode { get; }
    }

    /// <summary>Creates measurements bound to a mode's attributes and markers.</summary>
    public interface IMeasurementFactory
    {
        string MeasurementName { get; }

        int MeasurementEnabledAttributeIdentifier { get; }

        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection);
    }
}
