/*
 * Builds the single SEM trace for this measurement. CreateMeasurementTraces passes
 * TraceFactory.CreateSemTrace three float spectrum attributes (measured spectrum, absolute mask,
 * relative mask), the mode's start and stop frequency attributes, two enable attributes that gate
 * availability, and a fixed dBm units attribute. The three spectrum attributes share one selector
 * map and the same state check on the measurement-enabled and all-traces-enabled tags. They differ
 * only in display name, tag and fetch delegate. Each factory method builds new attribute objects
 * per call, while the tags, selector map and label are static.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem.Internal
{
   /// <summary>
   /// All members are static, so the class is used only through CreateMeasurementTraces.
   /// </summary>
   internal sealed class MeasurementTraces
   {
      /// <summary>
      /// Key of the selector map below. It sits beside ResultSpecifier, and both map to index 0.
      /// </summary>
      private const string SignalSpecifier = "TDSCDMASignal";
      private const string ResultSpecifier = "TDSCDMAResult";
      /// <summary>
      /// Tag strings are computed once and used in two places: inside each
      /// MeasurementTraceStateChecker, and to look up the availability attributes. Keeping them in
      /// one field makes both uses name the same attributes.
      /// </summary>
      private static readonly string MeasurementTraceEnabledTag = AttributeTag.SemAllTracesEnabled.ToString();
      private static readonly string MeasurementEnabledTag = AttributeTag.MeasurementEnabled.ToString();

      private static readonly string TraceLabel = Strings.TraceLabel;

      /// <summary>
      /// One dictionary instance is passed to every attribute built here, each specifier mapped to
      /// 0.
      /// </summary>
      private static readonly Dictionary<string, int> SelectorString = new Dictionary<string, int>
      {
         { SignalSpecifier, 0 },
         { ResultSpecifier, 0 },
      };

      /// <summary>
      /// Returns a list holding exactly one trace.
      /// </summary>
      public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> modeRepeatedAttributesCollections, IMarkerCollection modeMarkerCollection)
      {
         var traces = new List<ITrace>();

         // Start and stop frequency are not created here. They are looked up by tag from the
         // mode's existing attributes, so the trace's frequency axis follows the mode's settings.
         traces.Add(TraceFactory.CreateSemTrace(
             CreateSemSpectrumAttribute(),
             CreateAbsoluteMaskSpectrumAttribute(),
             CreateRelativeMaskSpectrumAttribute(),
             AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.StartFrequency.ToString()),
             AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.StopFrequency.ToString()),
             CreateAttributesDeterminingTraceAvailability(modeAttributes),
             CreatePowerUnitsAttribute(),
             false,
             modeMarkerCollection,
             -1L,
             TraceLabel,
             ConfigurationLexicon.SEMTrace));

         return traces;
      }

      /// <summary>
      /// Measured spectrum in dBm, fetched through StaticModeOperations.FetchSemSpectrum. Its state
      /// checker combines the measurement-enabled and all-traces-enabled tags.
      /// </summary>
      private static IDriverAttribute CreateSemSpectrumAttribute()
      {
         return AttributeFactory.CreateFloatSpectrumAttribute(
             AttributeAccess.DriverOnly,
             UpdateBehavior.ImmediatelyAndOnConfigure,
             index: 0,
             selectorString: SelectorString,
             settable: true,
             displayName: "SEM Trace",
             tag: AttributeTag.SemSpectrum.ToString(),
             description: string.Empty,
             stateChecker: new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
             fetchSpectrumDelegate: StaticModeOperations.FetchSemSpectrum,
             unitsChecker: new DefaultMetricUnitsChecker(Units.dBm));
      }

      /// <summary>
      /// Same construction as the spectrum attribute except for display name, tag and the fetch
      /// delegate FetchSemAbsoluteMaskTrace.
      /// </summary>
      private static IDriverAttribute CreateAbsoluteMaskSpectrumAttribute()
      {
         return AttributeFactory.CreateFloatSpectrumAttribute(
             AttributeAccess.DriverOnly,
             UpdateBehavior.ImmediatelyAndOnConfigure,
             index: 0,
             selectorString: SelectorString,
             settable: true,
             displayName: Strings.AbsoluteMask,
             tag: AttributeTag.AbsoluteMask.ToString(),
             description: string.Empty,
             stateChecker: new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
             fetchSpectrumDelegate: StaticModeOperations.FetchSemAbsoluteMaskTrace,
             unitsChecker: new DefaultMetricUnitsChecker(Units.dBm));
      }

      /// <summary>
      /// Same again, with the relative-mask name, tag and FetchSemRelativeMaskTrace.
      /// </summary>
      private static IDriverAttribute CreateRelativeMaskSpectrumAttribute()
      {
         return AttributeFactory.CreateFloatSpectrumAttribute(
             AttributeAccess.DriverOnly,
             UpdateBehavior.ImmediatelyAndOnConfigure,
             index: 0,
             selectorString: SelectorString,
             settable: true,
             displayName: Strings.RelativeMask,
             tag: AttributeTag.RelativeMask.ToString(),
             description: string.Empty,
             stateChecker: new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
             fetchSpectrumDelegate: StaticModeOperations.FetchSemRelativeMaskTrace,
             unitsChecker: new DefaultMetricUnitsChecker(Units.dBm));
      }

      /// <summary>
      /// Returns the mode's own attributes for the two tags the state checkers use,
      /// measurement-enabled first and then all-traces-enabled. The trace availability then tracks
      /// the same flags that gate fetching.
      /// </summary>
      private static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
      {
         return new List<IDriverAttribute>
         {
            AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementEnabledTag),
            AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementTraceEnabledTag),
         };
      }

      private static IDriverAttribute CreatePowerUnitsAttribute()
      {
         // A single entry, so 0L is the only value with a label.
         IDictionary<long, string> labelDictionary = new Dictionary<long, string>
         {
            { 0L, "dBm" }
         };

         // Container access, settable false and default 0L together pin the units label to "dBm",
         // matching the dBm units checkers on the spectrum attributes.
         return AttributeFactory.CreateEnumAttribute<long>(
             AttributeAccess.Container,
              UpdateBehavior.ImmediatelyAndOnConfigure,
              index: 0,
              selectorString: SelectorString,
              settable: false,
              typeSenstiveDisplayNameParameter: false,
              displayName: "Power Units",
              tag: AttributeTag.PowerUnits.ToString(),
              description: string.Empty,
              stateChecker: new DefaultStateChecker(),
              labelDictionary: labelDictionary,
              defaultValue: 0L,
              isDynamicEnum: true,
              typeSensitive: false);
      }
   }
}
