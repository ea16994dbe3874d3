using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RPGEngine1._0
{
    /// <summary>
    /// What every part of the game shares: the drawing and loading objects, set once by
    /// MainHandler, and the keyboard, handed in by the game each update.
    /// </summary>
    class Global
    {
        public static SpriteBatch spriteBatch;
        public static ContentManager Content;
        public static GraphicsDevice graphics;

        /// <summary>
        /// This update's and the last update's keys.
        /// </summary>
        public static KeyboardState keyboard, lastKeyboard;
        /// <summary>
        /// Updates a held arrow waits before it repeats, and the updates between repeats.
        /// </summary>
        public static int holdDelay = 30, holdRate = 6;
        static int heldDownTime, heldUpTime;

        /// <summary>
        /// Called once each update with the keys that are down now.
        /// </summary>
        public static void Update(KeyboardState state)
        {
            lastKeyboard = keyboard;
            keyboard = state;
            heldDownTime = keyboard.IsKeyDown(Keys.Down) ? heldDownTime + 1 : 0;
            heldUpTime = keyboard.IsKeyDown(Keys.Up) ? heldUpTime + 1 : 0;
        }

        /// <summary>
        /// Whether key is down, or with justPressed only on the update it goes down.
        /// </summary>
        static bool Key(Keys key, bool justPressed)
        {
            return keyboard.IsKeyDown(key) && !(justPressed && lastKeyboard.IsKeyDown(key));
        }

        public static bool KeyRight(bool justPressed = false) { return Key(Keys.Right, justPressed); }
        public static bool KeyLeft(bool justPressed = false) { return Key(Keys.Left, justPressed); }
        public static bool KeyUp(bool justPressed = false) { return Key(Keys.Up, justPressed); }
        public static bool KeyDown(bool justPressed = false) { return Key(Keys.Down, justPressed); }
        public static bool KeyA(bool justPressed = false) { return Key(Keys.A, justPressed); }

        /// <summary>
        /// True every holdRate updates once down has been held past holdDelay.
        /// </summary>
        public static bool HeldDown() { return Held(heldDownTime); }
        public static bool HeldUp() { return Held(heldUpTime); }
        static bool Held(int time)
        {
            return time > holdDelay && (time - holdDelay) % holdRate == 0;
        }

        public static bool NoArrowKeys()
        {
            return !KeyRight() && !KeyLeft() && !KeyUp() && !KeyDown();
        }
    }
}
