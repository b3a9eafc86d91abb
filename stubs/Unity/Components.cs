// Stand-in for the Unity engine: camera projection, animator parameters, particle systems,
// renderers and materials, colliders, sprites and textures. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A perspective camera of pixelWidth x pixelHeight pixels that looks along its forward axis.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int pixelWidth = 1920;
        public int pixelHeight = 1080;

        float Focal()
        {
            return pixelHeight * 0.5f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
        }

        /// <summary>
        /// x and y in pixels from the bottom left, z the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 i_Position)
        {
            Vector3 l_local = Quaternion.Inverse(transform.rotation) * (i_Position - transform.position);
            float l_focal = Focal();
            return new Vector3(pixelWidth * 0.5f + l_local.x / l_local.z * l_focal, pixelHeight * 0.5f + l_local.y / l_local.z * l_focal, l_local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 i_Position)
        {
            float l_focal = Focal();
            Vector3 l_local = new Vector3((i_Position.x - pixelWidth * 0.5f) / l_focal * i_Position.z, (i_Position.y - pixelHeight * 0.5f) / l_focal * i_Position.z, i_Position.z);
            return transform.position + transform.rotation * l_local;
        }
    }

    /// <summary>
    /// Keeps the parameters that scripts set; a trigger reads as true until it is reset.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();

        public void SetBool(string i_Name, bool i_Value)
        {
            m_Bools[i_Name] = i_Value;
        }

        public bool GetBool(string i_Name)
        {
            return m_Bools.TryGetValue(i_Name, out bool l_value) && l_value;
        }

        public void SetTrigger(string i_Name)
        {
            m_Bools[i_Name] = true;
        }

        public void ResetTrigger(string i_Name)
        {
            m_Bools[i_Name] = false;
        }

        public void SetFloat(string i_Name, float i_Value)
        {
            m_Floats[i_Name] = i_Value;
        }

        public float GetFloat(string i_Name)
        {
            return m_Floats.TryGetValue(i_Name, out float l_value) ? l_value : 0f;
        }
    }

    /// <summary>
    /// Plays from when it is added for duration seconds of game time, unless stopped.
    /// </summary>
    public class ParticleSystem : Component
    {
        public float duration = 1f;
        float m_PlayTime = Time.time;
        bool m_Stopped;

        public void Play()
        {
            m_PlayTime = Time.time;
            m_Stopped = false;
        }

        public void Stop()
        {
            m_Stopped = true;
        }

        public bool IsAlive()
        {
            return !m_Stopped && Time.time - m_PlayTime < duration;
        }
    }

    /// <summary>
    /// A material with the colour properties that its shader declares; others are ignored.
    /// </summary>
    public class Material : Object
    {
        readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Material(params string[] i_ColorProperties)
        {
            foreach (string l_property in i_ColorProperties)
            {
                m_Colors[l_property] = Color.white;
            }
        }

        public Material(Material i_Source)
        {
            name = i_Source.name;
            m_Colors = new Dictionary<string, Color>(i_Source.m_Colors);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public bool HasProperty(string i_Name)
        {
            return i_Name != null && m_Colors.ContainsKey(i_Name);
        }

        public Color GetColor(string i_Name)
        {
            return HasProperty(i_Name) ? m_Colors[i_Name] : new Color(0f, 0f, 0f, 0f);
        }

        public void SetColor(string i_Name, Color i_Color)
        {
            if (HasProperty(i_Name))
            {
                m_Colors[i_Name] = i_Color;
            }
        }
    }

    /// <summary>
    /// Reading materials gives this renderer its own copies of the shared materials, once.
    /// </summary>
    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        Material[] m_Instances;

        public Material[] materials
        {
            get
            {
                if (m_Instances == null)
                {
                    m_Instances = Array.ConvertAll(sharedMaterials, l_material => new Material(l_material));
                }
                return (Material[])m_Instances.Clone();
            }
        }
    }

    public class Collider : Component
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite : Object
    {
    }
}
