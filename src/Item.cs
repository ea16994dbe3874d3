/*
 * Item keeps the fields every carried thing shares, and each subclass constructor fills them
 * through Initialize with a fixed type string: weapon, food, special, or item for Armor. The
 * subclasses add only their own stored values.
 */
using Microsoft.Xna.Framework;

namespace RPGEngine1._0
{
    class Item
    {
        public string name;
        public string description;
        public string type;
        public Point iconPos;
        /// <summary>
        /// Item declares no constructor, so these fields stay null until Initialize runs; every
        /// subclass constructor here calls it.
        /// </summary>
        public void Initialize(string name, string description, string type, Point iconPos)
        {
            this.name = name;
            this.description = description;
            this.type = type;
            this.iconPos = iconPos;
        }
    }
    class Weapon : Item
    {
        public int damage;
        public string weaponType;
        public Weapon(string name, string description, Point iconPos, int damage, string weaponType)
        {
            this.damage = damage;
            this.weaponType = weaponType;
            Initialize(name, description, "weapon", iconPos);
        }
    }
    class Food : Item
    {
        /// <summary>
        /// attribute and changeAmount are only stored; nothing in this class applies them.
        /// </summary>
        public string attribute;
        public float changeAmount;
        public Food(string name, string description, Point iconPos, string attribute, float changeAmount)
        {
        this.attribute = attribute;
        this.changeAmount = changeAmount;
        Initialize(name, description, "food", iconPos);
        }
    }
    class Armor : Item
    {
        public string bodyType;
        public string classType;
        public float defense;
        public Armor(string name, string description, Point iconPos, string bodyType, float defense, string classType)
        {
            this.bodyType = bodyType;
            this.defense = defense;
            // Armor's type string is "item", so any check on type sees armor under that value.
            Initialize(name, description, "item", iconPos);
            this.classType = classType;
        }
    }
    class SpecialItem : Item
    {
        public bool used;
        public SpecialItem(string name, string description, Point iconPos, bool used)
        {
            this.used = used;
            Initialize(name, description, "special", iconPos);
        }
    }
}
