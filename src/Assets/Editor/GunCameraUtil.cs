/*
 * Runs in edit mode and play mode, placing the assigned camera at cameraPostion every frame and
 * turning it toward lookPosition once all three references are set.
 */
using UnityEngine;
[ExecuteInEditMode]
public class GunCameraUtil : MonoBehaviour
{
    public Camera usedcamera;
    public Transform lookPosition;
    public Transform cameraPostion;

    void Start()
    {

    }

    void Reset()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (usedcamera != null && cameraPostion != null && lookPosition != null)
        {

            usedcamera.transform.position = cameraPostion.position;
            usedcamera.transform.LookAt(lookPosition.position);


        }
    }

}
