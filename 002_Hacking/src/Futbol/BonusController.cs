/*
 * Holds the scene's bonus shape objects and one list of position transforms per bonus screen,
 * named after the 24 values of GameController.PantallaBonus. GameController activates this object
 * when the bonus phase starts and passes it to Mirilla. GamePanel deactivates it on time-out and
 * at game end.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System.Collections;

namespace Futbol
{
    public class BonusController : MonoBehaviour
    {
        public Bonus bonusCircle;
        public Bonus bonusSquare;
        public Bonus bonusRectangle;
        public Bonus bonusTriangle;
        public Bonus bonusTriangleVentana;
        public Bonus barreraVentana;
        public Bonus barreraVentanaTriangle;

        [Header("Posiciones Pantallas")]
        public List<Transform> positions_A1;
        public List<Transform> positions_B1;
        public List<Transform> positions_C1;
        public List<Transform> positions_D1;
        public List<Transform> positions_E1;
        public List<Transform> positions_F1;

        public List<Transform> positions_A2;
        public List<Transform> positions_B2;
        public List<Transform> positions_C2;
        public List<Transform> positions_D2;
        public List<Transform> positions_E2;
        public List<Transform> positions_F2;

        public List<Transform> positions_A3;
        public List<Transform> positions_B3;
        public List<Transform> positions_C3;
        public List<Transform> positions_D3;
        public List<Transform> positions_E3;
        public List<Transform> positions_F3;

        public List<Transform> positions_A4;
        public List<Transform> positions_B4;
        public List<Transform> positions_C4;
        public List<Transform> positions_D4;
        public List<Transform> positions_E4;
        public List<Transform> positions_F4;

        #region PUBLIC METHODS

        public void ConfigButtonBonus()
        {

        }

        /// <summary>
        /// Starts a coroutine that waits _time seconds and then one more frame; nothing else
        /// happens when it finishes.
        /// </summary>
        public void RemoveCurrentBonus(int _time)
        {
            StartCoroutine(WaitRemoveTime(_time));
        }

        public void StopBonusActions()
        {
        }
        #endregion

        #region PRIVATE METHODS

        IEnumerator WaitRemoveTime(int _time)
        {
            yield return new WaitForSeconds(_time);
            yield return null;
        }
        #endregion

    }
}
