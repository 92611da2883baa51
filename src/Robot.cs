/*
 * Models a robot's route as stops: index 0 is the start and 1 to load_cnt are later stops, each
 * with a load time in T_rcg. From these, time_scheduel derives arrival times T_visit and waits
 * T_wait. time_scheduel must run after the stops, T_rcg and speed are set, because the position,
 * load and distance queries all read T_visit and T_wait. Those queries take t in hundredths and
 * divide by 100 before comparing with the stored times. A broken robot may move from its last stop
 * toward a further point held in slot load_cnt+1, stopping at t_broken.
 */
using System;

namespace WindowsFormsApplication3
{
   public  class Robot
    {
        public int r_x, r_y;//机器人的初始坐标   
        /// <summary>
        /// Index 0 of the visit arrays is the start; indices 1 to load_cnt are the stops in travel
        /// order.
        /// </summary>
        public int[] visit_n = new int[500];//负载状态改变的序号
        public int[] visit_X = new int[500];//负载状态改变点的横坐标
        public int[] visit_Y = new int[500];//负载状态改变点的纵坐标
        public double[] T_rcg = new double[500];//相对时间：相对负载时刻
        public double[] T_visit = new double[500];//相对时间：相对到达时刻
        public double[] T_wait = new double[500];//相对时间：停止时长
        public bool[] visited = new bool[500];//访问状态
        public int load;//机器人负载量
        /// <summary>
        /// Read only when isbroken is true and a point sits in slot load_cnt+1.
        /// </summary>
        public double t_broken = -1;//机器失效时间
        public double speed;//机器人的速度
        public bool isbroken; //判断机器人是否已经失效    
        public double range_up;//机器人负载上限
        public double range_down;//机器人负载下限 
        public double load_maxtime;//机器人最大再分配时间限制
        public double unit_delayTime;//机器人通信花销
        public double load_time;//机器人通讯时间消耗
        public double res_time;//机器人获取负载的时间
        public double res_time_total;//总的负载时间
        public int comm_cnt;//机器人通信次数
        /// <summary>
        /// Highest stop index in use; the position methods also read slot load_cnt+1.
        /// </summary>
        public int load_cnt;//结构体式机器人负载情况的长度

        public int[]  allocated_bunchnumber = new int[500]; //记录各个机器人的目标点所属的束号
        public int cnt_bunch;//结构式机器人分配的目标点束的个数
        public int[] bunch_pointcnt = new int[500]; //帮助记录各个束的点的个数


