using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace RPGEngine1._0
{
    /// <summary>
    /// Holds the player's inventory as static state shared by all rooms.
    /// </summary>
    class InventoryHandler
    {

        /// <summary>
        /// Stores the inventory
        /// </summary>
        public static List<Item> items;

        /// <summary>
        /// The item icons.
        /// </summary>
        public static IconSheet itemIcons;

        /// <summary>
        /// Loads the items icon sheet.
        /// </summary>
        public static void LoadContent()
        {
            // Creates a new list, so calling LoadContent again discards all held items. It must
            // run before AddItem or HasItem are used.
            items = new List<Item>();
            // Items choose their picture by iconPos, a cell in this 34 px sheet.
            itemIcons = new IconSheet(SpriteLoader.GetSprite(@"Items\items"), 34, 34);
            items.Add(Database.GetItem("Iron Sword"));
            items.Add(Database.GetItem("Minor Potion"));
            items.Add(Database.GetItem("Diamond Sword"));
            items.Add(Database.GetItem("Gold Chestplate"));
            items.Add(Database.GetItem("Iron Chestplate"));
            items.Add(Database.GetItem("Wooden Key"));
            items.Add(Database.GetItem("Iron Key"));
            items.Add(Database.GetItem("Gold Key"));
        }

        
        /// <summary>
        /// Adds item to inventory.
        /// </summary>
        /// <param name="item">The item that is being added.</param>
        public static void AddItem(Item item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Determines if the player has a certain item.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool HasItem(string name)
        {
            for (int i = 0; i < items.Count; i++)
            {
                // Exact, case-sensitive name match; AddItem allows duplicates, and the first match
                // is enough.
                if (items[i].name == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
