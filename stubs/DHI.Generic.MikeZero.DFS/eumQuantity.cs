// Stand-in for DHI's DFS library, which no registry here serves: the quantity of an item, as the
// program reads it. Only the members that EvnoMex.DFS2_2016r calls are here.
namespace DHI.Generic.MikeZero
{
    public class eumQuantity
    {
        public eumQuantity(string itemDescription, string unitAbbreviation)
        {
            ItemDescription = itemDescription;
            UnitAbbreviation = unitAbbreviation;
        }

        public string ItemDescription { get; private set; }
        public string UnitAbbreviation { get; private set; }
    }
}
