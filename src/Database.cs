/*
 * Keeps the fixed list of eight items (two weapons, a food, two armours and three keys) and finds
 * one by name. The list is built when the class is first used. GetItem hands out the list's own
 * instances, and nothing here adds to the list or removes from it.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace RPGEngine1._0
{
    /// <summary>
    /// Every item in the game. iconPos is the item's cell on Items\items.
    /// </summary>
    class Database
    {
        static List<Item> items = new List<Item>()
        {
            new Weapon("Iron Sword", "A plain iron blade.", new Point(0, 0), 10, "Sword"),
            new Weapon("Diamond Sword", "A blade that never dulls.", new Point(1, 0), 25, "Sword"),
            new Food("Minor Potion", "Restores a little health.", new Point(2, 0), "health", 20),
            new Armor("Gold Chestplate", "Heavy, but strong.", new Point(3, 0), "chest", 6, "Heavy"),
            new Armor("Iron Chestplate", "Plain iron plates.", new Point(4, 0), "chest", 4, "Heavy"),
            new SpecialItem("Wooden Key", "Opens a wooden door.", new Point(5, 0), false),
            new SpecialItem("Iron Key", "Opens an iron door.", new Point(6, 0), false),
            new SpecialItem("Gold Key", "Opens a gold door.", new Point(7, 0), false)
        };

        /// <summary>
        /// The item with that name, or null.
        /// </summary>
        public static Item GetItem(string name)
        {
            // This is a linear scan with exact, case-sensitive string equality. The first entry
            // with a matching name wins.
            for (int i = 0; i < items.Count; i++)
            {
                if (items[i].name == name)
                {
                    return items[i];
                }
            }
            return null;
        }
    }
}
