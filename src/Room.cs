using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace RPGEngine1._0
{
    // Rooms are a new way to keep individual parts of the game seperate.
    // You can think of them as if they were minigames in the game.

    class Room
    {

        // Store if the game is paused or not so the user can create a pause menu.
        public bool paused;
        /// <summary>
        /// Not assigned here; the base hooks below are empty, so an override that skips calling
        /// base loses nothing.
        /// </summary>
        public string name;

        // When this room in loaded
        public virtual void LoadContent()
        {

        }

        // Reset the room
        public virtual void Reset()
        {

        }

        // Update the room every frame
        public virtual void Update(GameTime gameTime)
        {

        }

        // Render the rooms graphics every frame
        public virtual void Draw(GameTime gameTime)
        {

        }
    }
}
