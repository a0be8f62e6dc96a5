// Stand-in for the host's measurement framework (not the real one): driver attributes, which read
// their values from the instrument session and write a user's accepted edits back to it.
using NationalInstruments.InstrumentFramework.RFmx;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Who may read and write an attribute; only <see cref="ReadWrite"/> takes a user's edit.</summary>
    public enum AttributeAccess
    {
        ReadWrite,
        ReadOnly,
        DriverOnly,
        Container,
        Get,
        MonitorModeReadOnly,
    }

    /// <summary>When the host refreshes an attribute; the stand-in reads the session on every call.</summary>
    public enum UpdateBehavior
    {
        Monitor,
        ImmediatelyAndOnConfigure,
        GlobalFetchOnCoercionPropertyIsUpdated,
        SelectWhereIndexChanges,
    }

    /// <summary>The unit of an attribute's value.</summary>
    public enum Units
    {
        None,
        Scalar,
        Second,
        Hertz,
        dBm,
        Decibel,
        DecibelRelative,
    }

    /// <summary>A value the instrument driver holds, addressed by a selector string and an identifier.</summary>
    public interface IDriverAttribute
    {
        /// <summary>Gets the selectors joined as the driver addresses them, such as "TDSCDMASignal0/TDSCDMAResult0".</summary>
        string SelectorString { get; }

        /// <summary>Gets the tag the plug-in and the host look the attribute up by.</summary>
        string Tag { get; }

        /// <summary>Gets the name the panel shows.</summary>
        string DisplayName { get; }

        /// <summary>Gets the folder the attribute is filed under.</summary>
        string Folder { get; }

        /// <summary>Reads the value the session holds, else the default.</summary>
        object GetValue(InstrumentSession session);

        /// <summary>Tells whether the attribute's state checker says enabled.</summary>
        bool IsEnabled(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes);

        /// <summary>Takes a user's edit and writes it to the session, or says why not.</summary>
        bool TryEdit(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes, object value, out string refusal);

        /// <summary>Gives the text the panel shows for the value, with its unit.</summary>
        string FormatValue(InstrumentSession session);
    }

    /// <summary>An attribute that keeps what its factory call gave it.</summary>
    /// <typeparam name="T">The type of its value.</typeparam>
    public class DriverAttribute<T> : IDriverAttribute
    {
        public AttributeAccess Access { get; init; }

        public int Identifier { get; init; }

        public IDictionary<string, int> Selectors { get; init; }

        public string Tag { get; init; }

        public string DisplayName { get; init; }

        public string Folder { get; init; }

        public T DefaultValue { get; init; }

        public IStateChecker StateChecker { get; init; }

        public DefaultMetricUnitsChecker UnitsChecker { get; init; }

        public RangeChecker RangeChecker { get; init; }

        public DoubleFormatter Formatter { get; init; }

        public IDictionary<T, string> ValueDescriptions { get; init; }

        /// <inheritdoc />
        public string SelectorString
        {
            get { return string.Join("/", this.Selectors.Select(selector => selector.Key + selector.Value)); }
        }

        /// <inheritdoc />
        public object GetValue(InstrumentSession session)
        {
            return session.TryGetValue(this.SelectorString, this.Identifier, out object held) ? ToValue(held) : this.DefaultValue;
        }

        /// <inheritdoc />
        public bool IsEnabled(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes)
        {
            return this.StateChecker.IsEnabled(session, hostAttributes);
        }

        /// <inheritdoc />
        public bool TryEdit(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes, object value, out string refusal)
        {
            T edited = ToValue(value);
            refusal = null;
            if (this.Access != AttributeAccess.ReadWrite)
            {
                refusal = $"{this.DisplayName} is {this.Access}";
            }
            else if (!this.IsEnabled(session, hostAttributes))
            {
                refusal = $"{this.DisplayName} is disabled";
            }
            else if (this.RangeChecker != null && !this.RangeChecker.Accepts(Convert.ToDouble(edited)))
            {
                refusal = $"{this.DisplayName} takes {this.RangeChecker}";
            }
            else
            {
                session.SetValue(this.SelectorString, this.Identifier, edited);
            }

            return refusal == null;
        }

        /// <inheritdoc />
        public string FormatValue(InstrumentSession session)
        {
            T value = (T)this.GetValue(session);
            if (this.ValueDescriptions != null && this.ValueDescriptions.TryGetValue(value, out string description))
            {
                return description;
            }

            return this.Formatter == null
                ? Convert.ToString(value, CultureInfo.InvariantCulture)
                : this.Formatter.Format(Convert.ToDouble(value), this.UnitsChecker.Units);
        }

        private static T ToValue(object value)
        {
            return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A spectrum that the driver fetches through a delegate rather than holds as a value.</summary>
    public sealed class FloatSpectrumAttribute : DriverAttribute<float[]>
    {
        public Func<InstrumentSession, string, float[]> FetchSpectrum { get; init; }

        /// <summary>Fetches the spectrum at the attribute's selector string.</summary>
        public float[] Fetch(InstrumentSession session)
        {
            return this.FetchSpectrum(session, this.SelectorString);
        }
    }

    /// <summary>Looks attributes up by tag.</summary>
    public static class AttributeUtility
    {
        /// <summary>Gets the first attribute with the tag, else null.</summary>
        public static IDriverAttribute GetAttributeFromTag(IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute?.Tag == tag);
        }
    }
}
