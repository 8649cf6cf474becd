/*
 * Toggles a button's selected flag on each click and tints its Image medium green when selected
 * and dark green when not; isSelected starts false unless it is set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ButtonMiniPanel1 : MonoBehaviour
    {
        public bool isSelected;
        void Start()
        {            
            GetComponent<Button>().onClick.AddListener(() => {
                ChangeState();
            });
        }

        public void ChangeState()
        {    
            isSelected = !isSelected;
            if(!isSelected)
            {
                GetComponent<Image>().color = Utilidades.darkGreen;
            }
            else
            {            
                GetComponent<Image>().color = Utilidades.mediumGreen;
            }
        }
    }
}
