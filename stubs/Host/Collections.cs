// Stand-in for the host's measurement framework (not the real one): repeated attribute
// collections, whose groups follow the count that the instrument holds.
using NationalInstruments.InstrumentFramework.RFmx;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>Attributes repeated once per index, as many times as the count attribute says.</summary>
    public interface IRepeatedAttributesCollection
    {
        IDriverAttribute CountAttribute { get; }

        /// <summary>Gets the groups for the indexes 0 up to the count that the session holds.</summary>
        IEnumerable<IRepeatedAttributeGroup> GetGroups(InstrumentSession session);
    }

    /// <summary>The attributes of one index of a repeated collection.</summary>
    public interface IRepeatedAttributeGroup
    {
        IEnumerable<IDriverAttribute> Attributes { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    /// <summary>Creates repeated attribute collections.</summary>
    public static class RepeatedAttributesCollectionFactory
    {
        /// <summary>Creates a collection from its count attribute, its index attribute and its group factory.</summary>
        public static IRepeatedAttributesCollection CreateRepeatedAttributesCollection(IDriverAttribute countAttribute, IDriverAttribute indexAttribute, Func<IRepeatedAttributesCollection, int, IRepeatedAttributeGroup> groupFactory)
        {
            return new RepeatedAttributesCollection(countAttribute, groupFactory);
        }

        private sealed class RepeatedAttributesCollection : IRepeatedAttributesCollection
        {
            private readonly Func<IRepeatedAttributesCollection, int, IRepeatedAttributeGroup> groupFactory;

            public RepeatedAttributesCollection(IDriverAttribute countAttribute, Func<IRepeatedAttributesCollection, int, IRepeatedAttributeGroup> groupFactory)
            {
                this.CountAttribute = countAttribute;
                this.groupFactory = groupFactory;
            }

            public IDriverAttribute CountAttribute { get; }

            public IEnumerable<IRepeatedAttributeGroup> GetGroups(InstrumentSession session)
            {
                int count = Convert.ToInt32(this.CountAttribute.GetValue(session));
                return Enumerable.Range(0, count).Select(index => this.groupFactory(this, index)).ToList();
            }
        }
    }

    /// <summary>Creates the groups of repeated collections.</summary>
    public static class RepeatedAttributeGroupFactory
    {
        /// <summary>Creates a group of attributes; the stand-in keeps nothing of the nested collections.</summary>
        public static IRepeatedAttributeGroup CreateRepeatedAttributeGroup(List<IDriverAttribute> attributes, List<IRepeatedAttributesCollection> attributeCollections)
        {
            return new RepeatedAttributeGroup(attributes);
        }

        private sealed class RepeatedAttributeGroup : IRepeatedAttributeGroup
        {
            public RepeatedAttributeGroup(IEnumerable<IDriverAttribute> attributes)
            {
                this.Attributes = attributes;
            }

            public IEnumerable<IDriverAttribute> Attributes { get; }
        }
    }
}
