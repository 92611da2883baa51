/*
 * Checks Robot on a hand-built route: the arrival and waiting schedule, and its position, load and
 * progress at a given time. It also covers the breakdown case, the distance to an extra target and
 * the bunch reset. Query times are in hundredths of a second, while schedule fields are in
 * seconds.
 */
using Xunit;

namespace WindowsFormsApplication3
{
    public class RobotTests
    {
        //起点(0,0)，速度1；(10,0)在5s释放，(10,10)在30s释放：T_visit = 0, 15, 40
        static Robot route()
        {
            Robot r = new Robot();
            r.r_x = 0;
            r.r_y = 0;
            r.speed = 1;
            r.initialise();
            r.load_cnt = 2;
            r.visit_X[1] = 10; r.visit_Y[1] = 0; r.T_rcg[1] = 5;
            r.visit_X[2] = 10; r.visit_Y[2] = 10; r.T_rcg[2] = 30;
            r.time_scheduel();
            return r;
        }

        [Fact]
        public void schedule_gives_arrivals_and_waits()
        {
            Robot r = route();
            Assert.Equal(new double[] { 0, 15, 40 }, new[] { r.T_visit[0], r.T_visit[1], r.T_visit[2] });
            // The robot waits 5 s at the start, reaches point 1 at 15 s, waits 15 s for the
            // release at 30 s and arrives at 40 s; the last point has no wait.
            Assert.Equal(new double[] { 5, 15, 0 }, new[] { r.T_wait[0], r.T_wait[1], r.T_wait[2] });

            //已释放的点不用等待
            r.T_rcg[2] = 1;
            r.time_scheduel();
            Assert.Equal(0, r.T_wait[1]);
            // Without the wait, arrival at point 2 is 15 + 10 = 25.
            Assert.Equal(25, r.T_visit[2]);
        }

        [Fact]
        public void position_while_waiting_moving_and_after_the_last_point()
        {
            Robot r = route();
            Assert.Equal(0, r.r_x_now(0));
            Assert.Equal(0, r.r_x_now(200));
            Assert.Equal(0, r.r_y_now(200));
            Assert.Equal(5, r.r_x_now(1000));
            Assert.Equal(10, r.r_x_now(2000));
            Assert.Equal(0, r.r_y_now(2000));
            Assert.Equal(5, r.r_y_now(3500));
            Assert.Equal(10, r.r_x_now(5000));
            Assert.Equal(10, r.r_y_now(5000));
        }

        [Fact]
        public void broken_robot_heads_on_and_stops_at_t_broken()
        {
            Robot r = new Robot();
            r.speed = 1;
            r.initialise();
            r.load_cnt = 1;
            r.visit_X[1] = 10;
            r.time_scheduel();
            r.visit_X[2] = 10; r.visit_Y[2] = 10;
            r.t_broken = 15;
            // Only one target is scheduled, so an unbroken robot stays at (10,0) at 20 s.
            Assert.Equal(0, r.r_y_now(2000));

            r.isbroken = true;
            // Once broken, it heads from point 1, reached at 10 s, toward slot 2: it is 2 along at
            // 12 s and has stopped at 15 − 10 = 5 by t_broken.
            Assert.Equal(10, r.r_x_now(1200));
            Assert.Equal(2, r.r_y_now(1200));
            Assert.Equal(5, r.r_y_now(2000));
        }

        [Fact]
        public void load_counts_released_and_unvisited_points()
        {
            Robot r = route();
            r.load = 1;
            Assert.Equal(0, r.load_now(100));
            // At 10 s point 1 is released but not yet reached; at 20 s it has been visited and
            // point 2 is not yet released.
            Assert.Equal(1, r.load_now(1000));
            Assert.True(r.loaded(1000));
            Assert.Equal(0, r.load_now(2000));
            Assert.False(r.loaded(2000));
            Assert.Equal(1, r.load_now(3500));
            Assert.Equal(0, r.load_now(4000));
        }

        [Fact]
        public void progress_gives_next_visit_and_points_visited()
        {
            Robot r = route();
            Assert.Equal(15, r.T_nv(1000));
            Assert.Equal(40, r.T_nv(2000));
            Assert.Equal(40, r.T_nv(5000));
            Assert.Equal(0, r.n_visited(1000));
            Assert.Equal(1, r.n_visited(3999));
            // A point counts as visited from exactly its arrival time of 40 s.
            Assert.Equal(2, r.n_visited(4000));
            Assert.Equal(2, r.n_visited(5000));
        }

        [Fact]
        public void distance_to_new_target_follows_the_rest_of_the_route()
        {
            Robot r = route();
            // At 2 s the robot is still at (0,0), so the route is 10 + 10 through the remaining
            // targets, then 10 from (10,10) to (0,10); at 10 s it is at (5,0), giving 5 + 10 + 10.
            Assert.Equal(30, r.totalDistanceToNewTarget(200, 0, 10));
            Assert.Equal(25, r.totalDistanceToNewTarget(1000, 0, 10));
            Assert.Equal(10, r.totalDistanceToNewTarget(4000, 0, 10));

            //没有负载时直接从当前位置出发
            Robot idle = new Robot();
            idle.r_x = 3;
            idle.speed = 1;
            idle.initialise();
            // The route goes straight from (3,0) to (0,4), a 3-4-5 triangle.
            Assert.Equal(5, idle.totalDistanceToNewTarget(500, 0, 4));
        }

        [Fact]
        public void initial_bunch_clears_bunch_numbers_and_counts()
        {
            Robot r = route();
            r.allocated_bunchnumber[3] = 2;
            r.bunch_pointcnt[1] = 4;
            r.cnt_bunch = 2;
            r.initial_bunch();
            Assert.Equal(0, r.allocated_bunchnumber[3]);
            Assert.Equal(0, r.bunch_pointcnt[1]);
            Assert.Equal(0, r.cnt_bunch);
        }
    }
}
