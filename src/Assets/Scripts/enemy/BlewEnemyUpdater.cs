/*
 * Moves a self-destructing enemy straight in and tints it once its z falls to
 * GameData.blewZPosition (state 17). At z ≤ 1 it charges the player its damage, zeroes its hp and
 * parks in state 21. The zero hp lets the base checkHpChangeToZero, which runs after MyUpdate in
 * the same frame, trigger the explosion, and state 21 tells that check the player was already
 * charged.
 */
using UnityEngine;

public class BlewEnemyUpdater : EnemyUpdater
{
    public BlewEnemyUpdater()
    {
        type = 5;
    }

    public override void onSetEnemy(AbsEnemy enemy)
    {

    }

    public override void MyUpdate()
    {
        switch (state)
        {
            case EnemyState.NORMAL:
                enemy.Move();
                enemy.calculate();
                enemy.setScaleAndPosition();

                if (enemy.leftBottomPoint.z <= GameData.blewZPosition)
                {
                    ChangeState(17);
                }
                break;
            case 17:
                enemy.SetColor(1f, 0.6f, 0.6f, 1f);
                enemy.Move();
                enemy.calculate();
                enemy.setScaleAndPosition();
                if (enemy.leftBottomPoint.z <= 1)
                {
                    enemy.isAutoIncreaseAlpha = false;
                    enemy.hp = 0;
                    // Marks the kill as not the player's, so the base death check grants no coins,
                    // experience or combo for it.
                    enemy.lastDamageFromUser = false;
                    ChangeState(21);
                    enemy.ShowCornerEffect();
                    RuntimeProfile.changeBlood(-enemy.damage);
                }
                break;
            case 21:
                break;
            case EnemyState.NORMAL_DYE:
                handleNormalDye();
                break;
        }
    }

    public override void ResetValue()
    {
        counter = 0;
        ChangeState(EnemyState.NORMAL);
        enemy.setAction(Constant.IAWalk);
    }

    public override void CutHp(float hpCut)
    {
        //ignore it
    }
}
