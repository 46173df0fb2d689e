namespace Com.Norbenia.Geom
{
	/// <summary>
	/// 转换颜色
	/// </summary>
	public class ColorTransform
	{
		/// <summary>
		/// Nothing is set here, so every offset and multiplier starts at 0. Multipliers are 0, not
		/// 1, until assigned.
		/// </summary>
		public ColorTransform()
		{
		}

		/// <summary>
		/// 透明（偏移值）
		/// </summary>
		public float AlphaOffset;
		/// <summary>
		/// 红色（偏移值）
		/// </summary>
		public float RedOffset;
		/// <summary>
		/// 绿色（偏移值）
		/// </summary>
		public float GreenOffset;
		/// <summary>
		/// 蓝色（偏移值）
		/// </summary>
		public float BlueOffset;

		/// <summary>
		/// 透明（乘数）
		/// </summary>
		public float AlphaMultiplier;
		/// <summary>
		/// 红色（乘数）
		/// </summary>
		public float RedMultiplier;
		/// <summary>
		/// 绿色（乘数）
		/// </summary>
		public float GreenMultiplier;
		/// <summary>
		/// 蓝色（乘数）
		/// </summary>
		public float BlueMultiplier;
	}
}
