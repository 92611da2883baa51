/*
 * Keeps up to 500 target points in the parallel arrays X, Y and T. It fills them with random
 * integer positions, each paired with a random relative time in hundredths of a unit up to about
 * h/s, and can reorder them by Y or by T. Each generator keeps drawing until a point fits its
 * rule: inside the rectangle, within a band around a line, or inside one of several circles.
 * Callers set cnt before generate_random, generate_linear, the sorts and allchecked;
 * generate_centre takes its own count and leaves cnt as it was.
 */
using System;

namespace WindowsFormsApplication3
{
    //生成点集目标点
    public class PointSet 
    {

       
        /// <summary>
        /// Entry k of X, Y and T describes one point; only indices 0 to cnt-1 are used, so counts
        /// above 500 run past the arrays.
        /// </summary>
        public int[] X = new int[500];//横坐标
        public int[] Y = new int[500];//纵坐标
        public double[] T = new double[500];//相对时间
        public int cnt;//随机点的数量
        public double speed;
        /// <summary>
        /// No method here sets these flags, and the sorts do not move them.
        /// </summary>
        public bool[] check = new bool[500];//目标点分配情况

        //随机分布点的构建
        public void generate_random(int x0, int x1, int y0, int y1,double s,int h)
        {
            Random rnd = new Random();
            //相对时间
            int limitation = (int)((h / s) * 100)+1;

            // Indices 0 to cnt-1 are filled in order; with cnt of 0 nothing changes.
            for (int k = 0; k < this.cnt; )
            {
                // Random.Next excludes its upper bound, so the +1 makes x1 and y1 reachable.
                X[k] = rnd.Next(x0, x1 + 1);
                Y[k] = rnd.Next(y0, y1 + 1);
                // Example: h=450, s=10 gives limitation (int)(45*100)+1 = 4501, so Next(1, 4501)
                // yields 1 to 4500 and T runs from 0.01 to 45.00; if limitation drops below 1,
                // Random.Next throws ArgumentOutOfRangeException.
                T[k] = (rnd.Next(1, limitation)) * 0.01;
                k = k + 1;
            }
        }
        //线性分布点的构建
        //定义 x0,x1,y0,y1分别为横纵坐标的范围，(k,b)为直线的参数 l为直线的粗细 cnt为生成的点数
        public void generate_linear(int x0, int x1, int y0, int y1, double k, double b, double l, double s, int h)
        {

            Random rnd = new Random();
            int x = 0, y = 0, i = 0;
            double distance = 0;
            //相对时间的上限
            int limitation = (int)((h / s) * 100) + 1;

            // Rejection sampling: i only advances on an accepted point, so the loop does not
            // return if no integer point of the rectangle lies within l of the line.
            while (i < this.cnt)
            {
                x = rnd.Next(x0, x1 + 1);
                y = rnd.Next(y0, y1 + 1);
                // Perpendicular distance to y = kx + b; example k=1, b=0, point (3,5):
                // |5-3|/sqrt(2) is about 1.41, kept when l is at least 1.41.
                distance = Math.Abs((y - k * x - b)) / Math.Sqrt(k * k + 1);
                if (distance <= l)
                {
                    X[i] = x;
                    Y[i] = y;
                    T[i] = (rnd.Next(1, limitation)) * 0.01;
                    i = i + 1;
                }
            }
        }
        //定义 x,y数组和圆的半径数组 c为数组大小 cnt为生成的点数
        public void generate_centre(int cnt, int c, int[] x, int[] y, double[] b, double s, int h)
        {

            //随机点设置
            Random rnd = new Random();
            int _x = 0, _y = 0, k = 0;
            int in_circle = 0;
            int a;



            //相对时间的上限
            int limitation = (int)((h / s) * 100)+1;


            // The cnt parameter hides the field, so this.cnt is not updated by this method.
            for (k = 0; k < cnt; k++)
            {
                in_circle = 0;

                // Points come from a fixed 0..450 square, not caller bounds, and are redrawn until
                // one lands in a circle; if no circle covers any such point, the loop never ends.
                do
                {
                    //随机点产生
                    _x = rnd.Next(0, 451);
                    _y = rnd.Next(0, 451);
                    // The first circle containing the point, boundary included, accepts it; the
                    // remaining circles are not checked.
                    for (a = 0; a < c; a++)
                    {
                      
                        //判断点是否落在某个圆内
                        if ((_x - x[a]) * (_x - x[a]) + (_y - y[a]) * (_y - y[a]) <= b[a] * b[a])
                        {
                            in_circle = 1;
                            break;
                        }
                    }
                }while (in_circle == 0);
                X[k] = _x;
                Y[k] = _y;
                T[k] = (rnd.Next(1, limitation)) * 0.01;
           
            }
           
        }





     




        //对XY按照Y进行排序
            public void sort_Y()
        {
            int i = 0, j = 0;
            int temp = 0;
            // Bubble sort over the first cnt entries; strict < keeps equal Y values in order, and
            // X moves with Y while T does not, so T[k] may then belong to another point.
            for (i = 0; i < this.cnt; i++)
            {
                for (j = 1; j < this.cnt - i; j++)
                {
                    if (this.Y[j] < this.Y[j - 1])
                    {
                        temp = this.Y[j];
                        this.Y[j] = this.Y[j - 1];
                        this.Y[j - 1] = temp;
                        temp = this.X[j];
                        this.X[j] = this.X[j - 1];
                        this.X[j - 1] = temp;
                    }
                }
            }


        }


        //对T排序
        public void sort_T()
        {
            int i = 0, j = 0;
            double temp1;
            // Only T is reordered here, so times are handed out by rank while X and Y stay in
            // place.
            for (i = 0; i < this.cnt; i++)
            {
                for (j = 1; j < this.cnt - i; j++)
                {
                    if (this.T[j] < this.T[j - 1])
                    {
                        temp1 = this.T[j];
                        this.T[j] = this.T[j - 1];
                        this.T[j - 1] = temp1;
                    }
                }
            }
        }
      //XYT同时按照T排序
        public void sort_XYT()
        {
            int i = 0, j = 0;
            double temp1;
            int temp2;
            // Same bubble sort as sort_T, but X and Y move with T, keeping each point's triple
            // together.
            for (i = 0; i < this.cnt; i++)
            {
                for (j = 1; j < this.cnt - i; j++)
                {
                    if (this.T[j] < this.T[j - 1])
                    {
                        temp1 = this.T[j];
                        this.T[j] = this.T[j - 1];
                        this.T[j - 1] = temp1;
                        temp2 = this.Y[j];
                        this.Y[j] = this.Y[j - 1];
                        this.Y[j - 1] = temp2;
                        temp2 = this.X[j];
                        this.X[j] = this.X[j - 1];
                        this.X[j - 1] = temp2;
                    }
                }
            }
        }




        #region 检查是否分配点集中的每一点

        /// <summary>
        /// Returns true when cnt is 0, since the loop has nothing to reject.
        /// </summary>
        public bool allchecked()
        {
            for (int k = 0; k < cnt; k++)
            {
                if (check[k] == false)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
