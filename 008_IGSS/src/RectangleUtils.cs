/*
 * Extension methods that move, center and resize System.Drawing.Rectangle values. Rectangle is a
 * struct, so each method changes its own copy and returns it, and callers must use the returned
 * value. The composite helpers are built from simpler ones: MoveToInsideOrClip runs MoveToInside
 * and then Intersect, and CenterIn runs Center and then CenterAt.
 */
using System.Linq;
using System.Drawing;

namespace IGSS {
    public static class RectangleUtils {
        public static Point Center(this Rectangle rect) {
            // Right and Bottom are exclusive edges (Left + Width), and integer division truncates
            // toward zero, so Left 0 and Right 5 give X 2.
            return new Point() { X = (rect.Left + rect.Right) / 2, Y = (rect.Top + rect.Bottom) / 2 };
        }

        /// <summary>
        /// Shifts the rectangle without resizing it. The left and top checks run before the right
        /// and bottom checks, so when rect is larger than outer the right or bottom edge wins. For
        /// outer 0..100 and a rect of width 120 at X -10, X first becomes 0 and then -20, so the
        /// rect sticks out on the left.
        /// </summary>
        public static Rectangle MoveToInside(this Rectangle rect, Rectangle outer) {
            if (rect.Left < outer.Left)
                rect.X = outer.Left;

            if (rect.Right > outer.Right)
                rect.X = outer.Right - rect.Width;

            if (rect.Top < outer.Top)
                rect.Y = outer.Top;

            if (rect.Bottom > outer.Bottom)
                rect.Y = outer.Bottom - rect.Height;

            return rect;
        }

        public static Rectangle MoveToInsideOrClip(this Rectangle rect, Rectangle outer) {
            rect = rect.MoveToInside(outer);
            // Intersect trims whatever is still outside after the move, which happens only when
            // rect is wider or taller than outer.
            rect.Intersect(outer);
            return rect;
        }

        public static Rectangle CenterAt(this Rectangle rect, Point at) {
            // Half the width truncates, so a width of 5 centered at X 10 gives X 8.
            rect.X = at.X - rect.Width / 2;
            rect.Y = at.Y - rect.Height / 2;
            return rect;
        }

        public static Rectangle CenterIn(this Rectangle rect, Rectangle outer) {
            Point outerCenter = outer.Center();
            rect = rect.CenterAt(outerCenter);
            return rect;
        }

        /// <summary>
        /// Moves X left and grows Width by the same amount, so the right edge stays fixed. A
        /// negative amount shrinks the rect from the left.
        /// </summary>
        public static Rectangle ExtendLeft(this Rectangle rect, int amount) {
            rect.X -= amount;
            rect.Width += amount;
            return rect;
        }

        public static Rectangle ExtendRight(this Rectangle rect, int amount) {
            rect.Width += amount;
            return rect;
        }

        public static Rectangle ExtendUp(this Rectangle rect, int amount) {
            rect.Y -= amount;
            rect.Height += amount;
            return rect;
        }

        public static Rectangle ExtendDown(this Rectangle rect, int amount) {
            rect.Height += amount;
            return rect;
        }

        public static Rectangle SetLeft(this Rectangle rect, int value) {
            rect.X = value;
            return rect;
        }

        public static Rectangle SetTop(this Rectangle rect, int value) {
            rect.Y = value;
            return rect;
        }

        public static Rectangle SetRight(this Rectangle rect, int value) {
            // Width is computed from the current Left, so set the left edge first when both edges
            // change. A value below Left gives a negative width.
            rect.Width = value - rect.Left;
            return rect;
        }

        public static Rectangle SetBottom(this Rectangle rect, int value) {
            rect.Height = value - rect.Top;
            return rect;
        }

        public static Rectangle SetLeftAndRight(this Rectangle rect, int left, int right) {
            rect.X = left;
            rect.Width = right - left;
            return rect;
        }

        public static Rectangle SetTopAndBottom(this Rectangle rect, int top, int bottom) {
            rect.Y = top;
            rect.Height = bottom - top;
            return rect;
        }
    }
}
