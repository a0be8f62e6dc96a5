/*
 * Lays out the SEM settings panel in two tiers, looking up every attribute by tag string in the
 * dictionaries the caller passes in. Tier one shows the sweep time with its auto switch, then a
 * one-row grid of number of records and bandwidth. Tier two hands its list item a delegate rather
 * than built controls. When invoked, the delegate produces groups in a fixed order: Sweep Time,
 * the groups in Tier2TagsByGroupBeforeOffset, Offsets built from the repeated offset collection,
 * and then the groups in the empty after-offset dictionary.
 */
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFmx.Tdscdma.Sem.Internal
{
   /// <summary>
   /// Keeps no instance state; all layout tables are static.
   /// </summary>
   internal class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
   {
      #region Strings

      /// <summary>
      /// Group captions shown in tier two. OffsetGroup is also the caption for the collection-based
      /// offset rows.
      /// </summary>
      private const string SweepTimeGroup = "Sweep Time";
      private const string AveragingGroup = "Averaging";
      private const string OffsetGroup = "Offsets";
      private const string AdvancedGroup = "Advanced";

      #endregion Strings

      #region Tier 1 Controls

      /// <summary>
      /// Jagged grid of tag rows and columns: one row here, with number of records and bandwidth
      /// side by side.
      /// </summary>
      private static readonly AttributeTag[][] Tier1Tags = new[]
      {
         new []
         {
            AttributeTag.NumberOfRecords,
            AttributeTag.Bandwidth
         }
      };

      /// <summary>
      /// Each pair is the auto-enable tag followed by the sweep time tag, and both tiers build
      /// their sweep time controls from this list.
      /// </summary>
      private static readonly List<(string, string)> SweepTimeTagsWithAutoSwitch = new List<(string, string)>
      {
         (AttributeTag.AutoSweepTimeEnabled.ToString(), AttributeTag.SemSweepTime.ToString())
      };

      #endregion Tier 1 Controls

      #region Tier 2 Controls

      private static readonly AttributeTag[] Tier2AveragingTags = new[]
      {
         AttributeTag.SemAveragingCount,
      };

      private static readonly AttributeTag[] Tier2AdvancedTags = new[]
      {
         AttributeTag.ReferenceChannelPower,
         AttributeTag.ReferenceChannelPowerDefinitionMode,
         AttributeTag.ReferenceChannelPowerAveragingEnabled,
         AttributeTag.ReferenceChannelPowerAveragingCount,
         AttributeTag.RBW,
         AttributeTag.RBWFilterType,
         AttributeTag.NumberOfSweeps,
         AttributeTag.FilterDomainType,
         AttributeTag.SemMeasurementMethod,
         AttributeTag.ConfigureLimitMode,
      };

      /// <summary>
      /// Keys are group captions. Values are the tag lists, converted to strings once when the type
      /// initializes.
      /// </summary>
      private static readonly Dictionary<string, IList<string>> Tier2TagsByGroupBeforeOffset = new Dictionary<string, IList<string>>
      {
         { AdvancedGroup, Tier2AdvancedTags.Select(x => x.ToString()).ToList() },
         { AveragingGroup, Tier2AveragingTags.Select(x => x.ToString()).ToList() },
      };

      /// <summary>
      /// Empty, so the after-offset step adds only what the builder returns for no groups.
      /// </summary>
      private static readonly Dictionary<string, IList<string>> Tier2TagsByGroupAfterOffset = new Dictionary<string, IList<string>>();

      #endregion Tier 2 Controls

      /// <summary>
      /// Builds tier one controls.
      /// </summary>
      public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
          ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
          Dictionary<string, IDriverAttribute> attributeDictionary,
          Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
      {
         var viewModelAttributes = new List<IViewModelAttribute>();

         // Sweep time controls are added before the grid, so they appear first in tier one.
         viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, SweepTimeTagsWithAutoSwitch));

         // Converts each tag to a string while keeping the row and column shape of Tier1Tags.
         viewModelAttributes.AddRange(tierOneSettingsPanelBuilder.CreateViewModelAttributesFromTags(
             Tier1Tags.Select(row => row.Select(column => column.ToString())),
             attributeDictionary));

         return viewModelAttributes;
      }

      /// <summary>
      /// Builds tier two controls.
      /// </summary>
      public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(
          ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
          Dictionary<string, IDriverAttribute> attributeDictionary,
          Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
      {
         // The lambda captures the builder and both dictionaries, so it reads their contents
         // whenever it runs, not when this method is called.
         ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator = () =>
         {
            var viewModelAttributes = new List<IViewModelAttribute>();

            var sweepTimeAutoControls = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, SweepTimeTagsWithAutoSwitch);
            // Wraps the auto-switch controls in the Sweep Time group so they lead tier two.
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeGroup, sweepTimeAutoControls));

            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, Tier2TagsByGroupBeforeOffset));

            // The offset rows come from the repeated offset collection, filed under its count's
            // SemNumberOfOffsets tag, rather than from single attributes. This is why they go
            // through the collection dictionary.
            var offsetsViewModels = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(OffsetGroup,
               tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(AttributeTag.SemNumberOfOffsets.ToString(), attributeCollectionDictionary)
            );

            viewModelAttributes.AddRange(offsetsViewModels);

            // Appended after the offsets so any future groups land below them.
            viewModelAttributes.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, Tier2TagsByGroupAfterOffset));

            return viewModelAttributes;
         };

         // Returns one list item captioned Strings.SEM for the measurement named by
         // Measurement.MeasurementName.
         return new[] { InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
             Strings.SEM,
             Measurement.MeasurementName,
             viewModelAttributeListCreator) };
      }
   }
}
