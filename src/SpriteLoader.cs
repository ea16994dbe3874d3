using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace RPGEngine1._0
{

    /// <summary>
    /// Helps the programmer get easy access to a sprite by its name.
    /// </summary>
    class SpriteLoader
    {

        /// <summary>
        /// A collection of pic names and their texture.
        /// </summary>
        private static List<SpriteLoaderPictureName> pics = new List<SpriteLoaderPictureName>();
        /// <summary>
        /// A collection of icon sheet names and their icon sheets.
        /// </summary>
        private static List<IconSheet> sheets = new List<IconSheet>();

        /// <summary>
        /// Gets the sprite specified. If it can't find it it will load the sprite into a SpriteLoaderPictureName
        /// and then put it into the picture list.
        /// </summary>
        /// <param name="spriteName"></param>
        /// <returns></returns>
        public static Texture2D GetSprite(string spriteName)
        {
            // Loads each texture once by content path and caches it. A name starting with "(p)"
            // instead asks for one cell of a sheet.
            bool isSheet = false;
            Point cell = Point.Zero;
            Point cellSize = Point.Zero;
            string sprName = spriteName;
            
            // Names shorter than three characters make Substring throw. The "(p)" form uses
            // three-digit fields at offsets 3, 7, 11 and 15, and the path starts at 18:
            // "(p)002,001,048,048Characters\Faces\faces" means cell (2,1) of a 48 by 48 grid.
            if (spriteName.Substring(0, 3) == "(p)") {
                isSheet = true;
                cell.X = int.Parse(spriteName.Substring(3, 3));
                cell.Y = int.Parse(spriteName.Substring(7, 3));
                cellSize.X = int.Parse(spriteName.Substring(11, 3));
                cellSize.Y = int.Parse(spriteName.Substring(15, 3));
                sprName = spriteName.Substring(18, spriteName.Length - 18);
            }

            if (!isSheet)
            {
                foreach (SpriteLoaderPictureName pic in pics)
                {
                    if (pic.name == sprName)
                    {
                        return pic.texture;
                    }
                }
            }
            else
            {
                // Sheets are matched by path only, so once a path is cached, later requests with a
                // different cell size still get the first cutting.
                foreach (IconSheet sheet in sheets)
                {
                    if (sheet.name == sprName)
                    {
                        return sheet.getIcon(cell.X, cell.Y);
                    }
                }
            }
            if (isSheet)
            {
                // The first request for a sheet cuts the whole texture into cells before returning
                // one.
                IconSheet sheet = new IconSheet(Global.Content.Load<Texture2D>(sprName), cellSize.X, cellSize.Y, sprName);
                sheets.Add(sheet);
                return sheet.getIcon(cell.X, cell.Y);
            }
            else
            {


                // Added to the cache only after the load succeeds, so a failed load leaves nothing
                // cached.
                Texture2D texture = Global.Content.Load<Texture2D>(sprName);
                pics.Add(new SpriteLoaderPictureName(sprName, texture));

                return texture;
            }

        }

        /// <summary>
        /// Gets a piece of a texture by using source rectangle.
        /// </summary>
        /// <param name="sprite">The texture.</param>
        /// <param name="sourceRec">The source rectangle</param>
        /// <returns></returns>
        public static Texture2D GetPiece(Texture2D sprite, Rectangle sourceRec)
        {
            // get the piece of new texture
            Texture2D newTexture;

            // Set up color arrays
            Color[] newTextureData = new Color[sourceRec.Width * sourceRec.Height];
            // The whole source texture is read on every call; sourceRec must lie inside it, or the
            // index runs out of range.
            Color[] originalTextureData = new Color[sprite.Width * sprite.Height];
            sprite.GetData<Color>(originalTextureData);

            // copy over the data from original texture to new texture.
            for (int y = sourceRec.Y; y < sourceRec.Height + sourceRec.Y; y++)
            {
                for (int x = sourceRec.X; x < sourceRec.Width + sourceRec.X; x++)
                {
                    // Row-major in both arrays: in a 100 px wide source, pixel (40,2) is element
                    // 240.
                    newTextureData[(x - sourceRec.X) + (y - sourceRec.Y) * sourceRec.Width] = originalTextureData[x + y * sprite.Width];
                }
            }

            // set texture data to texture
            newTexture = new Texture2D(Global.graphics, sourceRec.Width, sourceRec.Height);
            // Each piece is a new texture on Global.graphics.
            newTexture.SetData<Color>(newTextureData);

            return newTexture;
        }


    }

    /// <summary>
    /// Stores the name for a picture and its texture.
    /// </summary>
    struct SpriteLoaderPictureName
    {
        /// <summary>
        /// The name of the picture.
        /// </summary>
        public string name;
        /// <summary>
        /// The texture.
        /// </summary>
        public Texture2D texture;

        /// <summary>
        /// Basic contructor.
        /// </summary>
        /// <param name="name">The name of the picture.</param>
        /// <param name="texture">The texture.</param>
        public SpriteLoaderPictureName(string name, Texture2D texture)
        {
            this.name = name;
            this.texture = texture;
        }
    }
}
