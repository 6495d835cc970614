/*
 * Plays a grenade screen animation and blocks new grenade clicks until it finishes.
 * ShowGrenadeScreen stores a callback and sets isShow. Update then clears isShow once ShowState is
 * reached, and allows clicks again on EmptyState. EmitParticle emits 30 particles, shakes the
 * screen and runs the stored callback at most once.
 */
using UnityEngine;
using System;

public class GrenadeControl : MonoBehaviour
{
	public ParticleSystem system;
	public Animator animator;
    private bool _canClickGrenade;
    public bool canClickGrenade { get { return _canClickGrenade; } }

    private bool _isBoolReset;
    private System.Action killAction;
	void Awake()
	{	
		_isBoolReset = true;
        _canClickGrenade = true;
	}
	
	void Update()
	{
        // Animator state is only read while a show cycle is in progress.
        if (!_isBoolReset || !_canClickGrenade)
        {
            AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);

            if (!_isBoolReset && info.IsName("ShowState"))
            {
                _isBoolReset = true;
                animator.SetBool("isShow", false);
            }

            if (_isBoolReset && !_canClickGrenade && info.IsName("EmptyState"))
            {
                _canClickGrenade = true;
            }
        }
	}
	
	void EmitParticle()
	{
		system.Emit(30);
		SingletonMonoBehaviour<InGameRoot>.instance.shaker.shakeGrenadeExplosion();
		if(killAction != null)
		{
			killAction();
			killAction = null;
		}
	}
	
	public void ShowGrenadeScreen(System.Action act)
	{
	    killAction = act;
        _isBoolReset = false;
        _canClickGrenade = false;
        animator.enabled = true;
		animator.SetBool("isShow", true);
	}
}
