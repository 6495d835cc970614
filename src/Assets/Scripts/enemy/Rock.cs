/*
 * Sets up a rock projectile on top of ThrowObject, with a one-time animation setup, a break
 * animation on impact and fixed scale and head values. After a hit it plays "b", and the end of
 * that sequence deactivates the object.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rock : ThrowObject
{

    static Dictionary<string, int> kr;

    public override void BaseOnStart()
    {
        hp = 100;
        base.BaseOnStart();
        // Setup runs only while frameTime has no "r" entry, so the sequences are added once.
        if (!frameTime.ContainsKey("r"))
        {
            headToFootOriX = 0;
            headToFootOriY = 0;

            footPositionX = 125;
            footPositionY = 125;

            originalWidth = 250;
            originalHeight = 250;

            //each piece spending seconds delta. 
            int[] rock = new int[] { 2, 2, 2, 2, 2, 2 };
            int[] broken = new int[] { 2, 2, 2, 2 };

            //放到Hash里面。
            frameTime.Add("r", rock);
            frameTime.Add("b", broken);
            BackUPTimeFrame();

            ani.dics["b"] = SeperateAnimation.CAnimation.STAY;

            ani.color = Color.white;
            ani.Play("r", SpriteAnimation.PlayMode.PLAY_ONCE);

            pictureHeight = ani.currentFrame.sourceHeight;

            setHeight();

            isInit = true;

            // Only the end of the "b" break sequence acts: it deactivates the rock.
            ani.delegateSequenceEnd = (string s) =>
            {
                switch (s)
                {
                    case "r":
                        break;
                    case "b":
                        this.gameObject.SetActive(false);
                        break;
                }
            };

        }
    }

    public override void onHit()
    {
        ani.isSecondImageOn = false;
        ani.sprite1.SetColor(1, 1, 1, 1);
        ani.Play("b", SpriteAnimation.PlayMode.PLAY_ONCE);
    }

    public override void updateOnStateDie()
    {
    }

    public override void onHpZero()
    {
        setAction(15);
        alpha = 1;
    }

    public override void setPreScale()
    {
        preScale = 0.98f;
        // 1 / 0.98 is about 1.0204; this runs from the ThrowObject constructor.
        subPreScale = 1 / preScale;
    }

    public override void setInnerNormalScale()
    {
        innerScale = 1f;
        // Uses the preScale already set by setPreScale in the constructor, giving 1 * 0.98.
        perMultiInnerScale = innerScale * preScale;
    }

    public override float getHeadX()
    {
        return 0f;
    }

    public override float getHeadY()
    {
        return 0f;
    }

    public override Vector2 getAimedPosition()
    {
        Vector3 pos = SingletonMonoBehaviour<Camera2D>.instance.transform.localPosition;

        headPosition.Set(left, bottom);
        return headPosition;
    }
}
