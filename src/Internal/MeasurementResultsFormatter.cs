/*
 * Maps result groups and subgroups to the columns shown for repeated SEM offset results. A caller
 * first asks for the subgroups of a group, and only "Offset" yields any: "Lower" and "Upper". It
 * then asks each subgroup for its ordered list of (attribute tag, column header) pairs. Both
 * lookups read static read-only tables, and an unknown identifier gives an empty sequence rather
 * than an error. The lower and upper lists use the same header labels in the same order, so the
 * two sides line up column for column.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem.Internal
{
   /// <summary>
   /// Overrides the two lookups of the base formatter and keeps no instance state.
   /// </summary>
   internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
   {
      /// <summary>
      /// Subgroups are returned in this order. Each name must also be a key in SubGroupDictionary,
      /// or that subgroup yields no columns.
      /// </summary>
      private static readonly string[] OffsetSubGroups = new string[] { "Lower", "Upper" };

      /// <summary>
      /// Keyed by group identifier. "Offset" is the only key, so any other group, for example
      /// "Carrier", gets an empty subgroup list.
      /// </summary>
      private static readonly Dictionary<string, string[]> GroupDictionary = new Dictionary<string, string[]>
      {
         { "Offset", OffsetSubGroups },
      };

      /// <summary>
      /// Each tuple is (attribute tag string, column header label), and list order is column order.
      /// The twelve entries run from status, through start and stop frequency, integrated and peak
      /// powers, to the four margin values.
      /// </summary>
      private static readonly List<Tuple<string, string>> LowerOffsetAttributeList = new List<Tuple<string, string>>
       {
          new Tuple<string, string>(AttributeTag.LowerOffsetMeasurementStatus.ToString(), Strings.OffsetMeasurementStatusColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetStartFrequency.ToString(), Strings.OffsetStartFrequencyColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetStopFrequency.ToString(), Strings.OffsetStopFrequencyColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetAbsoluteIntegratedPower.ToString(), Strings.OffsetAbsoluteIntegratedPowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetRelativeIntegratedPower.ToString(), Strings.OffsetRelativeIntegratedPowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetAbsolutePeakPower.ToString(), Strings.OffsetAbsolutePeakPowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetRelativePeakPower.ToString(), Strings.OffsetRelativePeakPowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetPeakFrequency.ToString(), Strings.OffsetPeakFrequencyColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetMargin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetMarginAbsolutePower.ToString(), Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetMarginRelativePower.ToString(), Strings.OffsetMarginRelativePowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.LowerOffsetMarginFrequency.ToString(), Strings.OffsetMarginFrequencyColumnHeaderLabel),
       };

      /// <summary>
      /// Mirrors the lower list entry for entry, with the same headers in the same order and only
      /// the tags changed. Index i in both lists therefore holds the same kind of value.
      /// </summary>
      private static readonly List<Tuple<string, string>> UpperOffsetAttributeList = new List<Tuple<string, string>>
       {
          new Tuple<string, string>(AttributeTag.UpperOffsetMeasurementStatus.ToString(), Strings.OffsetMeasurementStatusColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetStartFrequency.ToString(), Strings.OffsetStartFrequencyColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetStopFrequency.ToString(), Strings.OffsetStopFrequencyColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetAbsoluteIntegratedPower.ToString(), Strings.OffsetAbsoluteIntegratedPowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetRelativeIntegratedPower.ToString(), Strings.OffsetRelativeIntegratedPowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetAbsolutePeakPower.ToString(), Strings.OffsetAbsolutePeakPowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetRelativePeakPower.ToString(), Strings.OffsetRelativePeakPowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetPeakFrequency.ToString(), Strings.OffsetPeakFrequencyColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetMargin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetMarginAbsolutePower.ToString(), Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetMarginRelativePower.ToString(), Strings.OffsetMarginRelativePowerColumnHeaderLabel),
          new Tuple<string, string>(AttributeTag.UpperOffsetMarginFrequency.ToString(), Strings.OffsetMarginFrequencyColumnHeaderLabel),
       };

      /// <summary>
      /// Keys must equal the strings in OffsetSubGroups exactly, because the default string
      /// comparer is ordinal and case-sensitive, so "lower" would not match.
      /// </summary>
      private static readonly Dictionary<string, List<Tuple<string, string>>> SubGroupDictionary = new Dictionary<string, List<Tuple<string, string>>>
       {
          { "Lower", LowerOffsetAttributeList },
          { "Upper", UpperOffsetAttributeList },
       };

      /// <summary>
      /// Returns subgroups in any given group.
      /// </summary>
      public override IEnumerable<string> GetRepeatedAttributesSubgrouping(string groupIdentifier)
      {
         // Returns the shared static array itself, not a copy. A null groupIdentifier makes
         // ContainsKey throw ArgumentNullException rather than return the empty sequence.
         return GroupDictionary.ContainsKey(groupIdentifier) ? GroupDictionary[groupIdentifier] : Enumerable.Empty<string>();
      }

      public override IEnumerable<Tuple<string, string>> GetAttributeIdentifierAndDisplayNamePairListForSubGroup(string subGroupIdentifier)
      {
         // Same pattern as the subgroup lookup. For "Upper" it returns UpperOffsetAttributeList,
         // the shared static instance, and null again throws from ContainsKey.
         return SubGroupDictionary.ContainsKey(subGroupIdentifier) ? SubGroupDictionary[subGroupIdentifier] : Enumerable.Empty<Tuple<string, string>>();
      }
   }
}
