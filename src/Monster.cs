using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace RPGEngine1._0
{
    /// <summary>
    /// An enemy in a battle. sprite is the name of its picture for SpriteLoader.
    /// </summary>
    class Monster
    {
        public string name;
        public int health;
        public int attack;
        public int defense;
        public string sprite;

        public Monster(string name, int health, int attack, int defense, string sprite)
        {
            this.name = name;
            this.health = health;
            this.attack = attack;
            this.defense = defense;
            this.sprite = sprite;
        }

        /// <summary>
        /// Hurts the monster less its defense.
        /// </summary>
        public void Hurt(int damage)
        {
            health -= System.Math.Max(0, damage - defense);
        }

        /// <summary>
        /// Draws the sprite centred on position, unless the monster has no health left.
        /// </summary>
        public void Draw(Vector2 position)
        {
            if (health <= 0) { return; }
            Texture2D texture = SpriteLoader.GetSprite(sprite);
            Global.spriteBatch.Draw(texture, Calc.CenterRectangle(new Vector2(texture.Width, texture.Height), position), Color.White);
        }
    }
}
