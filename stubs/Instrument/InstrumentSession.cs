// Stand-in for the instrument driver's session (a device, not rebuilt): it holds what an
// instrument would hold and computes nothing. Whoever plays the instrument writes into it.
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx
{
    /// <summary>
    /// Holds a value for each selector string and attribute identifier, and traces under each
    /// selector string and trace name; none until something writes it.
    /// </summary>
    public sealed class InstrumentSession
    {
        private readonly Dictionary<(string, int), object> values = new Dictionary<(string, int), object>();

        private readonly Dictionary<(string, string), float[]> traces = new Dictionary<(string, string), float[]>();

        /// <summary>Writes the value held at a selector string and attribute identifier.</summary>
        public void SetValue(string selectorString, int attributeIdentifier, object value)
        {
            this.values[(selectorString, attributeIdentifier)] = value;
        }

        /// <summary>Reads the value held at a selector string and attribute identifier.</summary>
        /// <returns>False while nothing has written that value.</returns>
        public bool TryGetValue(string selectorString, int attributeIdentifier, out object value)
        {
            return this.values.TryGetValue((selectorString, attributeIdentifier), out value);
        }

        /// <summary>Writes a trace acquired at a selector string.</summary>
        public void SetTrace(string selectorString, string traceName, float[] points)
        {
            this.traces[(selectorString, traceName)] = points;
        }

        /// <summary>Reads a trace acquired at a selector string; no points while none was acquired.</summary>
        public float[] GetTrace(string selectorString, string traceName)
        {
            return this.traces.TryGetValue((selectorString, traceName), out float[] points) ? points : Array.Empty<float>();
        }
    }
}
