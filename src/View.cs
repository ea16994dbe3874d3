/*
 * A static 2D camera. position and zoom map world coordinates to screen coordinates around the
 * back buffer's centre, and every Draw overload applies that mapping before passing the call to
 * Global.spriteBatch. Setting position keeps the visible area inside the clamp bounds. Initialize
 * must run before the edge properties are read, because zoom starts at 0 and they divide by it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace RPGEngine1._0
{
    class View
    {
        public static float zoom;
        /// <summary>
        /// World bounds the visible area is kept within each time position is set.
        /// </summary>
        public static float clampLeft = -100000, clampRight = 100000, clampTop = -100000, clampBottom = 100000;
        private static Vector2 Position;
        /// <summary>
        /// The setter clamps at once; changing zoom or the clamp values later does not re-clamp
        /// until position is set again.
        /// </summary>
        public static Vector2 position { get { return Position; } set { Position = value; checkClamps(); } }
        public static Vector2 ScreenCenter { get { return new Vector2(Global.graphics.PresentationParameters.BackBufferWidth / 2,
            Global.graphics.PresentationParameters.BackBufferHeight / 2); } }
        /// <summary>
        /// Screen mouse to world: with an 800 by 600 back buffer, zoom 2 and camera (100, 100),
        /// mouse (500, 300) gives (100 / 2 + 100, 0 + 100) = (150, 100).
        /// </summary>
        public static Vector2 MousePos { get { return (new Vector2(Mouse.GetState().X,Mouse.GetState().Y)-ScreenCenter)/zoom+position; } }
        /// <summary>
        /// World coordinates of the visible area's edges at the current zoom.
        /// </summary>
        public static float Left { get { return position.X - ScreenCenter.X/zoom; } }
        public static float Right { get { return position.X + ScreenCenter.X / zoom; } }
        public static float Top { get { return position.Y - ScreenCenter.Y / zoom; } }
        public static float Bottom { get { return position.Y + ScreenCenter.Y / zoom; } }
        public static void Initialize()
        {
            // zoom is set before position because the position setter runs checkClamps, which
            // divides by zoom.
            zoom = 1;
            position = new Vector2();
        }
        public static void Update()
        {}
        /// <summary>
        /// Slides the camera so each visible edge lies within its clamp. Right is tested after left
        /// and bottom after top, so when the view is wider or taller than the clamp range, the
        /// right or bottom edge wins.
        /// </summary>
        public static void checkClamps()
        {
            if (Left < clampLeft)
                Position = new Vector2(clampLeft + ScreenCenter.X/zoom, position.Y);
            if (Right > clampRight)
                Position = new Vector2(clampRight - ScreenCenter.X / zoom, position.Y);
            if (Top < clampTop)
                Position = new Vector2(position.X,clampTop + ScreenCenter.Y / zoom);
            if (Bottom > clampBottom)
                Position = new Vector2(position.X, clampBottom - ScreenCenter.Y / zoom);                          
        }
        public static void Draw(Texture2D texture, Rectangle rectangle, Color color)
        {
            Draw(texture, rectangle, null, color);
        }
        public static void Draw(Texture2D texture, Rectangle rectangle, Rectangle? sourceRectangle, Color color)
        {
            Draw(texture, rectangle, sourceRectangle, color, 0, Vector2.Zero, SpriteEffects.None, 1);
        }
        public static void Draw(Texture2D texture, Rectangle rectangle, Rectangle? sourceRectangle, Color color,
            float rotation, Vector2 origin, SpriteEffects effects, float depth)
        {
            // World rectangle to screen: camera (100, 100), zoom 2 and screen centre (400, 300)
            // turn (110, 90, 32, 32) into (420, 280, 64, 64).
            Vector2 pos = ScreenCenter + new Vector2(rectangle.X - position.X, rectangle.Y - position.Y) * zoom;
            Rectangle drawRec = new Rectangle((int)pos.X, (int)pos.Y, (int)(rectangle.Width * zoom), (int)(rectangle.Height * zoom));
            Global.spriteBatch.Draw(texture, drawRec, sourceRectangle, color, rotation, origin, effects, depth);
        }
        public static void Draw(Texture2D texture, Vector2 pos, Color color) {
            Draw(texture, pos, null, color, 0 ,Vector2.Zero, new Vector2(1,1), SpriteEffects.None, 1);
        }
        public static void Draw(Texture2D texture, Vector2 pos, Rectangle? sourceRectangle, Color color) {
            Draw(texture, pos, sourceRectangle, color, 0, Vector2.Zero, new Vector2(1, 1), SpriteEffects.None, 1);
        }
        public static void Draw(Texture2D texture, Vector2 pos, Rectangle? sourceRectangle, Color color, float rotation,
            Vector2 origin, float scale, SpriteEffects effects)
        {
            Draw(texture, pos, sourceRectangle, color, rotation, origin, new Vector2(scale, scale), effects, 1);
        }
        public static void Draw(Texture2D texture, Vector2 pos, Rectangle? sourceRectangle, Color color, float rotation,
        Vector2 origin, float scale, SpriteEffects effects, float depth)
        {
            Draw(texture, pos, sourceRectangle, color, rotation, origin, new Vector2(scale, scale), effects, depth);
        }
        public static void Draw(Texture2D texture, Vector2 pos, Rectangle? sourceRectangle, Color color, float rotation, 
            Vector2 origin, Vector2 scale, SpriteEffects effects, float depth)
        {
            // Position and scale are multiplied by zoom, while origin is passed through unchanged.
            Vector2 drawPos = ScreenCenter + new Vector2(pos.X - position.X, pos.Y - position.Y) * zoom;
            Vector2 drawScale = scale * zoom;
            Global.spriteBatch.Draw(texture, drawPos, sourceRectangle, color, rotation, origin, drawScale, effects, depth);
        }
        
        
    }
}
