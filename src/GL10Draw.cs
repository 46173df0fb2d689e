/*
 * Lets the player paint a randomly chosen butterfly. On ID_Begin, which GL10Egg broadcasts when
 * its animation ends, it picks the object and creates a 256×512 temporary render texture. That
 * texture is filled from the object's source texture or white, bound to m_DrawMaterial as
 * _MainTex01, and the object is scaled in; touches are ignored until the scale finishes. A
 * begin-point event stores the stroke start, and each draw-point event stamps the current brush
 * along the segment from the last point into the render texture.
 */
using UnityEngine;
using System.Collections;

public class GL10Draw : GL10Base
{
    public DrawGameObject[] m_Manys;
    //材质
    public Material m_DrawMaterial;
    public Material m_Paintbrush;
    //画笔
    public Texture2D[] m_BrushTextures;
    //渲染到纹理
    private RenderTexture m_DrawRenderTexture;
    //绘图控制数据
    public int m_DrawSize = 16;
    /// <summary>
    /// Pixels between brush stamps along a stroke; m_DrawSize is the stamp width in pixels.
    /// </summary>
    public int m_DrawStep = 16;
    private bool m_isDrawing;
    private Vector2 prePoint;
    [Header("是否完成了首次的缩放")]
    public bool m_FirstScaleAnim = true;
    [Header("首次的缩放的曲线函数")]
    public AnimationCurve m_ScaleCurver;
    //当前绘图的物品
    private DrawGameObject m_DrawGameObject;
    private Texture2D m_DrawPoint;
    private Vector3 desScaleButterfly;

    protected override void Awake()
    {
        base.Awake();
        m_DrawPoint = m_BrushTextures[0];
        EventListener.Add(ID.ID_Begin, OnEventGameBegin);
        EventListener.Add(ID.ID_Input_BeginPoint, OnEventInputBeginPoint);
        EventListener.Add(ID.ID_Input_DrawPoint, OnEventInputDrawPoint);
        EventListener.Add(ID.ID_Input_SelectColor, OnEventInputSelectColor);
    }
    protected override void Start()
    {
        base.Start();
    }
    void OnDestroy()
    {
        if (m_DrawRenderTexture)
        {
            // Pairs with GetTemporary in OnEventGameBegin.
            RenderTexture.ReleaseTemporary(m_DrawRenderTexture);
        }
    }
    void ClearRenderTextureFromColor(RenderTexture t, Color color)
    {
        if (t == null)
        {
            return;
        }
        var previousActive = RenderTexture.active;
        // Uses the object's source texture if set. Otherwise a new 1×1 texture of the given colour
        // is made on each call, and destroyed once blitted.
        var tex = getAlpha2D(color);

        // Blit renders into t and changes the active render target, so the previous one is
        // restored afterwards.
        Graphics.Blit(tex, t);
        // Only a 1×1 texture made by getAlpha2D is destroyed; the object's own source texture is
        // kept.
        if (m_DrawGameObject == null || tex != m_DrawGameObject.m_SourceTex)
            Destroy(tex);

        RenderTexture.active = previousActive;
    }
    Texture2D getAlpha2D(Color mColor)
    {
        //默认到设置中找
        if (m_DrawGameObject != null)
        {
            if (m_DrawGameObject.m_SourceTex)
            {
                return m_DrawGameObject.m_SourceTex;
            }
        }
        // RGB24 has no alpha channel, so the fill is opaque.
        Texture2D mTex = new Texture2D(1, 1, TextureFormat.RGB24, false);
        var colors = mTex.GetPixels();
        for (int i = 0; i < colors.Length; i++)
        {
            colors[i] = mColor;
        }
        mTex.SetPixels(colors);
        mTex.Apply();
        return mTex;
    }
    IEnumerator drawRect(RenderTexture mask, float smallwidth, Vector2 begin, Vector2 end, int step, Texture2D small)
    {
        m_isDrawing = true;
        float width = mask.width;
        float height = mask.height;
        var previousActive = RenderTexture.active;
        RenderTexture.active = mask;
        // Pixel coordinates are centred on the texture: x runs from -128 to 128 and y from -256 to
        // 256 for the 256×512 target, which matches what getClampPosition produces.
        GL.PushMatrix();
        //这里有对GL贴图方面的设置
        GL.LoadPixelMatrix(-width * 0.5f, width * 0.5f, -height * 0.5f, height * 0.5f);

        Vector2 dir = end - begin;
        Vector2 unitDir = dir.normalized;
        var length = dir.magnitude;
        float distance = 0;

        // Stamps start at begin and repeat every step pixels until the distance passes the segment
        // length. A 40-pixel segment with step 16 gets stamps at 0, 16 and 32, and when begin
        // equals end a single stamp is drawn.
        while (true)
        {
            Vector2 point = begin + unitDir * distance;
            var rect = new Rect(point.x - smallwidth * 0.5f, point.y - smallwidth * 0.5f, smallwidth, smallwidth);
            Graphics.DrawTexture(rect, small, m_Paintbrush);
            distance += step;
            if (distance > length)
            {
                break;
            }
        }
        GL.PopMatrix();
        RenderTexture.active = previousActive;
        m_isDrawing = false;
        // The only yield comes after the drawing, so the whole stroke is drawn inside the
        // StartCoroutine call.
        yield return -1;
    }

