// Stand-in for the host's measurement framework (not the real one): state, units and range
// checkers, and the formatters that turn a value into the text the panel shows.
using NationalInstruments.InstrumentFramework.RFmx;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Says whether an attribute is enabled, from the attributes the host holds.</summary>
    public interface IStateChecker
    {
        bool IsEnabled(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes);
    }

    /// <summary>Always enabled.</summary>
    public class DefaultStateChecker : IStateChecker
    {
        /// <inheritdoc />
        public bool IsEnabled(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes)
        {
            return true;
        }
    }

    /// <summary>Carries the unit of an attribute's value.</summary>
    public class DefaultMetricUnitsChecker
    {
        public DefaultMetricUnitsChecker(Units units)
        {
            this.Units = units;
        }

        public Units Units { get; }
    }

    /// <summary>Accepts the values from its minimum to its maximum, both included.</summary>
    public abstract class RangeChecker
    {
        private readonly double minimum;

        private readonly double maximum;

        protected RangeChecker(double minimum, double maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        /// <summary>Tells whether the value lies in the range.</summary>
        public bool Accepts(double value)
        {
            return value >= this.minimum && value <= this.maximum;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return FormattableString.Invariant($"{this.minimum} to {this.maximum}");
        }
    }

    /// <summary>A range of doubles.</summary>
    public class DefaultDoubleRangeChecker : RangeChecker
    {
        public DefaultDoubleRangeChecker(double minimum, double maximum)
            : base(minimum, maximum)
        {
        }
    }

    /// <summary>A range of integers.</summary>
    public class DefaultIntegerRangeChecker : RangeChecker
    {
        public DefaultIntegerRangeChecker(int minimum, int maximum)
            : base(minimum, maximum)
        {
        }
    }

    /// <summary>Turns a double into the text the panel shows, with its unit.</summary>
    public abstract class DoubleFormatter
    {
        public abstract string Format(double value, Units units);
    }

    /// <summary>Shows a time in seconds.</summary>
    public class SecondsFormatter : DoubleFormatter
    {
        /// <inheritdoc />
        public override string Format(double value, Units units)
        {
            return FormattableString.Invariant($"{value} s");
        }
    }

    /// <summary>Shows a frequency in hertz.</summary>
    public class FrequencyFormatter : DoubleFormatter
    {
        /// <inheritdoc />
        public override string Format(double value, Units units)
        {
            return FormattableString.Invariant($"{value} Hz");
        }
    }

    /// <summary>Shows a power in its logarithmic unit.</summary>
    public class LogUnitsFormatter : DoubleFormatter
    {
        /// <inheritdoc />
        public override string Format(double value, Units units)
        {
            string symbol = units == Units.dBm ? "dBm" : units == Units.DecibelRelative ? "dBc" : "dB";
            return FormattableString.Invariant($"{value} {symbol}");
        }
    }
}
