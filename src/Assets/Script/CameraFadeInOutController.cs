/*
 * Gives static access to three CameraFadeInOut components, one per CFadeCamera value: Root on
 * Camera2D, Talk on TalkCamera and Video on VideoNode. Each public method first calls CheckInit,
 * which the first time finds the scene object by name, gets or adds the component, and caches it
 * in a static field. The method then forwards to that cached component, so callers need no
 * separate set-up call.
 */
using System;
using UnityEngine;

public class CameraFadeInOutController {
    public static CameraFadeInOut videoFade;
    public static CameraFadeInOut talkFade;
    public static CameraFadeInOut rootFade;

    /// <summary>
    /// Fills the cache for the given type only and leaves the other two untouched. Unity's == null
    /// is also true for a destroyed component, so a cached field whose component was destroyed (for
    /// example along with its scene) is looked up again.
    /// </summary>
    private static void CheckInit(CFadeCamera type)
    {
        switch (type)
        {
            case CFadeCamera.Root:
                if (rootFade == null)
                {
                    var rObj = GameObject.Find("Camera2D");
                    rootFade = rObj.GetComponent<CameraFadeInOut>();
                    // The component is added when it is missing, so the lookup yields a component
                    // whenever the named object exists.
                    if (rootFade == null)
                    {
                        rootFade = rObj.AddComponent<CameraFadeInOut>();
                    }
                }
                break;

            case CFadeCamera.Talk:
                if (talkFade == null)
                {
                    var rObj = GameObject.Find("TalkCamera");
                    talkFade = rObj.GetComponent<CameraFadeInOut>();
                    if (talkFade == null)
                    {
                        talkFade = rObj.AddComponent<CameraFadeInOut>();
                    }
                }
                break;

            case CFadeCamera.Video:
                if (videoFade == null)
                {
                    var vObj = GameObject.Find("VideoNode");
                    videoFade = vObj.GetComponent<CameraFadeInOut>();
                    if (videoFade == null)
                    {
                        videoFade = vObj.gameObject.AddComponent<CameraFadeInOut>();
                    }
                }
                break;
            
        }
    }

    public static CameraFadeInOut getCamera(CFadeCamera type)
    {
        CheckInit(type);
        switch (type)
        {
            case CFadeCamera.Root:
                return rootFade;

            case CFadeCamera.Talk:
                return talkFade;

            case CFadeCamera.Video:
                return videoFade;
		}

        // Reached only for a CFadeCamera value outside the three handled cases.
        return null;
    }

    public static void DoShow(CFadeCamera type, Action endLis)
    {
        CheckInit(type);
        switch (type)
        {
            case CFadeCamera.Video:
                // In() is called before endLis is stored, and the new listener replaces whatever
                // callback the component held before.
                videoFade.In();
                videoFade.endLis = endLis;
                break;

            case CFadeCamera.Root:
                rootFade.In();
                rootFade.endLis = endLis;
                break;

            case CFadeCamera.Talk:
                talkFade.In();
                talkFade.endLis = endLis;
                break;
        }
    }

    public static void DoDismiss(CFadeCamera type, Action endLis)
    {
        CheckInit(type);
        switch (type)
        {
            case CFadeCamera.Video:
                // Same as DoShow, except that it calls Out().
                videoFade.Out();
                videoFade.endLis = endLis;
                break;

            case CFadeCamera.Root:
                rootFade.Out();
                rootFade.endLis = endLis;
                break;

            case CFadeCamera.Talk:
                talkFade.Out();
                talkFade.endLis = endLis;
                break;
        }
    }

    public static CShowDismissState State(CFadeCamera type)
    {
        CheckInit(type);
        // Stays NULL when the type matches none of the cases.
        var state = CShowDismissState.NULL;
        switch (type)
        {
            case CFadeCamera.Video:
                state = videoFade.state;
                break;

            case CFadeCamera.Root:
                state = rootFade.state;
                break;

            case CFadeCamera.Talk:
                state = talkFade.state;
                break;
        }
        return state;
    }
}
