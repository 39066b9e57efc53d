/*
 * A button on the 3D touch base that switches between its original sprite and desSprite as the
 * pointer presses, leaves and returns, and calls OnClick on a release over it. Init, run at each
 * press, records the renderer's current sprite as srcSprite. Each swap changes the sprite only
 * when the other one is showing.
 */
using UnityEngine;

public class SCTouchButton : SCTouchBase {


    #region property
    public Sprite desSprite;
    #endregion

    private Sprite srcSprite;
    private bool _isout = false;
    private float clickTime = 0f;

    private bool _init = true;
    void Init()
    {
        if (!_init)
        {
            return;
        }
        if (sprender != null)
        {
            srcSprite = sprender.sprite;
            // Without a pressed sprite, both sprites are the same, so the swaps change nothing
            // visible.
            if (desSprite == null)
            {
                desSprite = srcSprite;
            }
        }
    }

    void OnSpriteSource()
    {
        if (srcSprite != null)
        {
            // Swaps only while the pressed sprite is showing, so repeated calls don't flip it
            // back.
            if (sprender.sprite == desSprite)
            {
                sprender.sprite = srcSprite;
            }
        }
    }

    void OnSpriteDestion()
    {
        if (desSprite != null)
        {
            if (sprender.sprite == srcSprite)
            {
                sprender.sprite = desSprite;
            }

        }
    }


    virtual public void OnClick()
    {
        if (debug)
        {
            print("onclick " + name);
        }
    }

    virtual public void OnPress()
    {
        OnSpriteDestion();
    }

    virtual public void OnOut()
    {
        OnSpriteSource();
    }

    virtual public void OnBack()
    {
        OnSpriteDestion();
    }

    virtual public void OnCacel()
    {
        OnSpriteSource();
    }


    public override bool OnTouchDown(Vector3 T)
    {
        Init();
        OnPress();
        _isout = false;
        return base.OnTouchDown(T);
    }

    public override bool OnTouchMove(Vector3 T)
    {


        // Uses Input.mousePosition because T is already in world space and JudgeRayHitButton needs
        // a screen point.
        if (JudgeRayHitButton(Input.mousePosition))
        {
            // _isout makes OnOut and OnBack fire once per crossing instead of every frame.
            if (_isout == true)
            {
                OnBack();
            }
            _isout = false;
        }
        else
        {

            if (_isout == false)
            {
                OnOut();
            }
            _isout = true;
        }
        return base.OnTouchMove(T);
    }

    public override bool OnDragOut()
    {

        // Restores the original sprite before the base drops the press.
        OnOut();
        return base.OnDragOut();
    }

    public override bool OnTouchUp(Vector3 T)
    {
        // With clickTime at 0, a release in the first 0.16 s of play gets no OnClick; after that,
        // every release over the button does.
        if (Time.time - clickTime > 0.16f)
        {
            OnClick();

        }
        // Returning false keeps the press active, so the base then calls OnTouchOver, which
        // restores the original sprite.
        return false;
    }

    public override void OnTouchOver(Vector3 T)
    {
        OnCacel();
        base.OnTouchOver(T);

    }

    protected void Register(Sprite _sprite)
    {
        // Init fills desSprite only when it is null, so a sprite registered here is kept.
        desSprite = _sprite;
    }
}
