using System;

namespace Com.Norbenia.Utils
{
    /// <summary>
    /// A rows × cols matrix of doubles, mat[row, col], all zero when made.
    /// </summary>
    public class Matrix
    {
        public double[,] mat;

        public Matrix(int rows, int cols)
        {
            mat = new double[rows, cols];
        }

        /// <summary>
        /// The inverse by Gauss-Jordan elimination with partial pivoting; this matrix is left as
        /// it was.
        /// </summary>
        public Matrix Invert()
        {
            int n = mat.GetLength(0);

            double[,] work = (double[,])mat.Clone();
            Matrix result = new Matrix(n, n);
            double[,] inv = result.mat;
            for (int i = 0; i < n; i++)
                inv[i, i] = 1;

            for (int col = 0; col < n; col++)
            {
                // The row with the largest value in this column becomes the pivot row.
                int pivot = col;
                for (int row = col + 1; row < n; row++)
                {
                    if (Math.Abs(work[row, col]) > Math.Abs(work[pivot, col]))
                        pivot = row;
                }
                if (pivot != col)
                {
                    SwapRows(work, pivot, col);
                    SwapRows(inv, pivot, col);
                }

                double scale = work[col, col];
                for (int j = 0; j < n; j++)
                {
                    work[col, j] /= scale;
                    inv[col, j] /= scale;
                }

                for (int row = 0; row < n; row++)
                {
                    double factor = work[row, col];
                    if (row == col || factor == 0)
                        continue;
                    for (int j = 0; j < n; j++)
                    {
                        work[row, j] -= factor * work[col, j];
                        inv[row, j] -= factor * inv[col, j];
                    }
                }
            }
            return result;
        }

        private static void SwapRows(double[,] m, int a, int b)
        {
            for (int j = 0; j < m.GetLength(1); j++)
            {
                double t = m[a, j];
                m[a, j] = m[b, j];
                m[b, j] = t;
            }
        }

        /// <summary>
        /// The product a × b; a's column count must equal b's row count.
        /// </summary>
        public static Matrix operator *(Matrix a, Matrix b)
        {
            int rows = a.mat.GetLength(0);
            int inner = a.mat.GetLength(1);
            int cols = b.mat.GetLength(1);

            Matrix result = new Matrix(rows, cols);
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    double sum = 0;
                    for (int k = 0; k < inner; k++)
                        sum += a.mat[i, k] * b.mat[k, j];
                    result.mat[i, j] = sum;
                }
            }
            return result;
        }
    }
}
