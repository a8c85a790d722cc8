/*
 * Renders OrderPrint and ToothPosition bitmaps and checks them by counting pixels of a colour
 * class within rectangles. count scans a rectangle with GetPixel, and the colour predicates use
 * loose channel thresholds, so slightly shaded edge pixels still fall into the right class.
 */
using System;
using System.Drawing;
using DentalLibrary.print;
using Xunit;

namespace Dental.Tests
{
    public class PrintTests
    {
        private static int count(Bitmap bitmap, int x, int y, int width, int height, Func<Color, bool> match)
        {
            int found = 0;
            for (int i = x; i < x + width; i++)
                for (int j = y; j < y + height; j++)
                    if (match(bitmap.GetPixel(i, j)))
                        found++;
            return found;
        }

        /// <summary>
        /// Blue, orange-red, red and dark overlap little, so a rectangle can be checked for one
        /// colour's presence and another's absence.
        /// </summary>
        private static bool blue(Color c) { return c.B > 150 && c.R < 120; }
        private static bool orangeRed(Color c) { return c.R > 200 && c.G < 120 && c.B < 60; }
        private static bool red(Color c) { return c.R > 180 && c.G < 100 && c.B < 100; }
        private static bool dark(Color c) { return c.R < 100 && c.G < 100 && c.B < 100; }

        [Theory]
        [InlineData(5, 2, true, true)]
        [InlineData(1, 0, true, false)]
        [InlineData(4, 2, false, true)]
        [InlineData(0, 1, false, false)]
        public void stateBadgeShowsDeliveredLeftAndShippedRight(int finishState, int sendState, bool delivered, bool shipped)
        {
            // The badge is 60 by 30: the left half turns blue when finish state 5 or 1 reads as
            // delivered, and the right half orange-red when send state 2 reads as shipped.
            using (Bitmap bitmap = new OrderPrint().getOrderStateBmp(finishState, sendState))
            {
                Assert.Equal(new Size(60, 30), bitmap.Size);
                Assert.Equal(delivered, count(bitmap, 0, 0, 30, 30, blue) > 50);
                Assert.Equal(shipped, count(bitmap, 30, 0, 30, 30, orangeRed) > 50);
                // Each colour must stay inside its own half.
                Assert.Equal(0, count(bitmap, 30, 0, 30, 30, blue));
                Assert.Equal(0, count(bitmap, 0, 0, 30, 30, orangeRed));
            }
        }

        [Fact]
        public void toothChartDrawsEachToothInItsQuadrant()
        {
            // Quadrant 1 (upper right of the patient) is drawn top left, quadrant 3 bottom right.
            using (Bitmap bitmap = new ToothPosition().getToothPositionBmp("16/34"))
            {
                // Two quadrants give a 150-wide chart; tooth 16 is drawn in the top left, 34 in
                // the bottom right, and the other two quadrants stay empty.
                Assert.Equal(new Size(150, 30), bitmap.Size);
                Assert.True(count(bitmap, 0, 0, 57, 13, dark) > 0);
                Assert.Equal(0, count(bitmap, 63, 0, 57, 13, dark));
                Assert.Equal(0, count(bitmap, 0, 18, 57, 12, dark));
                Assert.True(count(bitmap, 63, 18, 57, 12, dark) > 0);
            }
        }

        [Fact]
        public void toothChartMarksMissingTeethRed()
        {
            // The second argument lists missing teeth: 25 is drawn red in the upper right area
            // without dark marks, and 16 is drawn dark in the upper left with no red anywhere on
            // its side.
            using (Bitmap bitmap = new ToothPosition().getToothPositionBmp("16/25", "25"))
            {
                Assert.Equal(new Size(180, 30), bitmap.Size);
                Assert.True(count(bitmap, 0, 0, 72, 13, dark) > 0);
                Assert.Equal(0, count(bitmap, 0, 0, 72, 30, red));
                Assert.True(count(bitmap, 78, 0, 72, 14, red) > 0);
                Assert.Equal(0, count(bitmap, 78, 0, 72, 13, dark));
            }
        }

        [Fact]
        public void missingTeethAloneAreDrawnWithOrWithoutJawMarkers()
        {
            // With positions "5" the missing tooth 16 is still red in the top left, and dark marks
            // also appear at the right edge from x 150.
            using (Bitmap bitmap = new ToothPosition().getToothPositionBmp("5", "16"))
            {
                Assert.True(count(bitmap, 0, 0, 72, 14, red) > 0);
                Assert.True(count(bitmap, 150, 0, 30, 15, dark) > 0);
            }
            // With no positions at all, the missing tooth is drawn by itself.
            using (Bitmap bitmap = new ToothPosition().getToothPositionBmp("", "16"))
            {
                Assert.True(count(bitmap, 0, 0, 72, 14, red) > 0);
            }
        }
    }
}
