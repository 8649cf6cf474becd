/*
 * Info display with title and text TextMeshPro labels, an initMessage and four flags, pan1B to
 * pan4B, which SerPanelsInfo receives as four booleans in the same numbered order.
 */
using TMPro;
using UnityEngine;
using Hacking;

namespace Hacking
{
    public class Info : MonoBehaviour
    {
        public TextMeshProUGUI title;
        public TextMeshProUGUI text;
        public string initMessage;
        public bool pan1B;
        public bool pan2B;
        public bool pan3B;
        public bool pan4B;

        public void StartInfoSystem()
        {
                    
        }
        public void UpdateMessage()
        {
                    
        }

        public void SerPanelsInfo(bool pn1, bool pn2, bool pn3, bool pn4)
        {
     
        }
    }
}