    //游戏开始
    protected override void OnEventGameBegin(IWGameEvent T)
    {
        //随机出现一个绘图的物品
        m_DrawGameObject = m_Manys[Random.Range(0, 100) % m_Manys.Length];
        // The object is chosen by taking Random.Range(0, 100) modulo the number of objects.
        m_DrawGameObject.mSelf.gameObject.SetActive(true);
        //创建 绘图的显示
        m_DrawRenderTexture = RenderTexture.GetTemporary(256, 512, 24);
        ClearRenderTextureFromColor(m_DrawRenderTexture, Color.white);
        m_DrawMaterial.SetTexture("_MainTex01", m_DrawRenderTexture);

        //缩放效果
        float aspect = Camera.main.aspect;
        // The target scale is the object's own scale, reduced on screens wider than 3:2; an aspect
        // of 2 gives 0.75 of it.
        desScaleButterfly = m_DrawGameObject.mSelf.localScale;
        if (aspect > 1.5f)
        {
            desScaleButterfly *= 1.5f / aspect;
        }
        m_DrawGameObject.mSelf.localScale = Vector3.zero;
        //演示
        StartCoroutine(ProcessToScale());
    }
    protected override void OnEventInputBeginPoint(IWGameEvent T)
    {
        //获得点击的世界坐标
        if (m_FirstScaleAnim)
        {
            return;
        }
        var p = T.GetParameter<Vector3>(0);
        // Points outside the drawable area are dropped and leave prePoint unchanged.
        if (!getClampPosition(ref p))
        {
            return;
        }
        prePoint = p;
    }
    protected override void OnEventInputDrawPoint(IWGameEvent T)
    {
        //获得点击的世界坐标
        if (m_FirstScaleAnim)
        {
            return;
        }
        var p = T.GetParameter<Vector3>(0);
        if (!getClampPosition(ref p))
        {
            return;
        }
        if (!m_isDrawing)
        {
            StartCoroutine(drawRect(m_DrawRenderTexture, m_DrawSize, prePoint, p, m_DrawStep, m_DrawPoint));
        }
        // prePoint moves on even when no stroke was started.
        prePoint = p;
    }

    //检查点击的位置，描画只在x=[-2.56,2.56]y=2.56到-2.56之内
    bool getClampPosition(ref Vector3 p)
    {
        // Works in the object's local space, and anything beyond ±2.56 on either axis is rejected.
        // The right half is mirrored onto the left, so both wings paint the same texels. Then x is
        // shifted by 1.28 and both axes are scaled by 100 into render-texture pixels. For example,
        // local (1.0, 0.5) becomes x = -1.0, then 0.28, giving (28, 50); local x = 0 maps to 128
        // and ±2.56 maps to -128.
        p = m_DrawGameObject.mSelf.InverseTransformPoint(p);
        //GET 在物品坐标里的位置
        if (p.x > 2.56f || p.x < -2.56f)
        {
            return false;
        }
        if (p.y > 2.56f || p.y < -2.56f)
        {
            return false;
        }
        //归化取点击的正蝴蝶身体的值
        if (p.x > 0f)
        {
            p.x = -p.x;
        }
        p.x += 1.28f;
        p.x *= 100;
        p.y *= 100;//归化 衔接绘图函数
        return true;
    }
    protected override void OnEventInputSelectColor(IWGameEvent T)
    {
        int index = T.GetParameter<int>(0);
        // Out-of-range indices are clamped, so 9 with four brushes picks the last one.
        index = Mathf.Clamp(index, 0, m_BrushTextures.Length - 1);
        m_DrawPoint = m_BrushTextures[index];
    }
    //间奏函数
    IEnumerator ProcessToScale()
    {
        float time = 0;
        while (true)
        {
            // Time runs three times faster than real time, about a third of a second, and each
            // step waits one frame's deltaTime.
            time += Time.deltaTime * 3;
            m_DrawGameObject.mSelf.localScale = desScaleButterfly * m_ScaleCurver.Evaluate(Mathf.Clamp01(time));
            if (time > 1f)
            {
                break;
            }
            yield return new WaitForSeconds(Time.deltaTime);
        }
        // Touch events are accepted only from here on.
        m_FirstScaleAnim = false;
    }
    //包含一个RENDERGAMEOBJECT的显示物品，还有从中可得到画布
    [System.Serializable] 
    public class DrawGameObject
    {
        /// <summary>
        /// The transform that is shown and scaled; m_SourceTex, when set, is the initial fill of
        /// the canvas in place of white.
        /// </summary>
        public Transform mSelf;
        public Texture2D m_SourceTex;
    }
}