        /// <summary>
        /// r_x and r_y must be set first, since they become stop 0; load_cnt of 0 leaves an empty
        /// route. bunch_pointcnt is not reset here, only in initial_bunch.
        /// </summary>
        public void initialise()
        {
            load_maxtime = 100;//机器人最大再分配时间限制为100s
            unit_delayTime = 5;//机器人每次通信的花销为5s
            //初始化
            load_time = 0;
            comm_cnt = 0;

            //总负载时间初始化
            res_time = 0;
            res_time_total = 0;
            load_cnt = 0;
            visit_n[0] = 0;
            visit_X[0] = r_x;
            visit_Y[0] = r_y;
            T_visit[0] = 0;
            T_rcg[0] = 0;
            T_wait[0] = 0;
            visited[0] = true;
            cnt_bunch = 0;
            for (int k = 0; k < 500; k++)
            {
                allocated_bunchnumber[k] = 0;
            }


        }
        //时间安排函数
        public void time_scheduel()
        {
            double distance;//机器人每次访问点的距离
            double deltX;//横坐标之差
            double deltY;//纵坐标之差
            // With no stops, the earlier timings stay untouched.
            if (load_cnt > 0)
            {
                T_rcg[0] = 0;//起始时间为0
                T_visit[0] = 0;//起始时刻为0
                // The robot waits at the start until stop 1's load time, the same rule the loop
                // applies at later stops.
                T_wait[0] = T_rcg[1];//负载所需时间
            }
            else
            {
                return;
            }


            for (int i = 1; i <= load_cnt; i++)
            {
                //处理时间的安排,本质上是按照最远的距离可以确定执行时间
                deltX = visit_X[i] - visit_X[i - 1];
                deltY = visit_Y[i] - visit_Y[i - 1];
                distance = Math.Sqrt(deltX * deltX + deltY * deltY);//i. i-1点的欧式距离
                // Example: start (0,0), stop 1 at (30,40), speed 10, T_rcg[1]=2: T_wait[0]=2,
                // distance 50 takes 5, so T_visit[1]=5+0+2=7.
                T_visit[i] = distance / speed + T_visit[i - 1] + T_wait[i - 1];//到达时刻的调剂，除了上一个时刻，还要加上距离的时间，也要加上上一刻需要等待的时间。
                if (i < load_cnt)
                {
                    // The robot stays at stop i until the next stop's load time; if it arrives
                    // later than that, it does not wait.
                    T_wait[i] = T_rcg[i + 1] > T_visit[i] ? T_rcg[i + 1] - T_visit[i] : 0;
                }
                else //判断为最后一点
                {
                    
                    T_wait[i] = 0;//最后一个点不用再等待了
                }
            }

        }
        //机器人_当前_位置X
        public double r_x_now(int t)
        {
            double tt = t / 100.0;
            for (int i = 0; i < load_cnt; i++)
            {
                if (tt > T_visit[i] && tt <= T_visit[i + 1])
                {
                    // The remaining distance to stop i+1 is capped at the whole leg, so during the
                    // wait the robot stays at stop i. Example with the route above at tt=3:
                    // min(7-3, 7-0-2)=4, times 10 gives 40, so x = 30 - 40*30/50 = 6.
                    double delt_distance = Math.Min(T_visit[i + 1] - tt, T_visit[i + 1] - T_visit[i] - T_wait[i]) * speed;
                    double delt_X = visit_X[i + 1] - visit_X[i];
                    double delt_Y = visit_Y[i + 1] - visit_Y[i];
                    return visit_X[i + 1] - delt_distance * delt_X / Math.Sqrt(delt_X * delt_X + delt_Y * delt_Y);
                }
                else continue;
            }
            // After the last arrival, a working robot stays at its last stop.
            if (tt > T_visit[load_cnt])
            {
                if (isbroken == true)
                {
                    // An X of zero in slot load_cnt+1 is read as no further point.
                    if (visit_X[load_cnt + 1] != 0)
                    {
                        double delt_X = visit_X[load_cnt + 1] - visit_X[load_cnt];
                        double delt_Y = visit_Y[load_cnt + 1] - visit_Y[load_cnt];
                        if (tt <= t_broken)
                        {
                            return visit_X[load_cnt] + (tt - T_visit[load_cnt]) * speed * delt_X / Math.Sqrt((delt_X * delt_X) + (delt_Y * delt_Y));
                        }
                        else
                        {
                            if (tt > t_broken)
                            {
                                // Past t_broken the position is frozen where the robot failed on
                                // the way to that point.
                                return visit_X[load_cnt] + (t_broken - T_visit[load_cnt]) * speed * delt_X / Math.Sqrt((delt_X * delt_X) + (delt_Y * delt_Y));
                            }
                        }


                    }
                    return visit_X[load_cnt];
                }
                return visit_X[load_cnt];
            }

            // Reached only when tt is 0 or less, giving the start.
            return visit_X[0];
        }
        //机器人当前位置Y
        public double r_y_now(int t)
        {
            double tt = t / 100.0;
            for (int i = 0; i < load_cnt; i++)
            {
                if (tt > T_visit[i] && tt <= T_visit[i + 1])
                {
                    double delt_distance = Math.Min(T_visit[i + 1] - tt, T_visit[i + 1] - T_visit[i] - T_wait[i]) * speed;
                    double delt_X = visit_X[i + 1] - visit_X[i];
                    double delt_Y = visit_Y[i + 1] - visit_Y[i];
                    return visit_Y[i + 1] - delt_distance * delt_Y / Math.Sqrt(delt_X * delt_X + delt_Y * delt_Y);
                }
                else continue;
            }
            if (tt > T_visit[load_cnt])
            {
                if (isbroken == true)
                {
                    // The same X-based test decides whether a further point exists.
                    if (visit_X[load_cnt + 1] != 0)
                    {
                        double delt_X = visit_X[load_cnt + 1] - visit_X[load_cnt];
                        double delt_Y = visit_Y[load_cnt + 1] - visit_Y[load_cnt];
                        if (tt <= t_broken)
                        {
                            return visit_Y[load_cnt] + (tt - T_visit[load_cnt]) * speed * delt_Y / Math.Sqrt((delt_X * delt_X) + (delt_Y * delt_Y));
                        }
                        else
                        {
                            if (tt > t_broken)
                            {
                                return visit_Y[load_cnt] + (t_broken - T_visit[load_cnt]) * speed * delt_Y / Math.Sqrt((delt_X * delt_X) + (delt_Y * delt_Y));
                            }
                        }


                    }
                    return visit_Y[load_cnt];
                }
                return visit_Y[load_cnt];
            }

            return visit_Y[0];
        }
        //用于显示窗口 显示机器人的负载量,主要显示需要加载的，以及减去已经分配出去的
        public int load_now(int t)
        {
            // Counts stops whose load time has passed minus stops already reached; stop 0 adds and
            // removes one from tt=0. Example with T_rcg[1]=2, T_visit[1]=7: at tt=3 the result is
            // 1, and at tt=8 it is 0.
            int n = 0;
            double tt = t / 100.0;
            for (int i = 0; i <= load_cnt; i++)
            {
                if (tt >= T_rcg[i])
                {
                    n++;   //增加的是需要负载上的点数
                }
                if (tt >= T_visit[i])
                {
                    n--;//减去是已经临时服务点所分配的点数
                }
            }
            return n;
        }
        //机器人是否装满

