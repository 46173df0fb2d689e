/*
 * Holds a 2D affine transform as the six coefficients a, b, c, d, tx and ty inside a 3x3
 * Com.Norbenia.Utils.Matrix, whose third row the constructor fixes at 0, 0, 1. Each property reads
 * or writes one cell of that inner matrix. Invert and StrassenMultiple assign a computed matrix
 * back to the matrix field, so a reference someone took to the old field value stops tracking this
 * object.
 */
using Com.Norbenia;
using Com.Norbenia.Utils;

namespace Com.Norbenia.Geom
{
	public class Matrix
	{
		public Com.Norbenia.Utils.Matrix matrix;

		/// <summary>
		/// The defaults give the identity transform. The first index picks the column: row 0 holds
		/// a, c, tx, row 1 holds b, d, ty, and row 2 holds 0, 0, 1.
		/// </summary>
		public Matrix(float a = 1, float b = 0, float c = 0, float d = 1, float tx = 0, float ty = 0)
		{
			matrix = new Com.Norbenia.Utils.Matrix(3, 3);
			matrix.mat[0, 0] = a;
			matrix.mat[1, 0] = c;
			matrix.mat[2, 0] = tx;
			matrix.mat[0, 1] = b;
			matrix.mat[1, 1] = d;
			matrix.mat[2, 1] = ty;
			matrix.mat[0, 2] = 0;
			matrix.mat[1, 2] = 0;
			matrix.mat[2, 2] = 1;
		}

		#region 属性
		/// <summary>
		/// 缩放或旋转图像时影响像素沿 x 轴定位的值。
		/// </summary>
		public float A
		{
			get
			{
				return (float)matrix.mat[0, 0];
			}
			set
			{
				this.matrix.mat[0, 0] = value;
			}
		}

		/// <summary>
		/// 旋转或倾斜图像时影响像素沿 y 轴定位的值。
		/// </summary>
		public float B
		{
			get
			{
				return (float)matrix.mat[0, 1];
			}
			set
			{
				matrix.mat[0, 1] = value;
			}
		}

		/// <summary>
		/// 旋转或倾斜图像时影响像素沿 x 轴定位的值。
		/// </summary>
		public float C
		{
			get
			{
				return (float)matrix.mat[1, 0];
			}
			set
			{
				this.matrix.mat[1, 0] = value;
			}
		}

		/// <summary>
		/// 缩放或旋转图像时影响像素沿 y 轴定位的值。
		/// </summary>
		public float D
		{
			get
			{
				return (float)matrix.mat[1, 1];
			}
			set
			{
				this.matrix.mat[1, 1] = value;
			}
		}

		/// <summary>
		/// 沿 x 轴平移每个点的距离。
		/// </summary>
		public float Tx
		{
			get
			{
				return (float)matrix.mat[2, 0];
			}
			set
			{
				matrix.mat[2, 0] = value;
			}
		}

		/// <summary>
		///  沿 y 轴平移每个点的距离。
		/// </summary>
		public float Ty
		{
			get
			{
				return (float)matrix.mat[2, 1];
			}
			set
			{
				matrix.mat[2, 1] = value;
			}
		}

		#endregion

		#region
		/// <summary>
		/// 执行原始矩阵的逆转换。 逆矩阵是这样一种矩阵：它与原始矩阵相乘后再相加将得到一个单位矩阵。 将新矩阵与某个矩阵相乘可实现原矩阵的逆转换，
		/// </summary>
		public void Invert()
		{
			this.matrix = this.matrix.Invert();
		}

		/// <summary>
		/// This matrix is the left operand and m the right, so the order matters. The result
		/// replaces this object's inner matrix.
		/// </summary>
		public void StrassenMultiple(Matrix m)
		{
			this.matrix = this.matrix * m.matrix;
		}
		#endregion
	}
}
