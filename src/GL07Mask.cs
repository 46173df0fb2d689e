/*
 * Picks one of four foods at random on Awake, shows its sprite with a mask material, and records
 * bites on a 512x512 render texture bound as the material's "_Other" texture. IsEat turns a world
 * point into mask pixels, stamps the small brush texture there through drawRect, and marks a grid
 * cell in TheFillingRate. getStatisticsFillingRate divides the count of filled cells by a constant
 * for the chosen food. Awake must create and clear the render texture, then bind the food data,
 * then build the grid, because the grid size uses both widths set in the earlier steps. OnDisable
 * frees the render texture, and InitRenderTexture rebuilds it on next use.
 */
using System.Collections;
using UnityEngine;
/// <summary>
/// G l07 mask.
/// </summary>
public class GL07Mask : GL07Base<GL07Mask>
{
	public enum FoodType
	{
		Apple,
		Leaf,
		Pear,
		Plum,
		Max
	}

	/// <summary>
	/// Divisors for getStatisticsFillingRate, indexed by FoodType; the four entries go from Apple
	/// to Plum, so Max is not a valid index.
	/// </summary>
	private readonly int[] MaxSumforFood={183,144,136,161};

	public SpriteRenderer[] m_ShowSpriteRender;
	public Material m_MatMask;
	public Texture2D[] m_SourceTextures;
	public Texture2D[] m_MaskingTextures;
	public Texture2D m_smallTexture;
	private RenderTexture m_renderMask;
	private FoodType mFoodType;
	private SpriteRenderer mSpriteRender;
	private Material mMat;
	private Texture2D mMasker;
	private Texture2D mSource;
	private Collider2D m_CanEatRectJudge;
	private int bigwidth;
	private int smallwidth;
	private float unitwidth;
	private bool m_isDrawing;
	private TheFillingRate m_TheFillingRate;
	private float m_drawRectScale=1;
	/// <summary>
	/// Returns the filled-cell count over this food's divisor, or 0 before the grid exists; for
	/// example, 61 filled cells for Apple gives 61/183, about 0.33.
	/// </summary>
	public		float getStatisticsFillingRate(){
		if(m_TheFillingRate!=null)
			return m_TheFillingRate.Total()*1f/MaxSumforFood[(int)getFoodType()];
		return 0;
	}
	/// <summary>
	/// Multiplies the brush size in drawRect; at 1 the stamp is 1.42 times the small texture's
	/// width.
	/// </summary>
	public float DrawRectScale
	{
			get{return m_drawRectScale;}
			set{m_drawRectScale=value;}
	}
	/// <summary>
	/// Swaps the mask material for a new default sprite material, so the sprite renders without the
	/// bite mask.
	/// </summary>
	public void CompleteLateFruitSprite()
	{
		mSpriteRender.material = new Material(Shader.Find("Sprites/Default"));
	}
	/// <summary>
	/// Hides the chosen food's sprite as a side effect before returning its object's name.
	/// </summary>
	public string CurrentSpriteName()
	{
		mSpriteRender.enabled = false;
		return mSpriteRender.name;
	}
	protected override void Awake()
	{
		base.Awake();
		// mMat is still null here, so InitRenderTexture neither clears nor binds; the explicit
		// clear covers that, and InitDataFrom binds the texture next. InitTheFillingRate must come
		// last because it reads smallwidth and bigwidth.
		ClearRenderTexture(InitRenderTexture());
		InitDataFrom();
		InitTheFillingRate();
	}
	protected override void Start()
	{
		base.Start();
	}
	/// <summary>
	/// True only when the point lies inside the eat collider and lands on a grid cell not yet
	/// filled; every point inside the collider is also drawn into the mask, even over a filled
	/// cell.
	/// </summary>
	public bool  IsEat(Vector3 position)
	{
		if(!m_CanEatRectJudge)
			return false;
		if(!m_CanEatRectJudge.OverlapPoint(position))
			return false;

		// The sprite-local point is scaled by 100 into the mask's pixel space, whose origin is the
		// texture centre; local (0.5, -0.2) becomes (50, -20).
		position = mSpriteRender.transform.InverseTransformPoint(position);
		Vector2 p = new Vector2(position.x * 100, position.y * 100);

		DrawAtPostion(p);
		return FilltheRateAtPosition(p);
	}
	public void DrawAtPostion(Vector2 point)
	{
		if (!m_isDrawing)
			StartCoroutine(drawRect(InitRenderTexture(), smallwidth, point, m_smallTexture));
	}
	public FoodType getFoodType()
	{
		return mFoodType;
	}
	public Texture2D getSourceTexture()
	{
		return mSource;
	}
	private void InitDataFrom()
	{
		// Range(0,200) % FoodType.Max (4) gives 0..3 evenly, so the arrays set in the inspector
		// need at least four entries.
		int foodIndex = Random.Range(0, 200) % (int)FoodType.Max;

		mFoodType = (FoodType)foodIndex;
		// One index selects the sprite, source and mask textures, so the three inspector arrays
		// must stay in the same order.
		mSpriteRender = m_ShowSpriteRender[foodIndex];
		mSource = m_SourceTextures[foodIndex];
		mMasker = m_MaskingTextures[foodIndex];
		mMat = m_MatMask;
		mMat.SetTexture("_MainTex01", mMasker);
		mMat.SetTexture("_Other", m_renderMask);
		mSpriteRender.material = mMat;

		smallwidth = m_smallTexture.width;
		mSpriteRender.gameObject.SetActive(true);
		// The eat area is the Collider2D on the sprite's first child; IsEat rejects every point
		// while it is missing.
		m_CanEatRectJudge = mSpriteRender.transform.GetChild(0).GetComponent<Collider2D>();
	}
	private RenderTexture InitRenderTexture()
	{
		// Created lazily. OnDisable releases it and sets it to null, so the next use builds a
		// fresh 512x512 texture, cleared and bound to the material once InitDataFrom has set it.
		if (!m_renderMask)
		{
			bigwidth = 512;
			m_renderMask = getRenderTexture( bigwidth, bigwidth);
			if (mMat)
			{
				ClearRenderTexture(m_renderMask);
				mMat.SetTexture("_Other", m_renderMask);
			}
		}
		return m_renderMask;
	}
	private void DisRenderTexture()
	{
		if (m_renderMask)
		{
			m_renderMask.Release();
			Destroy(m_renderMask);
		}
		m_renderMask = null;
	}
	protected override void OnEnable()
	{
		base.OnEnable();
	}
	protected override void OnDisable()
	{
		base.OnDisable();
		DisRenderTexture();
	}
	private RenderTexture getRenderTexture(int w,int h)
	{
		RenderTexture renTexture = new RenderTexture(w, h, 24);
		renTexture.isPowerOfTwo = true;
		renTexture.Create();
		return renTexture;
	}
	private void ClearRenderTexture(RenderTexture t)
	{
		if (t == null)
			return;
		RenderTexture previousActive = RenderTexture.active;
		
		// Blit stretches a 1x1 opaque green texture over the target, filling all of it with that
		// one colour.
		Texture2D tex = getAlpha2D();

		Graphics.Blit(tex, t);
		Destroy(tex);
		// Blit changes the active render texture, so the previous one is put back.
		RenderTexture.active = previousActive;
	}
	private Texture2D getAlpha2D()
	{
		Texture2D texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
		Color[] pixels = texture.GetPixels();
		Color color = new Color (0f, 1f, 0f, 1f);

		for (int i = 0; i < pixels.Length; i++)
		{		
			pixels [i] = color;
		}

		texture.SetPixels (pixels);
		texture.Apply ();
		return texture;
	}
	private IEnumerator drawRect(RenderTexture mask, float brushWidth, Vector2 point, Texture2D small)
	{
		m_isDrawing = true;
		float width = mask.width;
		float height = mask.height;
		RenderTexture previousActive = RenderTexture.active;
		RenderTexture.active = mask;
		
		GL.PushMatrix();
		// The pixel matrix puts (0,0) at the texture centre and spans -256..256 on the 512 mask,
		// matching the coordinates built in IsEat.
		GL.LoadPixelMatrix(-width * 0.5f, width * 0.5f,
		                   -height * 0.5f, height * 0.5f);
		// A 32-pixel brush at scale 1 becomes a 45.44-pixel square centred on the point.
		brushWidth*=1.42f*m_drawRectScale;
		Rect rect = new Rect(point.x - brushWidth * 0.5f, point.y - brushWidth * 0.5f, brushWidth, brushWidth);
		Graphics.DrawTexture(rect, small);
		
		
		GL.PopMatrix();
		// Restoring the previous target keeps later rendering off the mask.
		RenderTexture.active = previousActive;
		m_isDrawing = false;
		yield return -1;
	}
	/// <summary>
	/// A grid of square cells, preunit wide, over a width x height area centred on the origin; each
	/// cell can be filled once, and Total counts the filled cells.
	/// </summary>
	public class TheFillingRate
	{
		float width;
		float height;
		float preunit;
		bool[,] table;
		public TheFillingRate(float t,float w,float h)
		{
			this.preunit = t;
			this.width = w;
			this.height = h;
			// The extra row and column hold points clamped to the far edge; a 512 area with
			// 32-pixel cells gives a 17x17 grid, and x = 256 maps to column 16.
			table = new bool[(int)(height/preunit)+1,(int)(width/preunit)+1];
		}
		/// <summary>
		/// Shifts the centred point into the 0..width range, clamps it, and returns row Y and
		/// column X; (0,0) with 32-pixel cells lands in cell (8,8).
		/// </summary>
		public bool IsFill(float x,float y, out int X,out int Y)
		{
			x+=width*0.5f;
			y+=height*0.5f;
			x = Mathf.Clamp(x,0,width);
			y = Mathf.Clamp(y,0,height);
			X=(int)(x/preunit);
			Y=(int)(y/preunit);
			return table[Y,X];
		}
		public void Fill(float x,float y)
		{
			x+=width*0.5f;
			y+=height*0.5f;
			x = Mathf.Clamp(x,0,width);
			y = Mathf.Clamp(y,0,height);
			Fill((int)(y/preunit),(int)(x/preunit));
		}
		/// <summary>
		/// The arguments are row then column despite their names, so callers pass (Y, X) as
		/// returned by IsFill.
		/// </summary>
		public void Fill(int X,int Y)
		{
			table[X,Y]=true;
		}
		public bool[,] getTable()
		{
			return table;
		}
		public int Total()
		{
			int count=0;
			foreach (var filled in table) {
				if(filled)count++;
			}
			return count;
		}
	}
	private void InitTheFillingRate()
	{
		// Cells are as wide as the brush texture, laid over the 512-pixel mask.
		m_TheFillingRate = new TheFillingRate(smallwidth, bigwidth, bigwidth);
	}
	/// <summary>
	/// Fills the cell under the point and returns true only the first time that cell is hit.
	/// </summary>
	private bool FilltheRateAtPosition(Vector2 point)
	{
		if(m_TheFillingRate==null)
			return false;
		int x,y;
		if(m_TheFillingRate.IsFill(point.x,point.y,out x,out y)==false)
		{
			m_TheFillingRate.Fill(y,x);
			return true;
		}
		return false;
	}

	private void InitHandleTransparent(FoodType type)
	{
	}
	private void FlagTable(bool[,] table,int Up,int n )
	{
	}
}
