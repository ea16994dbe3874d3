/*
 * Static geometry helpers: angles and distances, rectangles centred on a point, remainders and
 * quotients by repeated subtraction, conversion between flat and 2D array indices, grid layout,
 * polar vectors and triangle tests. Several chain together: createGrid maps each box number to a
 * column and row through arrayPos2D, which uses subtractIncrement and numFitIn; InsideTriangle
 * relies on LessLine, and clockWise relies on direction.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace RPGEngine1._0
{
    class Calc
    {
        /// <summary>
        /// Radians from pos1 toward pos2, between -π and π; (0,0) to (0,1) gives π/2.
        /// </summary>
        public static float direction(Vector2 pos1, Vector2 pos2)
        {
            return (float)Math.Atan2(pos2.Y - pos1.Y, pos2.X - pos1.X);
        }
        public static float dist(Vector2 pos1, Vector2 pos2)
        {
            return Vector2.Distance(pos1, pos2);
        }
        public static float dist(Point pos1, Point pos2)
        {
            return Vector2.Distance(new Vector2(pos1.X, pos1.Y), new Vector2(pos2.X, pos2.Y));
        }
        /// <summary>
        /// The corner is computed in float and truncated toward zero by the int cast, so size (5,5)
        /// at (10,10) gives X = (int)7.5 = 7.
        /// </summary>
        public static Rectangle center(Vector2 size, Vector2 pos)
        {
            return new Rectangle((int)(pos.X - (size.X / 2)), (int)(pos.Y - (size.Y / 2)), (int)size.X, (int)size.Y);
        }
        /// <summary>
        /// Halves with integer division, so width 5 at X 10 gives X 8 here but 7 from the Vector2
        /// overload above.
        /// </summary>
        public static Rectangle center(Rectangle rec, Vector2 pos)
        {
            return new Rectangle((int)(pos.X - (rec.Width / 2)), (int)(pos.Y - (rec.Height / 2)), rec.Width, rec.Height);
        }
        public static Vector2 pointBetween(Vector2 pos1, Vector2 pos2, float amount)
        {
            return new Vector2(MathHelper.Lerp(pos1.X, pos2.X, amount), MathHelper.Lerp(pos1.Y, pos2.Y, amount));
        }
        /// <summary>
        /// Remainder by repeated subtraction: (7, 3) goes 7, 4, 1 and returns 1; values already
        /// below increment, negatives included, come back unchanged. increment must be positive or
        /// the loop never ends.
        /// </summary>
        public static float subtractIncrement(float value, float increment)
        {
                float tempValue = value;
                while (tempValue >= increment)
                {
                    tempValue -= increment;
                }
                return tempValue;
        }
        public static int subtractIncrement(int value, int increment)
        {
            int tempValue = 
                value;
            while (tempValue >= increment)
            {
                tempValue -= increment;
            }
            return tempValue;
        }
        /// <summary>
        /// Quotient partner of subtractIncrement: (7, 3) subtracts twice and returns 2, and values
        /// below increment give 0.
        /// </summary>
        public static int numFitIn(float value, float increment)
        {
            int count = 0;
            float tempValue = value;
            while (tempValue >= increment)
            {
                tempValue -= increment;
                count++;
            }
            return count;
        }
        public static int numFitIn(int value, int increment)
        {
            int count = 0;
            int tempValue = value;
            while (tempValue >= increment)
            {
                tempValue -= increment;
                count++;
            }
            return count;
        }
        /// <summary>
        /// Row-major when byRows, so x 2, y 1, width 4 gives 6; otherwise column-major as x *
        /// height + y.
        /// </summary>
        public static int arrayPos2D(int x, int y, int width, int height, bool byRows)
        {
            if(byRows)
            return (y * width) + x;
            return (x*height) +y;
        }
        /// <summary>
        /// Inverse of the overload above: i 6 and width 4 by rows give (2, 1); by columns the
        /// divisor is height and the quotient becomes X.
        /// </summary>
        public static Point arrayPos2D(int i, int width, int height, bool byRows)
        {
            if(byRows)
                return new Point(subtractIncrement(i, width), numFitIn(i, width));
            return new Point(numFitIn(i, height), subtractIncrement(i, height));
        }
        /// <summary>
        /// Places box i at column i mod gridSize.X and row i / gridSize.X, with spacing before each
        /// box: size 32 and spacing 4 put column 2 at 36 * 2 + 4 = 76. Boxes beyond one full grid
        /// keep going onto further rows.
        /// </summary>
        public static List<Rectangle> createGrid(Vector2 boxSize, Vector2 spacing, Point gridSize, int numberOfBoxes)
        {
            List<Rectangle> list = new List<Rectangle>();
            for (int i = 0; i < numberOfBoxes; i++)
            {
                int x = arrayPos2D(i, gridSize.X, gridSize.Y, true).X;
                int y = arrayPos2D(i, gridSize.X, gridSize.Y, true).Y;
                list.Add(new Rectangle((int)((boxSize.X + spacing.X) * x + spacing.X), (int)((boxSize.Y + spacing.Y) * y + spacing.Y), (int)boxSize.X, (int)boxSize.Y));
            }
            return list;
        }
        public static Vector2 dirVec(float direction, float distance)
        {
            return dirVec(direction, distance, true);
        }
        /// <summary>
        /// Polar to Cartesian: direction 90 with radians false and distance 2 gives about (0, 2).
        /// </summary>
        public static Vector2 dirVec(float direction, float distance, bool radians)
        {
            float radianDir = direction;
            if (!radians)
                radianDir = MathHelper.ToRadians(direction);
            return new Vector2(distance * (float)Math.Cos(radianDir), distance * (float)Math.Sin(radianDir));
        }
        /// <summary>
        /// zRotation acts as elevation: its sine gives Z, and its cosine shrinks distance to the
        /// horizontal length that xRotation then splits into X and Y; zRotation 90 degrees puts all
        /// of distance on Z.
        /// </summary>
        public static Vector3 dirVec(float xRotation, float zRotation, float distance, bool radians)
        {
            float radianXRot = xRotation, radianZRot = zRotation;
            if (!radians)
            {
                radianXRot = MathHelper.ToRadians(xRotation);
                radianZRot = MathHelper.ToRadians(zRotation);
            }
            float zPos = distance * (float)Math.Sin(radianZRot);
            distance = distance * (float)Math.Cos(radianZRot);
            float xPos, yPos;
            xPos = distance * (float)Math.Cos(radianXRot);
            yPos = distance * (float)Math.Sin(radianXRot);
            return new Vector3(xPos, yPos, zPos);

        }
        /// <summary>
        /// The point is inside when, for every edge, it lies on the same side as the vertex
        /// opposite that edge; only the first three entries of triangle are read.
        /// </summary>
        public static bool InsideTriangle(Vector2 point, Vector2[] triangle)
        {
            Vector2 p0 = triangle[0];
            Vector2 p1 = triangle[1];
            Vector2 p2 = triangle[2];

            if (LessLine(p2, p0, p1) == LessLine(point, p0, p1))
                if (LessLine(p0, p2, p1) == LessLine(point, p2, p1))
                    if (LessLine(p1, p0, p2) == LessLine(point, p0, p2))
                        return true;
            return false;
        }
        /// <summary>
        /// True when the point's Y offset from linePoint1 exceeds the slope times its X offset,
        /// that is, when it lies on the greater-Y side of the line.
        /// </summary>
        public static bool LessLine(Vector2 point, Vector2 linePoint1, Vector2 linePoint2)
        {
            float slope = (linePoint2.Y - linePoint1.Y) / (linePoint2.X - linePoint1.X);
            Vector2 pointDiff = point - linePoint1;
            if (pointDiff.Y > pointDiff.X * slope) return true;
            return false;
        }
        /// <summary>
        /// Angles from p2 to p1 and to p3 are moved into 0 to 2π; the result is true when p1's
        /// angle leads by at most π or trails by more than π. With p2 at the origin, p1 (0,1) and
        /// p3 (1,0) give π/2 against 0, so true.
        /// </summary>
        public static bool clockWise(Vector2 p1, Vector2 p2, Vector2 p3)
        {
            float p1Dir = direction(p2, p1);
            float p2Dir = direction(p2, p3);
            while (p1Dir < 0 || p2Dir < 0)
            { if (p1Dir < 0) { p1Dir += MathHelper.TwoPi; } if (p2Dir < 0) { p2Dir += MathHelper.TwoPi; } }
            if (p1Dir > p2Dir && p1Dir - p2Dir <= MathHelper.Pi || p2Dir - p1Dir > MathHelper.Pi)
                return true;
            return false;
        }
        public static Rectangle CenterRectangle(Vector2 size, Vector2 pos)
        {
            return new Rectangle((int)(pos.X - (size.X / 2)), (int)(pos.Y - (size.Y / 2)), (int)size.X, (int)size.Y);

        }
        public static Rectangle CenterRectangle(Rectangle rec, Vector2 pos)
        {
            return CenterRectangle(new Vector2(rec.Width, rec.Height), pos);
        }
    }
}
