/*
 * Keeps the football minigame's score in static counters for goals, points and shots, and animates
 * the scoreboard. IncGoal waits, then marks the shot in one of five slots. On a goal it runs
 * IncPoints, which adds the award to totalPoints at once, counts the shown total up step by step
 * through IncByTenPoints, and then does the same for any bonus labels. GetStars, GetLadrillos and
 * CanExtraBonus rate the run from totalGoals. SaveProgress, SetStars and Restart write into the
 * shared StateProgress record.
 */
using MyKitchen;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Futbol
{
    public partial class Puntuation : MonoBehaviour
    {
        /// <summary>
        /// One image per shot slot; IncGoal indexes it with totalTiradas % 5, so it needs at least
        /// five entries.
        /// </summary>
        public List<Image> goals;
        public TextMeshProUGUI totalGoalsTMP;
        /// <summary>
        /// Static, so every instance and every rating method reads the same count.
        /// </summary>
        public static int totalGoals;
        public List<TextMeshProUGUI> points;
        public TextMeshProUGUI totalPointsTMP;
        /// <summary>
        /// Receives only the whole part of each award, since IncPoints and the bonus loop cast to
        /// int.
        /// </summary>
        public static int totalPoints;
        /// <summary>
        /// Counts every recorded shot, goal or miss; modulo 5 it chooses the slot.
        /// </summary>
        public static int totalTiradas;
        public Sprite correctSpr, incorrectSpr;
        public Transform iniPositionMovementGoals;
        public Button restartBtn, returnMenuBtn;
        public GameObject particleSystemSmoke;
        public TextMeshProUGUI totalPointsEffectTMP;

        private static bool ultimaTirada;

        // Chequea que estrellas salen
        public static int GetStars()
        {            
            //Gol Perfecto
            #region 
            if (totalGoals >= 10)
                return 3;
            #endregion

            //1 estrella
            #region 
            if (totalGoals >= 4.5f && !StateProgress.actualProgression.FutbolColor.starsGained[0])
            {
                // Reached once totalGoals is 5 or more, because an int at or above 4.5 is at least
                // 5. The flag lives in the shared progress and is never cleared here, so a star
                // from an earlier run still counts below.
                StateProgress.actualProgression.FutbolColor.starsGained[0] = true;
                Debug.Log("DEntro aqui por la estrella 2");
            }

            //2 estrella
            if (((totalGoals != 0 && (float)totalPoints / totalGoals >= 2.8f) || totalGoals >= 8f) && !StateProgress.actualProgression.FutbolColor.starsGained[1])
            {                
                // An average of at least 2.8 points per goal, or 8 goals, earns this flag; e.g. 14
                // points over 5 goals is 2.8. The totalGoals != 0 test keeps the division from
                // running with zero goals.
                StateProgress.actualProgression.FutbolColor.starsGained[1] = true;
                Debug.Log("DEntro aqui por la estrella 3");                
            }
            #endregion
                        
            // Reached only with fewer than 10 goals. It counts every true flag in starsGained, not
            // only the two set above: exactly 2 returns 2, exactly 1 returns 1, and any other
            // count returns 0.
            var sizeStars = 0;
            foreach (var item in StateProgress.actualProgression.FutbolColor.starsGained)
                if (item)
                    sizeStars++;

            //2 estrellas
            #region 
            if (sizeStars == 2)
                return 2;
            #endregion

            //1 estrella
            #region 
            if (sizeStars == 1)
                return 1;
            #endregion

            //0 estrellas
            #region 
            return 0;
            #endregion
        }

        // Chequea cuantos ladrillos salen
        public static int GetLadrillos()
        {
            // 5 or more goals give 0, 3 or 4 give 1, and fewer give 2; e.g. 4 goals return 1.
            if (totalGoals >= 5)
                return 0;
            else if (totalGoals >= 3)
                return 1;
            else
                return 2;
        }

        // Dice si es para recivir un bonus extra a la hora de ganar un BinariCaptcha
        public static bool CanExtraBonus() => totalGoals >= 4;

        // Marca que se ha hecho la última tirada
        public static void SetUltimaTirada() => ultimaTirada = true;

        // Dice si la partida ha terminado
        public static bool IsEndedGame() => ultimaTirada;

        // Registra la tirada y, si es gol, suma el punto
        public IEnumerator IncGoal(bool isGoal, Vector3 iniPos, float timeTtoWait)
        {
            // The result is shown only after the caller's delay plus a further 1.5 seconds.
            yield return new WaitForSeconds(timeTtoWait + 1.5f);
            // Slot 0 to 4 within the current round of five; e.g. the seventh shot, with
            // totalTiradas at 6, uses slot 1.
            var actualTiradas = totalTiradas % 5;

            if (isGoal)
            {
                // The five icons are cleared and whitened only when a goal lands on slot 0; a miss
                // on slot 0 just overwrites that one slot.
                if (actualTiradas == 0)
                {
                    foreach (var item in goals)
                    {
                        item.sprite = null;
                        item.color = Color.white;
                    }
                }

                goals[actualTiradas].sprite = correctSpr;
                // Waits for the points animation to finish before the shot counter advances, so
                // the slot index stays fixed during it.
                yield return StartCoroutine(IncPoints(1, null, timeTtoWait));
            }
            else
                goals[actualTiradas].sprite = incorrectSpr;

            // Advances the slot for the next shot. The brick bonus below is added once, on the
            // goal that reaches each threshold.
            totalTiradas++;

            //Calculo del ladrillo como bonus
            if (isGoal && totalGoals == 5)
                ObjectManager.totalMiniGamesBonus[0] += 2;
            else if (isGoal && totalGoals == 3)
                ObjectManager.totalMiniGamesBonus[0] += 1;
        }

        // Incrementa los puntos
        public IEnumerator IncPoints(float _points, List<GameObject> bonusTMPs, float _timeToWait)
        {
            yield return new WaitForSeconds(_timeToWait);
            // Rounds to two decimals for display, e.g. 2.456 becomes 2.46, while the total
            // receives only 2.
            _points = Mathf.Round(_points * 100.0f) / 100.0f;
            // Passed by value as an int, so the counting loops never change this copy and the
            // bonus step always receives 0.
            var _totalIncremented = 0;
            // The stored total changes at once; the on-screen total catches up while
            // IncByTenPoints runs.
            totalPoints += (int)_points;
            totalPointsEffectTMP.text = _points.ToString();
            totalPointsEffectTMP.gameObject.SetActive(true);

            // Awards below one point skip the counting animation.
            if ((int)_points != 0)
                yield return StartCoroutine(IncByTenPoints(_points, _totalIncremented));

            totalPointsEffectTMP.gameObject.SetActive(false);
            totalPointsEffectTMP.text = string.Empty;

            // Bonus labels are handled only after the base award has finished counting; a null or
            // empty list skips them.
            if (bonusTMPs != null && bonusTMPs.Count != 0)
                yield return StartCoroutine(_DestroyAndIncByBonusTMPs(_totalIncremented, bonusTMPs));
        }

        // Incrementa cada 10 ms y aumenta total de puntuación
        private IEnumerator IncByTenPoints(float _points, int _totalIncremented)
        {
            // Because totalPoints already includes the award, the shown value is totalPoints minus
            // the part not yet counted; e.g. an award of 3 taking the total from 10 to 13 shows
            // 11, 12, 13. Each step waits at least one frame.
            while (_totalIncremented < (int)_points)
            {
                yield return new WaitForSeconds(0.010f);
                _totalIncremented += 1;

                totalPointsTMP.text = (totalPoints - ((int)_points - _totalIncremented))
                    .ToString();
                totalPointsEffectTMP.text = _totalIncremented
                    .ToString();
            }

            RestoreParticleSystem();
        }

        // Destroy bonus markers and increment by their value
        private IEnumerator _DestroyAndIncByBonusTMPs(int _totalIncremented, List<GameObject> bonusTMPs)
        {
            foreach (var item in bonusTMPs)
            {
                // Each label's parent must carry an InstantiateEffect; its DestroyBonusTMP is
                // called before the label's text is read.
                var effect = item.transform.parent.GetComponent<InstantiateEffect>();
                effect.DestroyBonusTMP();

                TextMeshProUGUI tmp = item.GetComponent<TextMeshProUGUI>();
                // The label text must parse as a float; float.Parse uses the current culture and
                // throws on anything else.
                var _points = float.Parse(tmp.text);
                _points = Mathf.Round(_points * 100.0f) / 100.0f;
                var _totalIncremented2 = 0;
                // As in IncPoints, only the whole part is added, but the label's full rounded
                // value is displayed.
                totalPoints += (int)_points;
                totalPointsEffectTMP.text = _points.ToString();
                totalPointsEffectTMP.gameObject.SetActive(true);

                if ((int)_points != 0)
                    yield return StartCoroutine(IncByTenPoints(_points, _totalIncremented2));

                totalPointsEffectTMP.gameObject.SetActive(false);
                totalPointsEffectTMP.text = string.Empty;
            }
        }

        // Guardar el progreso en los minijuegos        
        public void SaveProgress()
        {
            // Does anything only while the minigame is not yet marked passed, and it sets passed
            // itself, so repeated calls add at most one entry.
            if (!StateProgress.actualProgression.FutbolColor.passed)
            {
                var sizeTotalElemAntes = ObjectManager.totalMiniGamesBonus.Count;

                // Si el actual es distinto al último, se guarda en la lista
                if (StateProgress.actualProgression.FutbolColor.extraBonus != StateProgress.temp.FutbolColor.extraBonus)
                {
                    ObjectManager.totalMiniGamesBonus.Add(StateProgress.actualProgression.FutbolColor.extraBonus);

                    // A saved extra bonus also marks every star as gained.
                    for (int i = 0; i < StateProgress.actualProgression.FutbolColor.starsGained.Length; i++)
                        StateProgress.actualProgression.FutbolColor.starsGained[i] = true;

                    StateProgress.actualProgression.FutbolColor.passed = true;
                }

                var sizeTotalElem = ObjectManager.totalMiniGamesBonus.Count;

                // Si tras guardar el progreso se añade uno a la lista, entonces borra el progreso del minijuego anterior
                if (sizeTotalElemAntes != sizeTotalElem)
                    ObjectManager.indexMGDictionary--;
            }
        }

        // Setea el número total de estrellas
        public void SetStars(int _stars) => StateProgress.actualProgression.FutbolColor.starsTotal = _stars;

        // Reproduce el sonido del tablero de final de partida
        public void ShowTableroEndGame()
        {
            // Plays audioItems[5], so the shared SFXController needs at least six audio items.
            SFXController.Instance.PlayAudio(SFXController.Instance.audioItems[5]);
        }

        // Prepara los índices para volver a jugar
        public void Restart()
        {
            // Resets only these three directory indices; the static score counters are left
            // unchanged.
            StateProgress.actualProgression.FutbolColor.GameDirectories.indexBG_10 = 1;
            StateProgress.actualProgression.FutbolColor.GameDirectories.indexMusic_10 = 1;
            StateProgress.actualProgression.FutbolColor.GameDirectories.indexBall_10 = 10;
        }
    }
}
