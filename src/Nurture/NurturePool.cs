/*
 * Component with empty lifecycle methods and a select handler that does nothing.
 */
using UnityEngine;

namespace Nurture 
{
    public class NurturePool : MonoBehaviour
    {
        void Start()
        {
        }
        void Update()
        {
        }

        public void OnClick_Select()
        {
        }
    }
}
