/*
 * Cuts a texture into equal-sized icons and stores each one as its own texture, in row-major
 * order. It also records the grid size needed to find an icon by column and row. Only whole cells
 * are cut, so any leftover strip at the right or bottom edge is dropped.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;



namespace RPGEngine1._0
{
    class IconSheet
    {
        public string name;
        public List<Texture2D> textures;
        public int iconWidth;
        public int iconHeight;
        public int numIconsAcross;
        public int numIconsDown;

        public IconSheet(Texture2D texture, int width, int height)
        {
            iconWidth = width;
            iconHeight = height;
            textures = new List<Texture2D>();
            numIconsDown = 0;
            // A cell is kept only if it ends inside the texture. For a 100-pixel-wide texture with
            // 34-pixel icons, j = 0 and 1 end at 34 and 68, but j = 2 would end at 102, so
            // numIconsAcross is 2.
            for(int i = 0; i * height + height <= texture.Height; i++)
            {
                numIconsAcross = 0;
                for(int j = 0; j * width + width <= texture.Width; j++)
                {
                    textures.Add(SpriteLoader.GetPiece(texture, new Rectangle(j * width, i * height, width, height)));  
                    numIconsAcross++; 
                }
                numIconsDown++;
            }
            name = "none";
        }
        public IconSheet(Texture2D texture, int width, int height, string name)
        {
            iconWidth = width;
            iconHeight = height;
            textures = new List<Texture2D>();
            numIconsDown = 0;
            for (int i = 0; i * height + height <= texture.Height; i++)
            {
                numIconsAcross = 0;
                for (int j = 0; j * width + width <= texture.Width; j++)
                {
                    textures.Add(SpriteLoader.GetPiece(texture, new Rectangle(j * width, i * height, width, height)));
                    numIconsAcross++;
                }
                numIconsDown++;
            }
            this.name = name;
        }

        /// <summary>
        /// Gets an icon from the icon sheet
        /// </summary>
        /// <param name="x">The column number that is given (x pos / width of icon)</param>
        /// <param name="y">The row number that is given (y pos / height of icon)</param>
        /// <returns></returns>
        public Texture2D getIcon(int x, int y)
        {
            // This is a row-major lookup. x must be below numIconsAcross, because a larger x
            // reaches into the next row.
            return textures[x + y * numIconsAcross];
        }




    }
}
