/*
 * Makes a UI item draggable only between BeginDrag and EndDrag. Awake caches every collider in the
 * item, adds a disabled alpha tween for FadeIn and FadeOut, keeps the widgets whose names lack
 * "tutorial", and disables the script so Update does not run. During a press, OnPress enlarges the
 * item's own collider four times and Update keeps prePosition at the current position. On release
 * the collider shrinks back and the widget color is restored. ShowStandOut moves the item's parent
 * under the top bar node and back to its saved parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CDragItem : MonoBehaviour
{
    /// <summary>
    /// Filled by GetComponentsInChildren, so it also holds this object's own collider.
    /// </summary>
    public UnityEngine.Collider[] childCollider;
    public UnityEngine.Collider collider;
    UIDragObject drag;
    public bool isDraging;
    public Vector3 prePosition;
    UIWidget[] widget;
    TweenAlphas alphas;
    public Transform savedParent;
    void Awake()
    {
        childCollider = gameObject.GetComponentsInChildren<UnityEngine.Collider>(true);
        alphas = gameObject.AddComponent<TweenAlphas>();
        alphas.enabled = false;
        collider = GetComponent<UnityEngine.Collider>();
        drag = gameObject.GetComponent<UIDragObject>();
        widget = Helper.GetComponents<UIWidget>(this.gameObject);
        enabled = false;
        List<UIWidget> widgets = new List<UIWidget>();
        for (int i = 0; i < widget.Length; i++)
        {
            if (!widget[i].name.Contains("tutorial"))
                widgets.Add(widget[i]);
        }
        widget = widgets.ToArray();
        // The original parent of the item's parent, which ShowStandOut(false) restores.
        savedParent = transform.parent.parent;
    }

    public void FadeOut(UITweener.OnFinished finished)
    {
        alphas.from = 1;
        alphas.to = 0;
        alphas.duration = .8f;
        alphas.ResetFactor();
        alphas.ResetStart();
        alphas.Play(true);
        alphas.onFinished = finished;
    }

    public void FadeIn(UITweener.OnFinished finished)
    {
        alphas.from = 0;
        alphas.to = 1;
        alphas.duration = .8f;
        alphas.ResetFactor();
        alphas.ResetStart();
        alphas.Play(true);
        alphas.onFinished = finished;
    }
    public void ShowStandOut(bool isStandOut)
    {
        if (isStandOut)
        {
            Vector3 pos = transform.localPosition;
            pos.z = -172;
            transform.localPosition = pos;
            // Moves the whole parent object under the top bar node. The item keeps its own parent
            // but sits at local z = -172.
            transform.parent.parent = SingletonMonoBehaviour<InGameRoot>.instance.topbarAdditionNode.transform;
            SingletonMonoBehaviour<InGameRoot>.instance.topbarAdditionNode.AcceptNode(this);
        }
        else
        {
            transform.parent.parent = savedParent;
            Vector3 pos = transform.localPosition;
            pos.z = 0;
            transform.localPosition = pos;
            SingletonMonoBehaviour<InGameRoot>.instance.topbarAdditionNode.RemoveNode(this);
        }
    }
    private void SetValidColor(bool valid)
    {
        if (widget == null)
        {
            Debug.LogError(transform.parent.name);
            return;
        }
        int count = widget.Length;
        for (int i = 0; i < count; i++)
        {
            if (valid)
            {
                widget[i].color = Color.white;
            }
            else
            {
                // Red tint for the invalid state; white for the valid one.
                widget[i].color = new Color(1f, .2f, .2f);
            }
        }
    }

    public void BeginDrag()
    {
        enabled = true;
        prePosition = this.transform.position;
        int length = childCollider.Length;
        for (int i = 0; i < length; i++)
        {
            // The loop also disables the item's own collider, so that collider is turned back on
            // afterwards and is the only one that receives the drag.
            childCollider[i].enabled = false;
        }
        collider.enabled = true;
        drag.enabled = true;
    }
    public void EndDrag()
    {
        enabled = false;

        // Undoes BeginDrag: child colliders go back on, and the item's own collider goes off.
        if (drag != null)
        {

            int length = childCollider.Length;
            for (int i = 0; i < length; i++)
            {
                childCollider[i].enabled = true;
            }
            collider.enabled = false;
            drag.enabled = false;
        }
    }

    public void DoDragEnd()
    {
        SetValidColor(true);
        // Any collider that is not a SphereCollider is treated as a BoxCollider. Dividing by 4
        // undoes OnPress, so a radius of 10 grows to 40 on press and returns to 10 here.
        if (collider.GetType() == typeof(SphereCollider))
        {
            SphereCollider sp = collider as SphereCollider;
            sp.radius /= 4;
        }
        else
        {
            BoxCollider bc = collider as BoxCollider;
            bc.size /= 4f;
        }
        isDraging = false;
    }

    void OnPress(bool isPress)
    {
        // Every press and every release marks the user settings dirty.
        CUserSettings.dirty = true;
        if (!isPress)
        {
            Debug.Log("prePosition " + prePosition);
            // isDraging is still true here, so this Update call copies the drop position into
            // prePosition. The next line therefore leaves the item where it was released instead
            // of snapping it back.
            Update();
            transform.position = prePosition;
            DoDragEnd();
        }
        else
        {
            prePosition = transform.position;
            if (collider.GetType() == typeof(SphereCollider))
            {
                SphereCollider sp = collider as SphereCollider;
                sp.radius *= 4;
            }
            else
            {
                BoxCollider bc = collider as BoxCollider;
                bc.size *= 4f;
            }
            isDraging = true;
        }
    }

    void Reset()
    {
        collider = GetComponent<UnityEngine.Collider>();
        // With no collider of its own, the object gets a copy of the first child collider, shifted
        // by the child's local position and scaled by the larger of its x and y scale. A child box
        // of size (1,1,0) with scale (100,50,1) gives size (100,100,0).
        if (collider == null)
        {
            // add collider
            Collider c = gameObject.GetComponentInChildren<UnityEngine.Collider>();
            if (c != null)
            {
                Type type = c.GetType();
                Vector3 pos = c.transform.localPosition;
                Vector3 s = c.transform.localScale;
                float scale = Mathf.Max(s.x, s.y);
                if (type == typeof(SphereCollider))
                {
                    SphereCollider target = gameObject.AddComponent<SphereCollider>();
                    SphereCollider temp = c as SphereCollider;
                    target.center = temp.center + pos;
                    target.radius = temp.radius * scale;
                    collider = target;
                }
                else if (type == typeof(BoxCollider))
                {
                    BoxCollider target = gameObject.AddComponent<BoxCollider>();
                    BoxCollider temp = c as BoxCollider;
                    target.center = temp.center + pos;
                    target.size = temp.size * scale;
                    collider = target;
                }
            }
        }


        UIDragObject dragObject = GetComponent<UIDragObject>();
        if (dragObject == null)
        {
            dragObject = gameObject.AddComponent<UIDragObject>();
        }
        dragObject.target = transform;
        dragObject.dragEffect = UIDragObject.DragEffect.None;
        // Starts disabled until BeginDrag turns it on.
        collider.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (isDraging) prePosition = transform.position;
    }
}
