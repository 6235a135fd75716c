/*
 * Gives static access to the Camera and Transform of the scene's GuiCamera object, found on first
 * use and cached, and maps screen positions to 2D world points through that camera.
 */
using UnityEngine;

namespace TouchControlsKit.Utils
{
    [RequireComponent(typeof(Camera))]
    public sealed class GuiCamera : MonoBehaviour
    {
        private static Camera myCamera = null;
        private static Transform myTransform;

        public static Camera guiCamera
        {
            get
            {
                // Unity's overloaded bool check is also false once the cached camera is destroyed,
                // so the search then runs again.
                if (!myCamera)
                {
                    myCamera = FindObjectOfType<GuiCamera>().GetComponent<Camera>();
                }
                return myCamera;
            }
        }

        public static Transform guiCameraTransform
        {
            get
            {
                if (!myTransform)
                {
                    myTransform = FindObjectOfType<GuiCamera>().transform;
                }
                return myTransform;
            }
        }

        public static Vector2 ScreenToWorldPoint(Vector2 position)
        {
            // Dropping z returns only x and y.
            return (Vector2)guiCamera.ScreenToWorldPoint(position);
        }
    }
}
