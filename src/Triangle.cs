/*
 * Keeps three corner points in an array of its own and hands them to Calc for the point-inside and
 * winding tests.
 */
using Microsoft.Xna.Framework;

namespace RPGEngine1._0
{
    class Triangle
    {
        public Vector2[] points;
        public Triangle(Vector2 p1, Vector2 p2, Vector2 p3)
        {
            points = new Vector2[3];
            points[0] = p1;
            points[1] = p2;
            points[2] = p3;
        }
        /// <summary>
        /// Copies into a new array, so later changes to the caller's array don't reach this
        /// triangle; it must hold at least three points, and any beyond three are ignored.
        /// </summary>
        public Triangle(Vector2[] points)
        {
            this.points = new Vector2[3];
            this.points[0] = points[0];
            this.points[1] = points[1];
            this.points[2] = points[2];
        }

        public bool inside(Vector2 pos)
        {
            return Calc.InsideTriangle(pos, points);
        }
        public bool ClockWise()
        {
            return Calc.clockWise(points[0], points[1], points[2]);
        }
    }
}
