/*
 * Defines a melee enemy on top of AbsEnemy. On first start-up it registers timings for six
 * sequences, including beat, d and dieback, and sets the head and blood offsets. Its callbacks
 * apply negated damage through ZombieAttack at frame 3 of "a" and return "a" to the looping "s"
 * when it ends. The scale setters give perMultiInnerScale 1.4 × 0.57 = 0.798.
 */
using UnityEngine;

public class Husk2 : AbsEnemy
{
    public Husk2()
    {

    }
    public override void attack()
    {
        attackCount = 0;
        setAction((int)EnemyAction.ATTACK);
    }
    public override void BaseOnStart()
    {
        base.BaseOnStart();
        // Setup happens only while "w" is unregistered in frameTime.
        if (!frameTime.ContainsKey("w"))
        {

            speedValue = EnemySpeed.INSTANCE.GetSpeed(enemyType);
            
            headToFootOriX = -7f;
            headToFootOriY = 326f;
            // -7/343 ≈ -0.020 and 337/343 ≈ 0.983.
            headToFootX = (float)(-7) / (343);
            headToFootY = (float)(337) / (343);
            bloodToFootOriX = -9;        
            bloodToFootOriY = -389;
            
            int[] fT1 = new int[] {8,8,8,8,8,8};
            int[] fT2 = new int[] {6,6,6,6,6,6};
            int[] fT3 = new int[] {4};
            int[] fT4 = new int[] {6,6,6,6,6};
            int[] fT5 = new int[] {6,6,6,6,6};
            int[] fT6 = new int[] { 6, 6, 6 };
    
            frameTime.Add("w", fT1);
            frameTime.Add("a", fT2);
            frameTime.Add("s", fT3);
            frameTime.Add("beat", fT6);
            frameTime.Add("d", fT4);
            frameTime.Add("dieback", fT5);

            BackUPTimeFrame();

            // a, dieback and d are STAY, but only "a" is handled when it ends.
            ani.dics["a"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["dieback"] = SeperateAnimation.CAnimation.STAY;
            ani.dics["d"] = SeperateAnimation.CAnimation.STAY;
            ani.delegateSequenceEnd = delegate(string s)
              {
                  switch (s)
                  {
                      case "a":
                          ani.Play("s", SpriteAnimation.PlayMode.LOOP);
                          break;
                   }
              };

            ani.delegateSequenceSpecify = delegate(string s, int index)
              {
                  switch (s)
                  {
                      case "a":
                          if (index == 3)
                          {
                              RuntimeProfile.ZombieAttack((int)(-damage), this.transform.position, "a",this);
                          }
                          break;
                  }
              };
        }
    }

    /// <summary>
    /// No callback here reads the throw coordinates; the foot and size values are set alongside
    /// them.
    /// </summary>
    public override void setThrowPositionAndOriginalWidth()
    {
        throwPositionX = 136;
        throwPositionY = 16;
        footPositionX = 305;
        footPositionY = 635;
        originalWidth = 563;
        originalHeight = 681;
    }

    public override void setPreScales()
    {
        preScale = 0.57f;
        subPreScale = 1 / preScale;
    }

    public override void setInnerNormalScale()
    {
        innerScale = 1.4f;
        perMultiInnerScale = innerScale * preScale;
    }


}
