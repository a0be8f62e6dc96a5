// Stand-in for the host's measurement framework (not the real one): creates the driver attributes
// that a measurement declares, and the state checkers that follow other attributes by tag.
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>
    /// Creates driver attributes. Every method takes the access, the update behavior, the attribute
    /// identifier (<c>index</c>) and the selectors; <c>settable</c>, <c>isInternal</c> and
    /// <c>typeSensitive</c> are the host's concerns and the stand-in keeps nothing of them.
    /// </summary>
    public static class AttributeFactory
    {
        /// <summary>Creates a measurement's enable attribute.</summary>
        /// <param name="allTracesEnabledIndex">The identifier of the measurement's all-traces-enabled attribute.</param>
        public static IDriverAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int index, int allTracesEnabledIndex, Dictionary<string, int> selectorString, bool settable, bool isInternal, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue)
        {
            return CreateBooleanAttribute(access, updateBehavior, index, selectorString, settable, isInternal, displayName, tag, folder, stateChecker, defaultValue, false);
        }

        /// <summary>Creates a boolean attribute.</summary>
        public static IDriverAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int index, Dictionary<string, int> selectorString, bool settable, bool isInternal, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool typeSensitive)
        {
            return new DriverAttribute<bool>
            {
                Access = access, Identifier = index, Selectors = selectorString, DisplayName = displayName, Tag = tag, Folder = folder,
                StateChecker = stateChecker, DefaultValue = defaultValue,
            };
        }

        /// <summary>Creates a boolean attribute that the panel shows as a choice.</summary>
        public static IDriverAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int index, Dictionary<string, int> selectorString, bool settable, bool isInternal, string displayName, string tag, string folder, IStateChecker stateChecker, bool defaultValue, bool typeSensitive)
        {
            return CreateBooleanAttribute(access, updateBehavior, index, selectorString, settable, isInternal, displayName, tag, folder, stateChecker, defaultValue, typeSensitive);
        }

        /// <summary>Creates a double attribute.</summary>
        public static IDriverAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int index, Dictionary<string, int> selectorString, bool settable, bool isInternal, string displayName, string tag, string folder, IStateChecker stateChecker, double defaultValue, DefaultMetricUnitsChecker unitsChecker, DefaultDoubleRangeChecker rangeChecker, DoubleFormatter doubleFormatter, bool typeSensitive)
        {
            return new DriverAttribute<double>
            {
                Access = access, Identifier = index, Selectors = selectorString, DisplayName = displayName, Tag = tag, Folder = folder,
                StateChecker = stateChecker, DefaultValue = defaultValue, UnitsChecker = unitsChecker, RangeChecker = rangeChecker, Formatter = doubleFormatter,
            };
        }

        /// <summary>Creates an integer attribute.</summary>
        public static IDriverAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int index, Dictionary<string, int> selectorString, bool settable, bool isInternal, string displayName, string tag, string folder, IStateChecker stateChecker, int defaultValue, DefaultMetricUnitsChecker unitsChecker, DefaultIntegerRangeChecker rangeChecker, bool typeSensitive)
        {
            return new DriverAttribute<int>
            {
                Access = access, Identifier = index, Selectors = selectorString, DisplayName = displayName, Tag = tag, Folder = folder,
                StateChecker = stateChecker, DefaultValue = defaultValue, UnitsChecker = unitsChecker, RangeChecker = rangeChecker,
            };
        }

        /// <summary>Creates an integer attribute whose value the driver may coerce, such as a count.</summary>
        public static IDriverAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int index, Dictionary<string, int> selectorString, bool settable, bool isInternal, string displayName, string tag, string folder, IStateChecker stateChecker, int defaultValue, DefaultMetricUnitsChecker unitsChecker, Range rangeChecker, bool typeSensitive)
        {
            return CreateIntegerAttribute(access, updateBehavior, index, selectorString, settable, isInternal, displayName, tag, folder, stateChecker, defaultValue, unitsChecker, rangeChecker, typeSensitive);
        }

        /// <summary>Creates an enum attribute whose values the descriptions name.</summary>
        public static IDriverAttribute CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int index, Dictionary<string, int> selectorString, bool settable, bool isInternal, string displayName, string tag, string folder, IStateChecker stateChecker, Dictionary<T, string> valueDescriptions, T defaultValue, bool isDynamicEnum, bool typeSensitive)
        {
            return new DriverAttribute<T>
            {
                Access = access, Identifier = index, Selectors = selectorString, DisplayName = displayName, Tag = tag, Folder = folder,
                StateChecker = stateChecker, DefaultValue = defaultValue, ValueDescriptions = valueDescriptions,
            };
        }

        /// <summary>Creates an enum attribute whose values the labels name; it is filed under its description.</summary>
        public static IDriverAttribute CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior, int index, Dictionary<string, int> selectorString, bool settable, bool typeSenstiveDisplayNameParameter, string displayName, string tag, string description, IStateChecker stateChecker, IDictionary<T, string> labelDictionary, T defaultValue, bool isDynamicEnum, bool typeSensitive)
        {
            return CreateEnumAttribute(access, updateBehavior, index, selectorString, settable, typeSenstiveDisplayNameParameter, displayName, tag, description, stateChecker, new Dictionary<T, string>(labelDictionary), defaultValue, isDynamicEnum, typeSensitive);
        }

        /// <summary>Creates a spectrum that is fetched through the delegate with the session and the selector string.</summary>
        public static IDriverAttribute CreateFloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehavior, int index, Dictionary<string, int> selectorString, bool settable, string displayName, string tag, string description, IStateChecker stateChecker, Func<InstrumentSession, string, float[]> fetchSpectrumDelegate, DefaultMetricUnitsChecker unitsChecker)
        {
            return new FloatSpectrumAttribute
            {
                Access = access, Identifier = index, Selectors = selectorString, DisplayName = displayName, Tag = tag, Folder = description,
                StateChecker = stateChecker, UnitsChecker = unitsChecker, FetchSpectrum = fetchSpectrumDelegate,
            };
        }
    }

    /// <summary>
    /// Enabled while every attribute with one of the tags holds the flag; a tag that no attribute
    /// carries means not enabled.
    /// </summary>
    public abstract class FlagStateChecker : IStateChecker
    {
        private readonly bool flag;

        private readonly string[] tags;

        protected FlagStateChecker(bool flag, params string[] tags)
        {
            this.flag = flag;
            this.tags = tags;
        }

        /// <inheritdoc />
        public bool IsEnabled(InstrumentSession session, IEnumerable<IDriverAttribute> hostAttributes)
        {
            return this.tags.All(tag =>
            {
                IDriverAttribute attribute = AttributeUtility.GetAttributeFromTag(hostAttributes, tag);
                return attribute != null && Convert.ToBoolean(attribute.GetValue(session)) == this.flag;
            });
        }
    }

    /// <summary>Enabled while the auto sweep time attribute with the tag is off.</summary>
    public class SweepTimeStateChecker : FlagStateChecker
    {
        public SweepTimeStateChecker(string autoSweepTimeTag)
            : base(false, autoSweepTimeTag)
        {
        }
    }

    /// <summary>Enabled while the measurement enable attribute with the tag is on.</summary>
    public class MeasurementResultStateChecker : FlagStateChecker
    {
        public MeasurementResultStateChecker(string measurementEnabledTag)
            : base(true, measurementEnabledTag)
        {
        }
    }

    /// <summary>Enabled while both the measurement enable and the trace enable attributes are on.</summary>
    public class MeasurementTraceStateChecker : FlagStateChecker
    {
        public MeasurementTraceStateChecker(string measurementEnabledTag, string traceEnabledTag)
            : base(true, measurementEnabledTag, traceEnabledTag)
        {
        }
    }
}
