/*
 * Shows a pressed sprite while the button is touched and reports clicks. A touch down caches the
 * original sprite and swaps in the pressed one. Moves swap the sprites back and forth as the
 * pointer leaves or re-enters the button. Release either clicks or cancels.
 */
using UnityEngine;

public class SCTouchButton2D : SCTouchBase2D
{
	public Sprite desSprite;

	/// <summary>
	/// Stays true until a renderer is found, so Init retries on later touches while sprender is
	/// null.
	/// </summary>
	private bool _init = true;
	private bool _isout;
	private Sprite srcSprite;
	private float clickTime;

	private void Init()
	{
        if(!_init)
        {
            return;
        }

		if (sprender != null)
		{
            srcSprite = sprender.sprite;
			// With no pressed sprite, both sprites become the same, so pressing changes nothing
			// visible.
			if(desSprite == null)
			{
				desSprite = srcSprite;
			}
			_init = false;
		}
	} // function Init

	public virtual void OnSpriteSource()
	{
        // Swaps only while the pressed sprite is showing, leaving any other sprite alone.
        if (srcSprite != null && sprender.sprite == desSprite)
        {
            sprender.sprite = srcSprite;
        }
	}

    public virtual void OnSpriteDestion()
    {
        if (desSprite != null && sprender.sprite == srcSprite)
        {
            sprender.sprite = desSprite;
        }
    }

	public virtual void OnClick()
	{
        if (SCGameBase.debug)
        {
            print("onclick "+name);
        }
	}

	public virtual void OnPress()
	{
        OnSpriteDestion();
	}

	public virtual void OnOut()
	{
        OnSpriteSource();
	}

	public virtual void OnBack()
	{
        OnSpriteDestion();
	}

	public virtual void OnCacel()
	{
        OnSpriteSource();
	}

    public override bool OnTouchDown(Vector3 T)
    {
		Init();
        OnPress();
        _isout = false;
        clickTime = Time.time;
        return base.OnTouchDown(T);
    }

    public override bool OnTouchMove(Vector3 T)
    {
		if (JudgeRayHitButton(Input.mousePosition))
		{
			// _isout makes OnOut and OnBack fire once per crossing rather than on every move.
			if (_isout)
			{
				OnBack();
			}
			_isout = false;
		}
		else
		{
			if (!_isout)
			{
				OnOut();
			}
			_isout = true;
		}
        return base.OnTouchMove(T);
    }

    public override void OnTouchOver(Vector3 T)
    {
		if(JudgeRayHitButton(Input.mousePosition))
		{
			// Only releases more than 0.16 s after touch down count as clicks. With a touch down
			// at 1.00, a release at 1.10 does nothing and a release at 1.20 clicks.
			if (Time.time - clickTime > 0.16f)
			{
				OnClick();
			}
		}
		else
		{
            OnCacel();
		}
        base.OnTouchOver(T);
    }


    protected void Register(Sprite _sprite)
	{
		desSprite = _sprite;
	}

} // class SCTouchButton2D
