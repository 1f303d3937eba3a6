// Stand-in for Soomla's virtual goods (the items a game's store sells): an item's name, description
// and id; a lifetime good is one bought once and kept.
namespace Soomla.Store
{
    public abstract class VirtualGood
    {
        public string Name { get; }
        public string Description { get; }
        public string ItemId { get; }

        protected VirtualGood(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId) : base(name, description, itemId) { }
    }
}
