/*
 * Drives one bonus target: it places it on a given transform, scales, moves and colour-pulses it
 * through DOTween, and holds the points or multiplier it is worth together with the label that
 * shows them. The Config overloads set the start state and launch the tweens. SetBonusPoints or
 * SetBonusMultiplier then set the value and the label, and StopActions ends the transform tweens
 * and hides the object. isCorrectZone is a flag that other code sets through SetCorrecZone and
 * reads back.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using DG.Tweening;

namespace Futbol
{
    public class Bonus : MonoBehaviour
    {
        public float bonusPoints;

        private bool isCorrectZone;
        public TextMeshPro pointsTMP;
        public float tolerancia;

        public Transform currentPos;
        public Transform nextPosToMove;
        public List<Transform> positionsList;

        public bool startsBig;
        public Vector3 iniScale;
        public Vector3 endScale;

        public bool isNegativePoints;

        public bool dynamicValue;

        #region PUBLIC METHODS

        public void SetCorrecZone(bool _isInside)
        {
            isCorrectZone = _isInside;
        }

        public bool IsOnCorrecZone()
        {
            return isCorrectZone;
        }

        public void StopActions()
        {
            // DOKill on the transform stops its scale and move tweens. The colour loop targets the
            // SpriteRenderer, so this call does not stop it.
            transform.DOKill();
            gameObject.SetActive(false);
        }

        public void Config(Transform _position, float _iniScale)
        {
            currentPos = _position;
            transform.position = currentPos.transform.position;
            iniScale = Vector3.one * _iniScale;
            transform.localScale = iniScale;
        }

        public void Config(Transform _position, Vector3 _iniScale)
        {
            currentPos = _position;
            transform.position = currentPos.transform.position;
            iniScale = _iniScale;
            transform.localScale = iniScale;
        }

        public void Config(Transform _position, Vector3 _iniScale, Vector3 _endScale, float _duracion, bool _startsBig)
        {
            currentPos = _position;
            transform.position = currentPos.transform.position;
            iniScale = _iniScale;
            endScale = _endScale;
            transform.localScale = _startsBig ? endScale : iniScale;
            transform.rotation = Quaternion.identity;
            // DOTween.Rewind by id acts on every tween with that id, not only this object's.
            // Configuring one bonus this way therefore rewinds the scale and colour tweens of all
            // bonuses set up through this overload.
            DOTween.Rewind("bonus");
            DOTween.Rewind("bonusColor");
            // startsBig picks the direction. When it is true the bonus shows endScale and shrinks
            // to iniScale; when it is false it grows from iniScale to endScale.
            transform.DOScale(_startsBig ? iniScale : endScale, _duracion).SetEase(Ease.OutSine).SetId("bonus");

            // Create a looping tween to change color
            SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
            // Killing the renderer's tweens first keeps a repeated Config from stacking a second
            // endless colour loop. The loop yoyos between the current colour and green, and each
            // half lasts _duracion / 5.
            spriteRenderer.DOKill();
            spriteRenderer.DOColor(Color.green, _duracion / 5)
                .SetLoops(-1, LoopType.Yoyo)
                .SetEase(Ease.InOutSine).SetId("bonusColor");
        }

        public void Config(List<Transform> _positions, float _duracion, float _scale)
        {
            if (_positions.Count < 1) return;

            currentPos = _positions[0];
            // The first entry is removed from the caller's own list, and positionsList keeps a
            // reference to that same shortened list. Example: [P0, P1, P2] places the bonus at P0,
            // leaves [P1, P2] and tweens it to P2. A one-item list places it at P0 with no move.
            _positions.RemoveAt(0);
            transform.position = currentPos.transform.position;
            positionsList = _positions;
            transform.localScale = Vector3.one * _scale;
            transform.rotation = Quaternion.identity;
            if (_positions.Count > 0) transform.DOMove(_positions[_positions.Count - 1].position, _duracion).SetEase(Ease.OutBack);
        }

        public void Config(List<Transform> _positions, float _duracionMove, Vector3 _iniScale, Vector3 _endScale, float _duracionScale, bool _startsBig)
        {
            if (_positions.Count < 1) return;

            //TRANSFORMACIÓN
            currentPos = _positions[0];
            // The list is handled as in the overload above, so the caller's list loses its first
            // element.
            _positions.RemoveAt(0);
            transform.position = currentPos.transform.position;
            positionsList = _positions;

            //ESCALA
            iniScale = _iniScale;
            endScale = _endScale;
            transform.localScale = _startsBig ? endScale : iniScale;
            transform.rotation = Quaternion.identity;
            transform.DOScale(_startsBig ? iniScale : endScale, _duracionScale).SetEase(Ease.OutSine);

            //POSICIÓN
            if (_positions.Count > 0) transform.DOMove(_positions[_positions.Count - 1].position, _duracionMove).SetEase(Ease.OutBack);
        }

        public void Config(Transform _position, Vector3 _iniScale, Vector3 _endScale, float _duracionScale, bool _startsBig, Quaternion _rotation)
        {
            // Unlike the other overloads, this one does not move the transform; currentPos is only
            // recorded.
            currentPos = _position;
            iniScale = _iniScale;
            endScale = _endScale;
            transform.localScale = _startsBig ? endScale : iniScale;
            transform.rotation = _rotation;
            transform.DOScale(_startsBig ? iniScale : endScale, _duracionScale).SetEase(Ease.OutSine);
        }

        public void SetBonusPoints(int _points)
        {
            //SiEsNegativo
            isNegativePoints = false;
            // Sign and magnitude are stored separately. -5 gives isNegativePoints true,
            // bonusPoints 5 and the label "-5". 5 gives a white " 5" with a leading space. 0 hides
            // the label. GetBonusPoints therefore always returns a non-negative value.
            if (_points < 0) isNegativePoints = true;

            // Set Final Points
            bonusPoints = _points;
            bonusPoints = Mathf.Abs(bonusPoints);

            // Set Debug Visible
            if (bonusPoints == 0) pointsTMP.gameObject.SetActive(false);
            else pointsTMP.gameObject.SetActive(true);

            // Set Debug Color
            if (isNegativePoints) pointsTMP.color = _points == 0 ? new Color32(207, 200, 200, 255) : new Color32(232, 69, 69, 255);
            else pointsTMP.color = Color.white;

            // Set Debug Text
            pointsTMP.text = (isNegativePoints == true ? "-" : " ") + bonusPoints;
        }

        public bool IsBonusMultiplier()
        {
            return dynamicValue;
        }

        /// <summary>
        /// Only the label changes here and bonusPoints stays as it was. A zero shows grey "X 0";
        /// any other value shows yellow.
        /// </summary>
        public void SetBonusMultiplier(float _points)
        {
            // Set Debug Color
            pointsTMP.color = _points == 0 ? new Color32(207, 200, 200, 255) : new Color32(255, 220, 0, 255);

            // Set Debug Text
            pointsTMP.text = "X " + _points;
        }

        public void SetBonusPoints(int _minPoints, int _maxPoints)
        {
            // Integer Random.Range excludes _maxPoints, so (1, 5) yields 1 to 4. Equal bounds
            // yield _minPoints.
            int finalPoints = Random.Range(_minPoints, _maxPoints);
            SetBonusPoints(finalPoints);
        }

        public float GetBonusPoints()
        {
            return bonusPoints;
        }

        public void AnimBonus()
        {
        }

        public void RestartColorAndScale()
        {
            // Sets white and unit scale directly, without touching any tween that is still
            // running.
            GetComponent<SpriteRenderer>().color = Color.white;
            transform.localScale = Vector3.one;
        }

        #endregion

        /// <summary>
        /// Deactivates the bonus after _wait seconds. As a coroutine, it stops early if the object
        /// is disabled first.
        /// </summary>
        IEnumerator DisableBonusCoroutine(float _wait)
        {
            yield return new WaitForSeconds(_wait);

            gameObject.SetActive(false);
        }
    }
}
