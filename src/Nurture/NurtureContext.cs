using UnityEngine;

namespace Nurture 
{
    /// <summary>
    /// Holder of Nurture objects
    /// </summary>
    public class NurtureContext : MonoBehaviour
    {
        /// <summary>
        /// Assigned by NurtureSystem.Start after the animal is spawned; null until then.
        /// </summary>
        public NurtureCharacter m_Character;

        void Start()
        {
        }

        void Update()
        {
        }
    }
}
