/*
 * Stores one cluster's points in parallel arrays counted by cnt, and computes their centroid and
 * sum of squared distances to it.
 */
namespace WindowsFormsApplication3
{
	public class Bunch
	{
		public int[] x = new int[500];
		public int[] y = new int[500];
		public int[] no = new int[500];

		/// <summary>
		/// Only slots below cnt hold points, and every loop reads just those.
		/// </summary>
		public int cnt; // クラスタ点の数
		public int i;
		public double ctr_x;		// X座標
		public double ctr_y;	// Y座標
		public double SSE;  // 二乗誤差和

		// クラスタ点の重心のX座標を求める
		public void set_ctr_x()
		{
			double sum = 0;

			for (int j = 0; j < cnt; j++) sum += x[j];

			// An empty cluster gets 0 instead of dividing by zero.
			if (cnt != 0) {
				ctr_x = sum / cnt;
			} else {
				ctr_x = 0;
			}
		}

		// クラスタ点の重心のY座標を求める
		public void set_ctr_y()
		{
			double sum = 0;
			for (int j = 0; j < cnt; j++) sum += y[j];

			if (cnt != 0) {
				ctr_y = sum / cnt;
			} else {
				ctr_y = 0;
			}
		}


		// 二乗誤差和を求める
		public void calcSSE()
		{
			// The centroid is refreshed first, so points (0,0) and (2,0) give center (1,0) and SSE
			// 2.
			set_ctr_x();
			set_ctr_y();
			double sum=0;

			for (int j = 0; j < cnt; j++) {
				sum += (x[j] - ctr_x) * (x[j] - ctr_x) + (y[j] - ctr_y) * (y[j] - ctr_y);
			}
			SSE = sum;
		}

		// クラスタ点を削除する
		public void clear()
		{
			// The centroid is taken before emptying, so ctr_x and ctr_y keep the last center.
			set_ctr_x();
			set_ctr_y();
			for (int j = 0; j < cnt; j++) {
				x[j] = 0;
				y[j] = 0;
				no[j] = 0;
			}
			cnt = 0;
		}
	}
}
