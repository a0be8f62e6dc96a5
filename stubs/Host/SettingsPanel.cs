// Stand-in for the host's measurement framework (not the real one): the settings panel's
// interfaces, and the builders that the host hands a measurement's panel.
using NationalInstruments.InstrumentFramework.RFmx;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>A control of the settings panel: its attributes, or the controls it groups.</summary>
    public interface IViewModelAttribute
    {
        string Name { get; }

        IEnumerable<IDriverAttribute> Attributes { get; }

        IEnumerable<IViewModelAttribute> Children { get; }
    }

    /// <summary>An item of the tier two list, whose controls are built when it is opened.</summary>
    public interface IInstrumentPanelsTierTwoListItem
    {
        string ShortName { get; }

        string Name { get; }

        /// <summary>Builds the item's controls.</summary>
        IEnumerable<IViewModelAttribute> Open();
    }

    /// <summary>Builds the controls of a tier two list item.</summary>
    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    /// <summary>A measurement's settings panel.</summary>
    public interface IMeasurementSettingsPanel
    {
        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    /// <summary>A settings panel that lists its measurement in tier two beside others.</summary>
    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    /// <summary>Builds tier one controls.</summary>
    public interface ITierOneSettingsPanelBuilder
    {
        /// <summary>Builds a composite for each pair of an auto switch tag and the value tag it governs.</summary>
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string, string)> autoAndValueTags);

        /// <summary>Builds a control for each attribute found by the tags of the rows.</summary>
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tagRows, Dictionary<string, IDriverAttribute> attributeDictionary);
    }

    /// <summary>Builds tier two controls.</summary>
    public interface ITierTwoSettingsPanelBuilder
    {
        /// <summary>Builds a composite for each pair of an auto switch tag and the value tag it governs.</summary>
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string, string)> autoAndValueTags);

        /// <summary>Builds a named group of the controls; none where there are no controls.</summary>
        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupName, IEnumerable<IViewModelAttribute> viewModelAttributes);

        /// <summary>Builds a group per name with the controls of its tags.</summary>
        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> tagsByGroup);

        /// <summary>Builds a row per group of the collection filed under the tag.</summary>
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string collectionTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    /// <summary>Creates tier two list items.</summary>
    public static class InstrumentPanelsTierTwoListItemFactory
    {
        /// <summary>Creates an item that keeps its creator and calls it only when opened.</summary>
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string shortName, string name, ViewModelAttributeListCreatorDelegate creator)
        {
            return new TierTwoListItem(shortName, name, creator);
        }

        private sealed class TierTwoListItem : IInstrumentPanelsTierTwoListItem
        {
            private readonly ViewModelAttributeListCreatorDelegate creator;

            public TierTwoListItem(string shortName, string name, ViewModelAttributeListCreatorDelegate creator)
            {
                this.ShortName = shortName;
                this.Name = name;
                this.creator = creator;
            }

            public string ShortName { get; }

            public string Name { get; }

            public IEnumerable<IViewModelAttribute> Open()
            {
                return this.creator();
            }
        }
    }

    /// <summary>The host's builder of both tiers; tags that no attribute carries are passed over.</summary>
    public sealed class SettingsPanelBuilder : ITierOneSettingsPanelBuilder, ITierTwoSettingsPanelBuilder
    {
        private readonly InstrumentSession session;

        public SettingsPanelBuilder(InstrumentSession session)
        {
            this.session = session;
        }

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, IEnumerable<(string, string)> autoAndValueTags)
        {
            return autoAndValueTags
                .Where(tags => attributeDictionary.ContainsKey(tags.Item1) && attributeDictionary.ContainsKey(tags.Item2))
                .Select(tags => new ViewModelAttribute(attributeDictionary[tags.Item2].DisplayName, new[] { attributeDictionary[tags.Item1], attributeDictionary[tags.Item2] }))
                .ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<IEnumerable<string>> tagRows, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tagRows.SelectMany(row => row)
                .Where(attributeDictionary.ContainsKey)
                .Select(tag => new ViewModelAttribute(attributeDictionary[tag].DisplayName, new[] { attributeDictionary[tag] }))
                .ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string groupName, IEnumerable<IViewModelAttribute> viewModelAttributes)
        {
            List<IViewModelAttribute> children = viewModelAttributes.ToList();
            return children.Count == 0 ? new IViewModelAttribute[0] : new[] { new ViewModelAttribute(groupName, new IDriverAttribute[0], children) };
        }

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IList<string>> tagsByGroup)
        {
            return tagsByGroup
                .SelectMany(group => this.CreateGroupWithAttributes(group.Key, this.CreateViewModelAttributesFromTags(new[] { group.Value }, attributeDictionary)))
                .ToList();
        }

        /// <inheritdoc />
        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string collectionTag, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            if (!attributeCollectionDictionary.TryGetValue(collectionTag, out IRepeatedAttributesCollection collection))
            {
                return new IViewModelAttribute[0];
            }

            return collection.GetGroups(this.session)
                .Select((group, index) => new ViewModelAttribute(index.ToString(), group.Attributes))
                .ToList();
        }

        private sealed class ViewModelAttribute : IViewModelAttribute
        {
            public ViewModelAttribute(string name, IEnumerable<IDriverAttribute> attributes, IEnumerable<IViewModelAttribute> children = null)
            {
                this.Name = name;
                this.Attributes = attributes;
                this.Children = children ?? new IViewModelAttribute[0];
            }

            public string Name { get; }

            public IEnumerable<IDriverAttribute> Attributes { get; }

            public IEnumerable<IViewModelAttribute> Children { get; }
        }
    }
}
