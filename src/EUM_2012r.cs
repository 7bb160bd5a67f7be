using System;

namespace EvnoMex
{
    public static class EUM_2012r
    {
        /// <summary>
        /// How well an item fits the wanted one: 0 for no match, higher for a better one. A
        /// matching item description counts most, then the unit abbreviation, then a name that
        /// holds the wanted description or data value type. Case is ignored and an empty target
        /// matches nothing.
        /// </summary>
        public static int ScoreItems(string name, string itemDescription, string unitAbbreviation, string targetUnitAbbreviation, string targetItemDescription,
            string targetDataValueType)
        {
            int score = 0;
            if (targetItemDescription.Length > 0 && targetItemDescription.Equals(itemDescription, StringComparison.OrdinalIgnoreCase))
                score += 4;
            if (targetUnitAbbreviation.Length > 0 && targetUnitAbbreviation.Equals(unitAbbreviation, StringComparison.OrdinalIgnoreCase))
                score += 2;
            if ((targetItemDescription.Length > 0 && name.IndexOf(targetItemDescription, StringComparison.OrdinalIgnoreCase) >= 0)
                || (targetDataValueType.Length > 0 && name.IndexOf(targetDataValueType, StringComparison.OrdinalIgnoreCase) >= 0))
                score += 1;
            return score;
        }
    }
}
