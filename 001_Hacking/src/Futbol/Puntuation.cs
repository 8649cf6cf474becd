/*
 * Keeps the match scoreboard: a result image and a points label for each shot, plus goal and point
 * totals held in static fields that other classes read through static methods. IncGoal fills the
 * image at slot totalTiradas and then advances it. IncPoints, run after it for the same shot, aims
 * its labels at slot totalTiradas - 1. IncPoints hands off to IncPointsTMP, which writes the
 * label, may toggle the extra-bonus shot and counts totalPoints up over one second.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Futbol
{
    public class Puntuation : MonoBehaviour
    {
        // CONSTANTES
        const float TIME_TO_MOVE = .5f;

        /// <summary>
        /// One image per shot slot; the last slot is kept for the extra-bonus shot, because
        /// maxTiradas is set to goals.Count - 1.
        /// </summary>
        public List<Image> goals = new List<Image>();
        public List<TextMeshProUGUI> points = new List<TextMeshProUGUI>();

        public TextMeshProUGUI totalGoalsTMP;   // Total goles metidos
        public static int totalGoals;   // Total goles metidos

        public TextMeshProUGUI totalPointsTMP;  // Total puntos
        public static int totalPoints;  // Total puntos

        public static int totalTiradas; //  Total de tiradas
        private static int maxTiradas;
        /// <summary>
        /// True during the extra-bonus shot, which IncPoints scores as a multiplier on totalPoints
        /// rather than as added points.
        /// </summary>
        private static bool extraBonus;
        public Sprite correctSpr, incorrectSpr; 
        public Transform iniPositionMovementGoals;

        // OTROS
        public Button restartBtn, returnMenuBtn;
        public GameObject particleSystemSmoke;   

        // POSICION Y ESCALA FINAL, SI ES EL RESULTADO QUE HEMOS LOGRADO
        private Vector3 showPosition = Vector3.zero;
        private float showScale = 2f;

        // EFECTO TMP
        public TextMeshProUGUI totalPointsEffectTMP;


        // MONOBEHAVIOUR
        // Awake: las tiradas quedan a cero antes de que GameController.Start las lea
        void Awake()
        {
            Restart();
        }

        // METODOS PUBLICOS ESTÁTICOS
        public static int GetStars()
        {
            // Stars by goals: 0–1 gives 0, 2–3 gives 1, 4–5 gives 2, and 6 or more gives 3.
            if (totalGoals < 6)
            {
                if(totalGoals < 4)
                {
                    if(totalGoals < 2)
                    {
                        return 0;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    return 2;
                } 
            }
            else
            {
                return 3;
            } 
        }

        public static int GetLadrillos()
        {
            return totalPoints;
        }

        public static bool CanExtraBonus()
        {
            return extraBonus;
        }

        /// <summary>
        /// Sets totalTiradas to maxTiradas so IsEndedGame is true from then on, ending the regular
        /// shots early.
        /// </summary>
        public static void SetUltimaTirada()
        {
            totalTiradas = maxTiradas;
        }

        public static bool IsEndedGame()
        {
            return totalTiradas >= maxTiradas;
        }

        // METODOS PUBLICOS
        public IEnumerator IncGoal(bool isGoal, Vector3 iniPos, float timeTtoWait)
        {
            yield return new WaitForSeconds(timeTtoWait);

            // Slot images start fully transparent after Restart; alpha is set to 1 instantly
            // before the sprite is chosen.
            goals[totalTiradas].DOFade(1, 0);
            if (isGoal)
            {
                totalGoals++;
                totalGoalsTMP.text = totalGoals.ToString();

                // Añadir imagen de chuta acertada
                goals[totalTiradas].sprite = correctSpr;
            }
            else
            {
                // Añadir imagen de chuta errada
                goals[totalTiradas].sprite = incorrectSpr;
            }

            // Flies the image in from iniPos to its own current spot. The next call starts it at
            // five times its scale and shrinks it back to its size.
            MoveObjectToPosition(goals[totalTiradas].gameObject, iniPos, goals[totalTiradas].transform.position, TIME_TO_MOVE);
            ScaleObjectToValue(goals[totalTiradas].gameObject, goals[totalTiradas].transform.localScale, TIME_TO_MOVE);

            // Advanced last, so IncPoints for this same shot finds its label at totalTiradas - 1.
            totalTiradas++;
        }

        public IEnumerator IncPoints(float _points, List<GameObject> bonusTMPs, float _timeToWait)
        {
            yield return new WaitForSeconds(_timeToWait);

            int total = 0;
            // In the extra-bonus shot _points is a multiplier: 0 is treated as 1, and the
            // increment is totalPoints times (_points - 1). With totalPoints 40 and _points 3 the
            // increment is 80, giving 120; with _points 1 it is 0 and the total stays put.
            if (extraBonus)
            {
                if (_points == 0)
                    _points = 1;

                total = (int)(totalPoints * (_points - 1));
            }
            else
            {
                // The cast truncates toward zero, so 2.7 adds 2 and -2.7 subtracts 2.
                total = (int)_points;
            }

            Debug.Log($"inc: {total} | {_points}");

            if (bonusTMPs != null && bonusTMPs.Count > 0)
            {
                foreach (var _bonusTMP in bonusTMPs)
                {
                    // Each bonus label flies to this shot's points label, is reparented under it
                    // and is destroyed when the tweens end.
                    MoveObjectToPosition(_bonusTMP, _bonusTMP.transform.position, points[totalTiradas - 1].transform.position, TIME_TO_MOVE, true);
                    ScaleObjectToValue(_bonusTMP, _bonusTMP.transform.localScale, points[totalTiradas - 1].transform, TIME_TO_MOVE);
                }
            }

            // Añadir animacion TMP de puntos
            StartCoroutine(IncPointsTMP(_points, total));
        }

        IEnumerator IncPointsTMP(float _points, int _totalIncremented)
        {
            yield return new WaitForSeconds(TIME_TO_MOVE);

            // Shows the raw _points, prefixed with x in the extra-bonus shot, rather than the
            // computed increment.
            points[totalTiradas - 1].text = extraBonus ? "x" + _points.ToString() : _points.ToString();

            // Once all regular shots are used and every one was a goal, extraBonus is negated. It
            // turns on for the bonus shot, and the same check after that shot, with goals
            // unchanged, turns it off again.
            if (IsEndedGame())
            {
                if (totalGoals >= maxTiradas)
                {
                    extraBonus = !extraBonus;
                }
            }

            // Animacion de crecer el texto
            ScalePointsTextAnimation(points[totalTiradas - 1].gameObject);

            // Animacion de incrementar los puntos
            if (_totalIncremented != 0)
                StartCoroutine(TotalPointsTextAnimation(_totalIncremented));

        }


        /// <summary>
        /// Moves the single shared smoke effect to the label and shows it, then scales the label to
        /// three times its size and back over two half-second tweens.
        /// </summary>
        void ScalePointsTextAnimation(GameObject TMP)
        {
            particleSystemSmoke.transform.position = TMP.transform.position;
            particleSystemSmoke.SetActive(true);

            Vector3 iniScale = TMP.transform.localScale;
            Vector3 endScale = iniScale * 3;

            TMP.transform.DOScale(endScale, TIME_TO_MOVE).OnComplete(() =>
            {
                TMP.transform.DOScale(iniScale, TIME_TO_MOVE);
            });
        }

        IEnumerator TotalPointsTextAnimation(int _totalIncremented)
        {
            float duration = 1f; // Duración de la animación
            float elapsed = 0f;  // Tiempo transcurrido desde el inicio de la animación
            int startPoints = totalPoints; // Guardamos el valor inicial
            // Only reached with a nonzero increment, so the target is startPoints plus it; 50 and
            // -10 count down to 40.
            int targetPoints = _totalIncremented != 0 ? startPoints + _totalIncremented : startPoints - _totalIncremented; // Sumamos o restamos dependiendo del valor recibido

            while (elapsed < duration)
            {
                elapsed += Time.deltaTime;
                float t = Mathf.Clamp01(elapsed / duration); // Calculamos el progreso de la animación (valor entre 0 y 1)
                // The static total is rewritten every frame, so anything reading totalPoints
                // during this second sees an in-between value.
                totalPoints = Mathf.RoundToInt(Mathf.Lerp(startPoints, targetPoints, t)); // Actualizamos el valor de points usando Lerp
                totalPointsTMP.text = totalPoints.ToString();
                yield return null;
            }

            totalPoints = targetPoints; // Aseguramos que se alcance el valor objetivo al finalizar la animación
            totalPointsTMP.text = totalPoints.ToString();
        }

        public void SaveProgress()
        {
            // StageValues.SetScore is only called when the API is connected; otherwise nothing is
            // saved.
            int stars = GetStars();
            int ladrillos = GetLadrillos();

            if (GameController.IsApiConnected())
            {
                StageValues.SetScore(stars, ladrillos);
            }
        }

        public void ShowTableroEndGame()
        {
            transform.DOScale(showScale, TIME_TO_MOVE);
            transform.DOMove(showPosition, TIME_TO_MOVE).OnComplete(() =>
            {
                restartBtn.gameObject.SetActive(true);
                returnMenuBtn.gameObject.SetActive(true);
            });
        }

        public void Restart()
        {
            // Reiniciar imagenes de los resultados
            foreach (var item in goals)
            {
                item.DOFade(0, 0);
            }

            // Reiniciar puntuaciones parciales
            foreach (var item in points)
            {
                item.text = "";
            }

            // With six result images maxTiradas is 5: five regular shots plus one slot for the
            // extra-bonus shot.
            maxTiradas = goals.Count - 1;
            totalTiradas = 0;
            extraBonus = false;

            // Reiniciar puntuaciones de goles
            totalGoals = 0;
            totalGoalsTMP.text = totalGoals.ToString();

            // Reiniciar puntuaciones de puntos
            totalPoints = 0;
            totalPointsTMP.text = totalGoals.ToString();



        }

        void MoveObjectToPosition(GameObject gameObject, Vector3 iniPosition, Vector3 endPosition, float timeToMove, bool toRemove = false)
        {
            gameObject.transform.position = iniPosition;
            gameObject.transform.DOMove(endPosition, timeToMove).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (toRemove)
                    Destroy(gameObject);
            }) ;
        }

        void ScaleObjectToValue(GameObject gameObject, Vector3 endValue, float timeToScale)
        {
            // Starts from five times the current scale, so passing the current scale as endValue
            // makes the object shrink back to its size.
            gameObject.transform.localScale = gameObject.transform.localScale * 5;
            gameObject.transform.DOScale(endValue, timeToScale).SetEase(Ease.Linear);
        }

        void ScaleObjectToValue(GameObject gameObject, Vector3 iniValue, Transform endValue, float timeToScale)
        {
            gameObject.transform.localScale = iniValue;
            // Reparenting keeps the world transform, and the object is destroyed when the scale
            // tween finishes.
            gameObject.transform.SetParent(endValue);
            gameObject.transform.DOScale(endValue.localScale, timeToScale).SetEase(Ease.Linear).OnComplete(() =>
            {
                Destroy(gameObject);
            });
        }

        /// <summary>
        /// Reports the given stars with 0 points and returns to the main scene; when the API is not
        /// connected neither happens.
        /// </summary>
        public void SetStars(int _stars)
        {
            if (GameController.IsApiConnected())
            {
                Debug.Log("Futbol saved");

                StageValues.SetScore(_stars, 0);
                ScenesController.ReturnToMain();
            }
        }
    }
}
