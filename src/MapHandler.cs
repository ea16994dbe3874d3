/*
 * Runs the walking map: each update moves the one player, and each draw draws it inside its own
 * sprite batch.
 */
using Microsoft.Xna.Framework;

namespace RPGEngine1._0
{
    /// <summary>
    /// The map the player walks on.
    /// </summary>
    class MapHandler : Room
    {
        /// <summary>
        /// Starts at the origin with a 32 by 32 size.
        /// </summary>
        public Player player = new Player(Vector2.Zero, new Vector2(32, 32));

        public override void Update(GameTime gameTime)
        {
            player.Update();
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            Global.spriteBatch.Begin();
            player.Draw();
            Global.spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
