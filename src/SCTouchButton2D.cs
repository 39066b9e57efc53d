/*
 * A 2D button: a press shows desSprite, and leaving and returning over the 2D collider swap the
 * sprites once per crossing. A release over it calls OnClick; because OnTouchUp returns false,
 * OnTouchOver then restores the original sprite. The two swap methods are public and virtual, so
 * subclasses can change how each state is shown.
 */
using UnityEngine;

public class SCTouchButton2D : SCTouchBase2D
{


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
            if (desSprite == null)
            {
                // If no pressed sprite is assigned, the original stands in, making presses look
                // unchanged.
                desSprite = srcSprite;
            }
        }
    }

    public virtual void OnSpriteSource()
    {
        if (srcSprite != null)
        {
            // Acts only when the pressed sprite is showing, so calling it twice is harmless.
            if (sprender.sprite == desSprite)
            {
                sprender.sprite = srcSprite;
            }
        }
    }

    public virtual void OnSpriteDestion()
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


        // Checks the screen-space mouse position, since T has already been converted to world
        // space.
        if (JudgeRayHitButton(Input.mousePosition))
        {
            // Fires OnBack only on the crossing back inside, not on every move.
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

        OnOut();
        return base.OnDragOut();
    }

    public override bool OnTouchUp(Vector3 T)
    {
        // clickTime stays 0, so OnClick is skipped only for releases within 0.16 s of startup.
        if (Time.time - clickTime > 0.16f)
        {
            OnClick();

        }
        // False leaves the press active, so OnTouchOver runs next and resets the sprite.
        return false;
    }

    public override void OnTouchOver(Vector3 T)
    {
        OnCacel();
        base.OnTouchOver(T);

    }

    protected void Register(Sprite _sprite)
    {
        // A sprite registered here survives Init, which fills desSprite only when it is null.
        desSprite = _sprite;
    }
}
