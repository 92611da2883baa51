/*
 * Checks that Bunch computes its centroid and sum of squared distances, and that clear empties the
 * points but keeps the centroid.
 */
using Xunit;

namespace WindowsFormsApplication3
{
    public class BunchTests
    {
        [Fact]
        public void centroid_and_sse_then_clear_keeps_the_centroid()
        {
            Bunch b = new Bunch();
            b.cnt = 3;
            b.x[0] = 0; b.x[1] = 3; b.x[2] = 6;
            b.y[0] = 1; b.y[1] = 1; b.y[2] = 4;
            b.no[1] = 7;
            b.calcSSE();
            Assert.Equal(3, b.ctr_x);
            Assert.Equal(2, b.ctr_y);
            // With centroid (3,2), the squared offsets (dx², dy²) per point are (9,1), (0,1) and
            // (9,4), totalling 24.
            Assert.Equal(9 + 1 + 0 + 1 + 9 + 4, b.SSE);

            b.clear();
            Assert.Equal(0, b.cnt);
            Assert.Equal(0, b.x[1]);
            Assert.Equal(0, b.no[1]);
            Assert.Equal(3, b.ctr_x);
            Assert.Equal(2, b.ctr_y);
        }

        [Fact]
        public void empty_bunch_has_centroid_zero()
        {
            Bunch b = new Bunch();
            // A stale centroid is set first to show that calcSSE overwrites it with 0 when there
            // are no points.
            b.ctr_x = b.ctr_y = 5;
            b.calcSSE();
            Assert.Equal(0, b.ctr_x);
            Assert.Equal(0, b.ctr_y);
            Assert.Equal(0, b.SSE);
        }
    }
}
