using System;

namespace SBK_Window
{
    /// <summary>
    /// Marks a string field as a parameter of the Animator held in the named field, so the inspector
    /// can offer that animator's parameters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AnimatorParameterAttribute : Attribute
    {
        public string m_AnimatorField;

        public AnimatorParameterAttribute(string i_AnimatorField)
        {
            m_AnimatorField = i_AnimatorField;
        }
    }
}
