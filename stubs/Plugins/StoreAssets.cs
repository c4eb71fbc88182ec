// Stand-ins for the store assets the scripts use (joystick, follow camera, car controller, minimap,
// animal controller, 2D toolkit, Google Mobile Ads, water system): the members the scripts call, no more.
using System;
using UnityEngine;

// Joystick: which transforms its two axes drive.
public class EasyJoystick : MonoBehaviour
{
    public Transform XAxisTransform;
    public Transform YAxisTransform;
}

// Car controller: the driver's input reaches the car only while canControl is set.
public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl;
}

namespace RCC.Tutorials { }

// Minimap: the object it centres on.
public class bl_MiniMap : MonoBehaviour
{
    public GameObject m_Target;
}

// Animal controller, switched on for the animal under control.
public class GUIFirstDirect : MonoBehaviour { }

public class tk2dSpriteCollectionData : MonoBehaviour { }

namespace UnityStandardAssets.Utility
{
    // Follow camera: keeps distance behind and height above the target, facing it.
    public class SmoothFollow : MonoBehaviour
    {
        public Transform target;
        public float distance = 10;
        public float height = 5;

        void LateUpdate()
        {
            if (target == null) return;
            transform.position = target.position - target.rotation * Vector3.forward * distance + Vector3.up * height;
            transform.LookAt(target);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdSize { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}

namespace LostPolygon.DynamicWaterSystem
{
    public struct Vector2Int
    {
        public int x, y;
    }

    public class DynamicWaterSolver { }
}
