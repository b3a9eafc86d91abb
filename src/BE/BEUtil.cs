/*
 * Keeps a shared list of highlighted GameObjects whose eligible child materials pulse between an
 * original gray and a highlight gray, plus static helpers to find a child by slash path and to
 * tint a renderer's materials. SetHighlight builds a HighlightInfo, whose Init picks the materials
 * and sets them to the base color. Every BEUtil Update then advances each entry one frame, and
 * SetHighlight(false) restores the colors through Deactivate and drops the entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace BE
{
    //Control de meshes
    public class BEUtil : MonoBehaviour
    {
        /// <summary>
        /// Static, so it is shared by every BEUtil instance and by the static SetHighlight calls;
        /// each active BEUtil instance steps every entry once per frame.
        /// </summary>
        private static List<HighlightInfo> m_Highlighted = new List<HighlightInfo>();

        /// <summary>
        /// Entries whose GameObject was destroyed compare equal to null under Unity's equality, so
        /// they are dropped instead of updated, at most one per frame.
        /// </summary>
        void Update()
        {
            foreach (var info in m_Highlighted)
            {
                if (info.m_HighlightGo != null)
                    info.Update();
                else
                {
                    // Removing an item ends the foreach enumerator, so the loop must stop here;
                    // any further dead entries are removed on later frames.
                    m_Highlighted.Remove(info);
                    break;
                }
            }
        }

        /// <summary>
        /// Walks the path one segment at a time with Transform.Find, so "A/B" finds child A of go
        /// and then child B of A; an empty path returns go itself.
        /// </summary>
        public static GameObject GetObject(GameObject go, string path)
        {
            GameObject goFind = go;
            if (!string.Equals(path, string.Empty))
            {
                string[] split = path.Split(new char[] { '/' });
                for (int index = 0; index < split.Length; index++)
                {
                    goFind = goFind.transform.Find(split[index]).gameObject;
                    if (index == split.Length - 1)
                        break;
                }
            }
            return goFind;
        }

        /// <summary>
        /// Sets the main color of every material on go's own Renderer, not on its children.
        /// </summary>
        public static void SetObjectColor(GameObject go, Color color)
        {
            if (go == null)
                return;
            for (int j = 0; j < go.GetComponent<Renderer>().materials.Length; j++)
            {
                go.GetComponent<Renderer>().materials[j].color = color;
            }
        }

        /// <summary>
        /// Same as above, but writes the named shader color property.
        /// </summary>
        public static void SetObjectColor(GameObject go, string propertyName, Color color)
        {
            if (go == null)
                return;
            for (int j = 0; j < go.GetComponent<Renderer>().materials.Length; j++)
            {
                go.GetComponent<Renderer>().materials[j].SetColor(propertyName, color);
            }
        }

        /// <summary>
        /// Highlights only gray materials, pulsing between 0.5 and 0.75 gray.
        /// </summary>
        public static void SetHighlight(bool bActive, GameObject go, string propertyName)
        {
            SetHighlight(bActive, go, propertyName, false, new Color(0.5f, 0.5f, 0.5f, 1f), new Color(0.75f, 0.75f, 0.75f, 1f));
        }

        /// <summary>
        /// Activating a GameObject that is already in the list does nothing, so the first call's
        /// settings stay in effect.
        /// </summary>
        public static void SetHighlight(bool bActive, GameObject go, string propertyName, bool i_ForceGray, Color i_OrgColor, Color i_HighLight)
        {
            if (bActive)
            {
                foreach (var info in m_Highlighted)
                {
                    if (info.m_HighlightGo == go)
                    {
                        return;
                    }
                }

                HighlightInfo infoHL = new HighlightInfo();
                infoHL.m_HighlightProperty = propertyName;
                infoHL.m_ForceGray = i_ForceGray;
                infoHL.m_HighlightGo = go;
                infoHL.m_OriginalColor = i_OrgColor;
                infoHL.m_Highlightolor = i_HighLight;
                // Init must run before the entry is added so that Update never sees an empty
                // material selection.
                infoHL.Init();
                m_Highlighted.Add(infoHL);
            }
            else
            {
                // Only the first entry for go is restored and removed, and the loop stops at once
                // because the list changed.
                foreach (var info in m_Highlighted)
                {
                    if (info.m_HighlightGo == go)
                    {
                        info.Deactivate();
                        m_Highlighted.Remove(info);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Per-object pulse state: which materials animate, the two gray levels, and the current
        /// color and direction.
        /// </summary>
        private class HighlightInfo
        {
            /// <summary>
            /// Seconds for one half of the pulse, from original to highlight or back.
            /// </summary>
            public float m_DecrementTimer = .75f;
            /// <summary>
            /// True while the color moves from the original toward the highlight level, false while
            /// it returns.
            /// </summary>
            public bool m_HighlightDecrement = true;
            public GameObject m_HighlightGo;
            public string m_HighlightProperty;

            public List<Material> m_Highlight_renderer = new List<Material>();

            public bool m_ForceGray;
            public Color m_OriginalColor = new Color(0.5f, 0.5f, 0.5f, 1f);
            public Color m_Highlightolor = new Color(0.75f, 0.75f, 0.75f, 1f);
            public Color m_CurrentColor;

            public void Init()
            {
                m_Highlight_renderer = new List<Material>();
                m_Highlight_renderer = new List<Material>();
                Renderer[] renderers = m_HighlightGo.GetComponentsInChildren<Renderer>();
                m_CurrentColor = m_OriginalColor;
                m_HighlightDecrement = true;
                for (int i = 0; i < renderers.Length; i++)
                {
                    if (renderers[i].name.Contains("Grid"))
                        continue;

                    for (int j = 0; j < renderers[i].materials.Length; j++)
                    {
                        bool bOk = false;
                        // A material qualifies when _Color or the highlight property is a
                        // non-black color whose red equals green, which is a rough gray test;
                        // forcing gray takes every material.
                        if (renderers[i].materials[j].HasProperty("_Color") && renderers[i].materials[j].GetColor("_Color").r != 0.0f &&
                            renderers[i].materials[j].GetColor("_Color").r == renderers[i].materials[j].GetColor("_Color").g)
                        {
                            bOk = true;
                        }

                        if (renderers[i].materials[j].HasProperty(m_HighlightProperty) && renderers[i].materials[j].GetColor(m_HighlightProperty).r != 0.0f &&
                            renderers[i].materials[j].GetColor(m_HighlightProperty).r == renderers[i].materials[j].GetColor(m_HighlightProperty).g)
                        {
                            bOk = true;
                        }

                        if (m_ForceGray)
                        {
                            bOk = true;
                        }

                        if (bOk)
                        {
                            m_Highlight_renderer.Add(renderers[i].materials[j]);
                        }
                    }
                }
                // Starts every chosen material at the original color, so the first pulse begins
                // from that level.
                for (int i = 0; i < m_Highlight_renderer.Count; i++)
                {
                    m_Highlight_renderer[i].SetColor(m_HighlightProperty, m_OriginalColor);
                    m_Highlight_renderer[i].SetColor("_Color", m_OriginalColor);
                }

            }

            /// <summary>
            /// Scans the children again rather than using the stored list, and resets any material
            /// that passes the same gray test; animated materials still pass, because Update keeps
            /// r, g and b equal.
            /// </summary>
            public void Deactivate()
            {
                Renderer[] renderers = m_HighlightGo.GetComponentsInChildren<Renderer>();

                for (int i = 0; i < renderers.Length; i++)
                {
                    if (renderers[i].name.Contains("Grid"))
                        continue;

                    for (int j = 0; j < renderers[i].materials.Length; j++)
                    {
                        if ((!renderers[i].materials[j].HasProperty("_Color") || renderers[i].materials[j].GetColor("_Color").r == 0.0f ||
                             renderers[i].materials[j].GetColor("_Color").r != renderers[i].materials[j].GetColor("_Color").g) &&
                            (!renderers[i].materials[j].HasProperty(m_HighlightProperty) || renderers[i].materials[j].GetColor(m_HighlightProperty).r == 0.0f ||
                             renderers[i].materials[j].GetColor(m_HighlightProperty).r != renderers[i].materials[j].GetColor(m_HighlightProperty).g))
                            continue;
                        
                        renderers[i].materials[j].SetColor(m_HighlightProperty, m_OriginalColor);
                        renderers[i].materials[j].SetColor("_Color", m_OriginalColor);
                    }
                }
            }

            /// <summary>
            /// With the defaults (original 0.5, highlight 0.75, timer 0.75) the step is (0.5 -
            /// 0.75) / 0.75 * dt, so red rises by about 0.333 per second. It reaches 0.75 after
            /// 0.75 s, clamps there and turns around, giving a 1.5 s cycle. Only red is tested,
            /// green and blue copy it, and alpha keeps the original's value.
            /// </summary>
            public void Update()
            {
                if (m_HighlightDecrement)
                {
                    m_CurrentColor.r = m_CurrentColor.g = m_CurrentColor.b = m_CurrentColor.r - (m_OriginalColor.r - m_Highlightolor.r) / m_DecrementTimer * Time.deltaTime;
                    if ((m_CurrentColor.r >= m_Highlightolor.r && m_Highlightolor.r > m_OriginalColor.r) ||
                        (m_CurrentColor.r <= m_Highlightolor.r && m_Highlightolor.r < m_OriginalColor.r))
                    {
                        m_CurrentColor.r = m_CurrentColor.g = m_CurrentColor.b = m_Highlightolor.r;
                        m_HighlightDecrement = false;
                    }
                }
                else
                {
                    m_CurrentColor.r = m_CurrentColor.g = m_CurrentColor.b = m_CurrentColor.r + (m_OriginalColor.r - m_Highlightolor.r) / m_DecrementTimer * Time.deltaTime;
                    if ((m_CurrentColor.r <= m_OriginalColor.r && m_Highlightolor.r > m_OriginalColor.r) ||
                       (m_CurrentColor.r >= m_OriginalColor.r && m_Highlightolor.r < m_OriginalColor.r))
                    {
                        m_CurrentColor.r = m_CurrentColor.g = m_CurrentColor.b = m_OriginalColor.r;
                        m_HighlightDecrement = true;                        
                    }
                }
                // Writes both the chosen property and _Color, matching the two properties the
                // selection tested.
                for (int i = 0; i < m_Highlight_renderer.Count; i++)
                {
                    m_Highlight_renderer[i].SetColor(m_HighlightProperty, m_CurrentColor);
                    m_Highlight_renderer[i].SetColor("_Color", m_CurrentColor);
                }
            }
        }
    }
}
