/*
 * Draws resizable menu panels from one template image cut into nine 50-pixel pieces: four corners,
 * four edges and a centre. Setting menuTemplate does the cutting once, copying each piece into its
 * own texture through GetSpritePart. DrawMenu then puts the corners at the panel's corners and
 * tiles the edges and centre between them, shortening the last tile of each run to fit. The
 * template must be set, with Global.graphics ready, before DrawMenu is called, and DrawMenu must
 * run between the sprite batch's Begin and End.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace RPGEngine1._0
{
    class MenuDrawer
    {
        /// <summary>
        /// Corners are numbered clockwise from top-left; sides are numbered clockwise from the top
        /// (side1 top, side2 right, side3 bottom, side4 left); middle is the centre cell.
        /// </summary>
        static Texture2D corner1Tex, corner2Tex, corner3Tex, corner4Tex, side1Tex, side2Tex, side3Tex, side4Tex, middleTex;
        /// <summary>
        /// Write-only; each assignment slices the template's top-left 150 by 150 area into a 3 by 3
        /// grid, so the image must be at least that large, and the new piece textures replace the
        /// old ones.
        /// </summary>
        public static Texture2D menuTemplate { set
        {
            corner1Tex = GetSpritePart(value, new Rectangle(0,0,50,50));
            corner2Tex = GetSpritePart(value, new Rectangle(100, 0, 50, 50));
            corner3Tex = GetSpritePart(value, new Rectangle(100, 100, 50, 50));
            corner4Tex = GetSpritePart(value, new Rectangle(0, 100, 50, 50));
            side1Tex = GetSpritePart(value, new Rectangle(50, 0, 50, 50));
            side2Tex = GetSpritePart(value, new Rectangle(100, 50, 50, 50));
            side3Tex = GetSpritePart(value, new Rectangle(50, 100, 50, 50));
            side4Tex = GetSpritePart(value, new Rectangle(0, 50, 50, 50));
            middleTex = GetSpritePart(value, new Rectangle(50, 50, 50, 50));
        } }
        /// <summary>
        /// Copies the pixels under sourceRec into a new texture of that size. The whole source is
        /// read into a row-major array, where pixel (x, y) sits at x + y * source.Width, and each
        /// pixel is written to its offset within the smaller array. sourceRec must lie inside
        /// source or the index leaves the array.
        /// </summary>
        static Texture2D GetSpritePart(Texture2D source, Rectangle sourceRec)
        {
            Texture2D temp;
            temp = new Texture2D(Global.graphics,sourceRec.Width,sourceRec.Height);
            Color[] tempColors = new Color[sourceRec.Width * sourceRec.Height];
            Color[] sourceColors = new Color[source.Width * source.Height];
            source.GetData(sourceColors);
            for (int y = sourceRec.Y; y < sourceRec.Height + sourceRec.Y;y++)
            {
                for (int x = sourceRec.X; x < sourceRec.Width + sourceRec.X; x++)
                {
                    int tempX = x - sourceRec.X;
                    int tempY = y - sourceRec.Y;
                    tempColors[tempX + (tempY * sourceRec.Width)] = sourceColors[x + (y * source.Width)];
                }
            }
            temp.SetData(tempColors);
            return temp;
        }
        

        public static void LoadContent()
        {

        }
        /// <summary>
        /// When relView is true, the pieces go through View, so drawRec is in world coordinates and
        /// is moved and zoomed by the camera; otherwise they go straight to Global.spriteBatch in
        /// screen pixels. Both branches use the same layout.
        /// </summary>
        public static void DrawMenu(Rectangle drawRec, Color color, bool relView)
        {
            if (relView)
            {
                View.Draw(corner1Tex, new Vector2(drawRec.X, drawRec.Y), null, color);
                // Right and bottom corners sit 50 pixels in from the far edges, so panels under
                // 100 pixels overlap their corners; width 80 gives movementXAmount 0 and a
                // remainder of -20, and no top or bottom tile is drawn.
                View.Draw(corner2Tex, new Vector2(drawRec.X + drawRec.Width - 50, drawRec.Y), null, color);
                View.Draw(corner3Tex, new Vector2(drawRec.X + drawRec.Width - 50, drawRec.Y + drawRec.Height - 50), null, color);
                View.Draw(corner4Tex, new Vector2(drawRec.X, drawRec.Y + drawRec.Height - 50), null, color);
                // Number of extra 50-pixel steps between the corners; the loop runs one more time
                // and skips any step with no room left. Width 170 gives 1, so tiles at X+50 and
                // X+100 get source widths 70 and 20. The second tile is drawn later, and the row
                // stops at X+120, where the right corner starts.
                int movementXAmount = (drawRec.Width - 100) / 50;
                int movementYAmount = (drawRec.Height - 100) / 50;
                float endOfDrawingX;
                for (int i = 0; i <= movementXAmount; i++)
                {
                    endOfDrawingX = (drawRec.X + drawRec.Width - 50) - ((drawRec.X + 50) + (i * 50));
                    if (endOfDrawingX > 0)
                    {
                        View.Draw(side1Tex, new Vector2((drawRec.X + 50) + (i * 50), drawRec.Y), new Rectangle(0, 0, (int)endOfDrawingX, 50), color);
                        View.Draw(side3Tex, new Vector2((drawRec.X + 50) + (i * 50), drawRec.Y + drawRec.Height - 50), new Rectangle(0, 0, (int)endOfDrawingX, 50), color);
                    }
                }
                // Same tiling down the left and right edges; endOfDrawingX is reused here for the
                // height left before the bottom corners.
                for (int j = 0; j <= movementYAmount; j++)
                {
                    endOfDrawingX = (drawRec.Y + drawRec.Height - 50) - ((drawRec.Y + 50) + (j * 50));
                    if (endOfDrawingX > 0)
                    {
                        View.Draw(side4Tex, new Vector2(drawRec.X, (drawRec.Y + 50) + (j * 50)), new Rectangle(0, 0, 50, (int)endOfDrawingX), color);
                        View.Draw(side2Tex, new Vector2(drawRec.X + drawRec.Width - 50, (drawRec.Y + 50) + (j * 50)), new Rectangle(0, 0, 50, (int)endOfDrawingX), color);
                    }
                }
                float endOfDrawingY;
                // Centre tiles fill the grid between the edges, each cut to the width and height
                // left before the right and bottom edge pieces.
                for (int i = 0; i <= movementXAmount; i++)
                {
                    for (int j = 0; j <= movementYAmount; j++)
                    {
                        endOfDrawingX = (drawRec.X + drawRec.Width - 50) - ((drawRec.X + 50) + (i * 50));
                        endOfDrawingY = (drawRec.Y + drawRec.Height - 50) - ((drawRec.Y + 50) + (j * 50));
                        if (endOfDrawingX > 0 && endOfDrawingY > 0)
                        {
                            View.Draw(middleTex, new Vector2((drawRec.X + 50) + (i * 50), (drawRec.Y + 50) + (j * 50)), new Rectangle(0, 0, (int)endOfDrawingX, (int)endOfDrawingY), color);
                        }
                    }
                }
            }
            else
            {
                // Screen-space branch: same layout as above, without camera offset or zoom.
                Global.spriteBatch.Draw(corner1Tex, new Vector2(drawRec.X, drawRec.Y), null, color);
                Global.spriteBatch.Draw(corner2Tex, new Vector2(drawRec.X + drawRec.Width - 50, drawRec.Y), null, color);
                Global.spriteBatch.Draw(corner3Tex, new Vector2(drawRec.X + drawRec.Width - 50, drawRec.Y + drawRec.Height - 50), null, color);
                Global.spriteBatch.Draw(corner4Tex, new Vector2(drawRec.X, drawRec.Y + drawRec.Height - 50), null, color);
                int movementXAmount = (drawRec.Width - 100) / 50;
                int movementYAmount = (drawRec.Height - 100) / 50;
                float endOfDrawingX;
                for (int i = 0; i <= movementXAmount; i++)
                {
                    endOfDrawingX = (drawRec.X + drawRec.Width - 50) - ((drawRec.X + 50) + (i * 50));
                    if (endOfDrawingX > 0)
                    {
                        Global.spriteBatch.Draw(side1Tex, new Vector2((drawRec.X + 50) + (i * 50), drawRec.Y), new Rectangle(0, 0, (int)endOfDrawingX, 50), color);
                        Global.spriteBatch.Draw(side3Tex, new Vector2((drawRec.X + 50) + (i * 50), drawRec.Y + drawRec.Height - 50), new Rectangle(0, 0, (int)endOfDrawingX, 50), color);
                    }
                }
                for (int j = 0; j <= movementYAmount; j++)
                {
                    endOfDrawingX = (drawRec.Y + drawRec.Height - 50) - ((drawRec.Y + 50) + (j * 50));
                    if (endOfDrawingX > 0)
                    {
                        Global.spriteBatch.Draw(side4Tex, new Vector2(drawRec.X, (drawRec.Y + 50) + (j * 50)), new Rectangle(0, 0, 50, (int)endOfDrawingX), color);
                        Global.spriteBatch.Draw(side2Tex, new Vector2(drawRec.X + drawRec.Width - 50, (drawRec.Y + 50) + (j * 50)), new Rectangle(0, 0, 50, (int)endOfDrawingX), color);
                    }
                }
                float endOfDrawingY;
                for (int i = 0; i <= movementXAmount; i++)
                {
                    for (int j = 0; j <= movementYAmount; j++)
                    {
                        endOfDrawingX = (drawRec.X + drawRec.Width - 50) - ((drawRec.X + 50) + (i * 50));
                        endOfDrawingY = (drawRec.Y + drawRec.Height - 50) - ((drawRec.Y + 50) + (j * 50));
                        if (endOfDrawingX > 0 && endOfDrawingY > 0)
                        {
                            Global.spriteBatch.Draw(middleTex, new Vector2((drawRec.X + 50) + (i * 50), (drawRec.Y + 50) + (j * 50)), new Rectangle(0, 0, (int)endOfDrawingX, (int)endOfDrawingY), color);
                        }
                    }
                }
            }
        }
    }
}
