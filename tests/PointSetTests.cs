/*
 * Checks that the random, linear and centre generators place the first cnt points in the requested
 * region, with release times in (0, h/s]. It also checks that each sort reorders only within cnt
 * and moves only its own columns, and that allchecked reads only the first cnt flags.
 */
using System;
using Xunit;

namespace WindowsFormsApplication3
{
    public class PointSetTests
    {
        //释放时间在 (0, h/s] 内，cnt 之后的点不动
        static void released_in_time(PointSet p, int n, double limit)
        {
            for (int k = 0; k < n; k++)
            {
                Assert.InRange(p.T[k], 0.01, limit);
            }
            Assert.Equal(0, p.T[n]);
        }

        [Fact]
        public void random_points_fall_in_the_box()
        {
            PointSet p = new PointSet();
            p.cnt = 50;
            p.generate_random(10, 20, 30, 40, 2, 10);
            for (int k = 0; k < p.cnt; k++)
            {
                Assert.InRange(p.X[k], 10, 20);
                Assert.InRange(p.Y[k], 30, 40);
            }
            // The limit 5 is h/s with h = 10 and s = 2.
            released_in_time(p, 50, 5);
        }

        [Fact]
        public void linear_points_fall_in_the_band()
        {
            PointSet p = new PointSet();
            p.cnt = 50;
            p.generate_linear(0, 100, 0, 100, 2, 5, 3, 1, 4);
            for (int k = 0; k < p.cnt; k++)
            {
                Assert.InRange(p.X[k], 0, 100);
                // The distance from (x, y) to the line y = 2x + 5 is |y − 2x − 5| / √(2² + 1), and
                // the band half-width is 3.
                Assert.True(Math.Abs(p.Y[k] - 2 * p.X[k] - 5) / Math.Sqrt(5) <= 3);
            }
            released_in_time(p, 50, 4);
        }

        [Fact]
        public void centre_points_fall_in_a_circle()
        {
            PointSet p = new PointSet();
            int[] x = { 100, 300 }, y = { 100, 300 };
            double[] b = { 10, 20 };
            p.generate_centre(40, 2, x, y, b, 0.5, 3);
            for (int k = 0; k < 40; k++)
            {
                // Circles of radius 10 and 20 around x = 100 and x = 300 never reach x = 200, so x
                // alone tells which centre a point belongs to.
                int a = p.X[k] < 200 ? 0 : 1;
                Assert.True((p.X[k] - x[a]) * (p.X[k] - x[a]) + (p.Y[k] - y[a]) * (p.Y[k] - y[a]) <= b[a] * b[a]);
            }
            released_in_time(p, 40, 6);
        }

        static PointSet four()
        {
            PointSet p = new PointSet();
            p.cnt = 4;
            // The fifth entry lies past cnt and must stay put through every sort.
            int[] x = { 1, 2, 3, 4, 9 }, y = { 30, 10, 40, 20, 0 };
            double[] t = { 0.4, 0.2, 0.1, 0.3, 0 };
            x.CopyTo(p.X, 0);
            y.CopyTo(p.Y, 0);
            t.CopyTo(p.T, 0);
            return p;
        }

        [Fact]
        public void sorts_move_only_their_columns_within_cnt()
        {
            PointSet p = four();
            p.sort_Y();
            Assert.Equal(new[] { 10, 20, 30, 40, 0 }, p.Y[0..5]);
            Assert.Equal(new[] { 2, 4, 1, 3, 9 }, p.X[0..5]);
            // sort_Y carries X along with Y but leaves T in place, so T[0] keeps 0.4.
            Assert.Equal(0.4, p.T[0]);

            p = four();
            p.sort_T();
            Assert.Equal(new[] { 0.1, 0.2, 0.3, 0.4, 0 }, p.T[0..5]);
            Assert.Equal(new[] { 1, 2, 3, 4, 9 }, p.X[0..5]);

            p = four();
            p.sort_XYT();
            Assert.Equal(new[] { 0.1, 0.2, 0.3, 0.4, 0 }, p.T[0..5]);
            // sort_XYT orders by T and moves X and Y with it, so T 0.1 stays with (3,40).
            Assert.Equal(new[] { 3, 2, 4, 1, 9 }, p.X[0..5]);
            Assert.Equal(new[] { 40, 10, 20, 30, 0 }, p.Y[0..5]);
        }

        [Fact]
        public void allchecked_looks_at_the_first_cnt_points()
        {
            PointSet p = new PointSet();
            p.cnt = 3;
            p.check[0] = p.check[2] = true;
            Assert.False(p.allchecked());
            p.check[1] = true;
            Assert.True(p.allchecked());
        }
    }
}
