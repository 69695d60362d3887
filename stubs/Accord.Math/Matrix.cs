// Stand-in for Accord.Math.Matrix: inversion of a square matrix by Gauss-Jordan elimination with partial pivoting.
using System;

namespace Accord.Math
{
    public static class Matrix
    {
        public static double[,] Inverse(this double[,] matrix)
        {
            int n = matrix.GetLength(0);
            if (n != matrix.GetLength(1))
                throw new ArgumentException("Matrix must be square.", "matrix");
            double[,] a = (double[,])matrix.Clone();
            double[,] inv = new double[n, n];
            for (int i = 0; i < n; i++)
                inv[i, i] = 1.0;
            for (int col = 0; col < n; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < n; r++)
                    if (System.Math.Abs(a[r, col]) > System.Math.Abs(a[pivot, col]))
                        pivot = r;
                if (a[pivot, col] == 0.0)
                    throw new InvalidOperationException("Matrix is singular.");
                if (pivot != col)
                {
                    for (int c = 0; c < n; c++)
                    {
                        double t = a[col, c]; a[col, c] = a[pivot, c]; a[pivot, c] = t;
                        t = inv[col, c]; inv[col, c] = inv[pivot, c]; inv[pivot, c] = t;
                    }
                }
                double p = a[col, col];
                for (int c = 0; c < n; c++)
                {
                    a[col, c] /= p;
                    inv[col, c] /= p;
                }
                for (int r = 0; r < n; r++)
                {
                    if (r == col) continue;
                    double f = a[r, col];
                    if (f == 0.0) continue;
                    for (int c = 0; c < n; c++)
                    {
                        a[r, c] -= f * a[col, c];
                        inv[r, c] -= f * inv[col, c];
                    }
                }
            }
            return inv;
        }
    }
}