        public bool loaded(int t)
        {
            // Full means the current count has reached load; any count at or above it returns
            // true.
            if (load_now(t) < load)
            {
                return false;
            }
            return true;
        }
        //论文模型中没有使用，用于时间中的增删操作  确定下一访问时刻
        public double T_nv(int t)
        {
            double tt = t / 100.0;
            for (int i = 0; i < load_cnt; i++)
            {
                // Arrival times are matched with >= and <, so at an exact arrival the next stop's
                // time is returned; before 0 or after the last stop, the last arrival time is
                // returned.
                if (tt >= T_visit[i] && tt < T_visit[i + 1])
                {
                    return T_visit[i + 1];
                }
                else continue;
            }
            return T_visit[load_cnt];
        }
      
        /// <summary>
        /// Returns the index of the most recent stop reached, or 0 when tt is negative.
        /// </summary>
        public int n_visited(int t)
        {
            double tt = t / 100.0;
            for (int i = 0; i < load_cnt; i++)
            {
                if (tt >= T_visit[i] && tt < T_visit[i + 1])
                {
                    return i;
                }
                else continue;
            }
            if (tt >= T_visit[load_cnt])
            {
                return load_cnt;
            }
            return 0;
        }

        #region initial_bunch()初始化机器人分配的点束的束号为0  并记录束的个数为0

        /// <summary>
        /// Unlike initialise, this also clears bunch_pointcnt.
        /// </summary>
        public void initial_bunch()
        {
            for (int k = 0; k < 500; k++)
            {
                allocated_bunchnumber[k] = 0;
                bunch_pointcnt[k] = 0;
            }
            cnt_bunch = 0;

        }
        #endregion
        #region 返回总路程

        public double totalDistanceToNewTarget(int t, double target_x, double target_y)
        {
            double delt_x,delt_y;
            double robot_x = r_x_now(t);
            double robot_y = r_y_now(t);
            // Index of the last stop reached, so stops n+1 to load_cnt are still ahead.
            int n = n_visited(t);
            double totalDistance = 0.0;

            // Stops remain: the path runs from the current position through each remaining stop
            // and then to the target.
            if (load_cnt > 0 && n < load_cnt)
            {
                //机器人当前位置与下一个要访问的点的距离
                delt_x = visit_X[n + 1] - robot_x;
                delt_y = visit_Y[n + 1] - robot_y;
                // Example: robot at (6,8) with stop 1 at (30,40) gives 40; with a target at
                // (30,100), the last leg adds 60 for a total of 100.
                totalDistance = Math.Sqrt(delt_x * delt_x + delt_y * delt_y);

                //累加剩余路径上各点之间的距离
                for (int j = n + 1; j < load_cnt; j++)
                {
                    delt_x = visit_X[j] - visit_X[j + 1];
                    delt_y = visit_Y[j] - visit_Y[j + 1];
                    totalDistance += Math.Sqrt(delt_x * delt_x + delt_y * delt_y);
                }

                //加上从尾加一个新的尾部目标点的距离
                delt_x = visit_X[load_cnt] - target_x;
                delt_y = visit_Y[load_cnt] - target_y;
                totalDistance += Math.Sqrt(delt_x * delt_x + delt_y * delt_y);
            }
            else
            {
                // With no stops, or all passed, the result is the straight line to the target; in
                // both branches waiting time is ignored.
                delt_x = robot_x - target_x;
                delt_y = robot_y - target_y;
                totalDistance = Math.Sqrt(delt_x * delt_x + delt_y * delt_y);
            }
            return totalDistance;
        }

        #endregion

        
    }
}
