/*
 * Runs a small simulation: ten random targets, ordered by release time, are each given to
 * whichever of two robots reports the shorter route to reach it. Robot positions are then sampled
 * over time, and robot 0's targets are summarised as one bunch.
 */
using System;

namespace WindowsFormsApplication3
{
    class Program
    {
        static void Main()
        {
            //生成目标点并按释放时间排序
            PointSet ps = new PointSet();
            ps.cnt = 10;
            // Release times end up in (0, 60/10], so every point is released within the first 6 s.
            ps.generate_random(0, 450, 0, 450, 10, 60);
            ps.sort_XYT();

            //两个机器人，起点不同
            Robot[] robots = new Robot[2];
            for (int r = 0; r < 2; r++)
            {
                robots[r] = new Robot();
                // The robots start at (0,0) and (450,450), opposite corners of the target box.
                robots[r].r_x = r * 450;
                robots[r].r_y = r * 450;
                robots[r].speed = 10;
                robots[r].initialise();
                robots[r].initial_bunch();
            }

            //按释放顺序把每一点分配给总路程最短的机器人
            for (int k = 0; k < ps.cnt; k++)
            {
                // Robot methods take time in hundredths of a second, so a release at T = 1.237 s
                // becomes t = 124.
                int t = (int)Math.Round(ps.T[k] * 100);
                Robot best = null;
                double least = double.MaxValue;
                foreach (Robot robot in robots)
                {
                    double distance = robot.totalDistanceToNewTarget(t, ps.X[k], ps.Y[k]);
                    // The comparison is strict, so a tie goes to robot 0.
                    if (distance < least)
                    {
                        least = distance;
                        best = robot;
                    }
                }
                // Targets live at indices 1..load_cnt, with index 0 as the start, so the count is
                // raised before writing; time_scheduel then recomputes arrivals including the new
                // point.
                best.load_cnt = best.load_cnt + 1;
                best.visit_X[best.load_cnt] = ps.X[k];
                best.visit_Y[best.load_cnt] = ps.Y[k];
                best.T_rcg[best.load_cnt] = ps.T[k];
                best.time_scheduel();
                ps.check[k] = true;
                Console.WriteLine("点 {0} ({1},{2}) T={3:F2} -> 机器人 {4}", k, ps.X[k], ps.Y[k], ps.T[k], Array.IndexOf(robots, best));
            }
            Console.WriteLine("allchecked: {0}", ps.allchecked());

            //各时刻机器人的位置、负载和进度
            for (int t = 0; t <= 12000; t = t + 3000)
            {
                for (int r = 0; r < 2; r++)
                {
                    Console.WriteLine("t={0}s 机器人 {1}: ({2:F1},{3:F1}) load_now={4} n_visited={5}", t / 100, r, robots[r].r_x_now(t), robots[r].r_y_now(t), robots[r].load_now(t), robots[r].n_visited(t));
                }
            }

            //机器人0的目标点组成一束
            Bunch bunch = new Bunch();
            // Robot arrays are 1-based while bunch arrays are 0-based, hence the two separate
            // indices.
            for (int i = 1; i <= robots[0].load_cnt; i++)
            {
                bunch.x[bunch.cnt] = robots[0].visit_X[i];
                bunch.y[bunch.cnt] = robots[0].visit_Y[i];
                bunch.cnt = bunch.cnt + 1;
            }
            bunch.calcSSE();
            Console.WriteLine("bunch: ctr_x={0:F1} ctr_y={1:F1} SSE={2:F1}", bunch.ctr_x, bunch.ctr_y, bunch.SSE);
        }
    }
}
