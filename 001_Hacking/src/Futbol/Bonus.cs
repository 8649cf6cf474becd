/*
 * A 2D game target that carries a point value or a multiplier, can ping-pong its scale between two
 * vectors, and can loop through a list of waypoints every frame. One Config overload places it and
 * picks its motion mode, and each overload ends by saving the starting colour, scale and child
 * TextMeshPro so RestartColorAndScale can return to them later. SetBonusPoints or
 * SetBonusMultiplier then sets the value, tint, text and sorting order. The range overload also
 * makes the value follow the current scale while scaling runs. Trigger enter and exit pass this
 * object to a Mirilla found in the collider's parents, and AnimBonus tints it green or red after a
 * delay.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Futbol
{
    public class Bonus : MonoBehaviour
    {
        /// <summary>
        /// Only SetBonusMultiplier sets this, and nothing here sets it back to false.
        /// </summary>
        private bool isBonusMultiplier;//es un multiplicador de bonus
        /// <summary>
        /// Holds either points or a multiplier factor, depending on which setter ran last; when
        /// dynamicValue is on, Update overwrites it every frame that scaling runs.
        /// </summary>
        public float bonusPoints;//puntos de boonus a añadir
        public TextMeshPro pointsTMP;

        private Vector3 originalScale;
        private Color originalColor;

        [Header("Movement")]
        private bool moving;
        public Transform currentPos;
        public Transform nextPosToMove;
        private float tiempoTranscurridoMoviendo;
        /// <summary>
        /// Must stay above zero: t is clamped to 1, so the object lands exactly on the target and
        /// the distance reaches 0, which only counts as arrival when 0 &lt; tolerancia.
        /// </summary>
        public float tolerancia = 0.01f;
        public List<Transform> positionsList;
        /// <summary>
        /// Index of the waypoint being approached; the Config overloads set it to 1 because the
        /// first leg always runs from element 0 to element 1.
        /// </summary>
        private int indexListMovement = 1;
        /// <summary>
        /// Seconds per leg between two waypoints, not for the whole route.
        /// </summary>
        private float duracionMovimiento = 5;//Recorrido entre puntos

        /// <summary>
        /// Only SetCorrecZone writes this; nothing in this class reads it apart from
        /// IsOnCorrecZone.
        /// </summary>
        private bool isOnCorrectZone = false;
        [Header("Scaling")]
        private float duracionScale = 5;
        private float tiempoTranscurridoEscalando;
        private bool scaling;
        public bool startsBig;
        /// <summary>
        /// True while the current half-cycle grows from iniScale to endScale, false while it
        /// shrinks back.
        /// </summary>
        private bool uppingScaling = true;
        public Vector3 iniScale = new Vector3(10f, 10f, 10f);
        public Vector3 endScale = new Vector3(40f, 40f, 40f);

        [Header("Colors")]
        Color redOriginal = new Color(0.7132075f, 0.2205102f, 0.2031969f, 0.9019608f);
        Color blueOriginal = new Color(0.3f, 0.6f, 0.8f, 0.9019608f);
        Color redWrong = new Color(0.9f, 0.1f, 0.1f, 0.9019608f);
        Color greenCorrect = new Color(0.1f, 0.9f, 0.1f, 0.9019608f);

        public bool isNegativePoints;


        /// <summary>
        /// Set only by the range SetBonusPoints and used by the dynamic value recalculation in
        /// Update.
        /// </summary>
        private int minValue;
        private int maxValue;
        public bool dynamicValue;//Si cambia de valor en funcion de su posicion

        public void SetCorrecZone(bool _isInside)
        {
            isOnCorrectZone = _isInside;
        }
        public bool IsOnCorrecZone()
        {
            return isOnCorrectZone;
        }

        void Update()
        {
            if (moving)
            {
                //Movimiento en PingPong
                tiempoTranscurridoMoviendo += Time.deltaTime;
                // Lerps from the live positions of both Transforms, so waypoints that move are
                // followed; with duracionMovimiento 5, after 2.5 s t is 0.5 and the object is
                // halfway.
                float t = Mathf.Clamp01(tiempoTranscurridoMoviendo / duracionMovimiento);
                transform.position = Vector3.Lerp(currentPos.position, nextPosToMove.position, t);
                if (Vector3.Distance(transform.position, nextPosToMove.position) < tolerancia)
                {
                    transform.position = nextPosToMove.position;
                    //Empieza a ciclar con su Index
                    currentPos = positionsList[indexListMovement];
                    tiempoTranscurridoMoviendo = 0;
                    indexListMovement++;
                    if (indexListMovement >= positionsList.Count)
                    {
                        indexListMovement = 0;
                    }
                    nextPosToMove = positionsList[indexListMovement];
                }
            }
            if (scaling)
            {
                tiempoTranscurridoEscalando += Time.deltaTime;
                float scaleT = Mathf.Clamp01(tiempoTranscurridoEscalando / duracionScale);

                // With uppingScaling true this half-cycle goes iniScale→endScale, otherwise
                // endScale→iniScale.
                Vector3 currentScaleLatencia = uppingScaling ? iniScale : endScale;
                Vector3 nextScaleLatencia = uppingScaling ? endScale : iniScale;

                transform.localScale = Vector3.Lerp(currentScaleLatencia, nextScaleLatencia, scaleT);

                // Any time past the end of the half-cycle is dropped when the timer resets, so
                // each half-cycle restarts exactly at its starting scale.
                if (scaleT >= 1.0f)
                {
                    uppingScaling = !uppingScaling;
                    tiempoTranscurridoEscalando = 0f;
                }


                // Reads only the x component of the scale. Example: iniScale.x 10, endScale.x 40
                // and current x 25 give a factor of 0.5; with min 10 and max 50 that is 30, and
                // 30/5 = 6 gives 30 points. Only bonusPoints and the text change here; tint, layer
                // and sorting order keep what the range SetBonusPoints chose from minValue.
                if (dynamicValue)
                {
                    // Calcula la interpolación entre iniScale y endScale según la escala actual  
                    float scaleFactor = Mathf.InverseLerp(iniScale.x, endScale.x, transform.localScale.x);

                    // Ajusta el valor con base en minValue y maxValue  
                    float interpolatedValue = Mathf.Lerp(minValue, maxValue, scaleFactor);

                    // Redondea a múltiplos de 5  
                    bonusPoints = Mathf.RoundToInt(interpolatedValue / 5) * 5;

                    // Actualiza el texto de TMP  
                    pointsTMP.text = bonusPoints.ToString();
                }
            }
        }

        /// <summary>
        /// Freezes the current position and scale; only another Config call turns motion back on.
        /// </summary>
        public void StopActions()
        {
            moving = false;
            scaling = false;
        }

        //Fijo
        public void Config(Transform _position, float _iniScale)//Fijo con su scale
        {
            // Fixed placement with a uniform scale. The moving and scaling flags are left
            // untouched, so motion set by an earlier Config keeps running.
            transform.position = _position.position;
            transform.localScale = new Vector3(_iniScale, _iniScale, _iniScale);
            SaveColorScaleAndTMP();
        }

        public void Config(Transform _position, Vector3 _iniScale)//Fijo con su scale
        {
            transform.position = _position.position;
            transform.localScale = _iniScale;
            SaveColorScaleAndTMP();
        }

        /// <summary>
        /// Scale ping-pong in place; startsBig starts at endScale and shrinks first, otherwise it
        /// starts at iniScale and grows.
        /// </summary>
        public void Config(Transform _position, Vector3 _iniScale, Vector3 _endScale, float _duracion, bool _startsBig)//Pingpong
        {
            transform.position = _position.position;
            iniScale = _iniScale;
            endScale = _endScale;
            startsBig = _startsBig;
            if (startsBig)
            {
                transform.localScale = endScale;
                uppingScaling = false;
            }
            else
            {
                transform.localScale = iniScale;
                uppingScaling = true;
            }
            duracionScale = _duracion;
            scaling = true;
            SaveColorScaleAndTMP();

        }

        public void Config(List<Transform> _positions, float _duracion, float _scale)//Movimiento
        {
            // The list is copied, so later changes to the caller's list do not change the route.
            // It needs at least two entries, or index 1 is out of range.
            positionsList = new List<Transform>(_positions);
            currentPos = positionsList[0];
            transform.position = positionsList[0].position;
            indexListMovement = 1;
            nextPosToMove = positionsList[indexListMovement];
            duracionMovimiento = _duracion;
            transform.localScale = new Vector3(_scale, _scale, _scale);
            moving = true;
            SaveColorScaleAndTMP();
        }


        /// <summary>
        /// Combines waypoint looping with scale ping-pong; the two use separate timers and
        /// durations, so the cycles drift relative to each other.
        /// </summary>
        public void Config(List<Transform> _positions, float _duracionMove, Vector3 _iniScale, Vector3 _endScale, float _duracionScale, bool _startsBig)//Movimiento pingpong + scale
        {
            positionsList = new List<Transform>(_positions);
            currentPos = positionsList[0];
            transform.position = positionsList[0].position;
            indexListMovement = 1;
            nextPosToMove = positionsList[indexListMovement];
            duracionMovimiento = _duracionMove;
            iniScale = _iniScale;
            endScale = _endScale;
            startsBig = _startsBig;
            if (startsBig)
            {
                transform.localScale = endScale;
                uppingScaling = false;
            }
            else
            {
                transform.localScale = iniScale;
                uppingScaling = true;
            }
            duracionScale = _duracionScale;
            moving = true;
            scaling = true;
            SaveColorScaleAndTMP();
        }

        public void Config(Transform _position, Vector3 _iniScale, Vector3 _endScale, float _duracionScale, bool _startsBig, Quaternion _rotation)//Pingpong
        {
            transform.position = _position.position;
            iniScale = _iniScale;
            endScale = _endScale;
            startsBig = _startsBig;
            // Same as the other in-place ping-pong overload but also sets the local rotation.
            transform.localRotation = _rotation;
            if (startsBig)
            {
                transform.localScale = endScale;
                uppingScaling = false;
            }
            else
            {
                transform.localScale = iniScale;
                uppingScaling = true;
            }
            duracionScale = _duracionScale;
            scaling = true;
            SaveColorScaleAndTMP();
        }

        /// <summary>
        /// Needs a SpriteRenderer on this object. Because it runs after the scale is set,
        /// originalScale is the starting scale, which is endScale when startsBig is on.
        /// </summary>
        private void SaveColorScaleAndTMP()
        {
            originalColor = GetComponent<SpriteRenderer>().color;
            originalScale = transform.localScale;
            pointsTMP = GetComponentInChildren<TextMeshPro>();
        }


        //#########################################
        public void SetBonusPoints(int _points)
        {
            // Picks the sorting order from the value: at or below 0 it uses order 4, sets the
            // Obstruction layer and marks the bonus negative; 1–29 uses 3, 30–39 uses 2, and 40 or
            // more uses 1. Example: 35 gives order 2, a blue tint and the text "35". pointsTMP
            // must already be set by a Config call or in the Inspector.
            bonusPoints = _points;
            SyncTextWithSpriteLayer text = GetComponentInChildren<SyncTextWithSpriteLayer>();
            if (bonusPoints <= 0)//Negativo
            {
                isNegativePoints = true;
                gameObject.layer = LayerMask.NameToLayer("Obstruction");
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(4);
                }
            }
            else if (bonusPoints < 30)//Meh
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(3);
                }
            }
            else if (bonusPoints < 40)//Meh+
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(2);
                }
            }
            else//Positivo para sumar pasta
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(1);
                }
            }

            //Color y texto
            if (bonusPoints <= 0)//Negativo
            {
                GetComponent<SpriteRenderer>().color = redOriginal;
                pointsTMP.text = bonusPoints.ToString();
            }
            else
            {
                GetComponent<SpriteRenderer>().color = blueOriginal;
                pointsTMP.text = bonusPoints.ToString();
            }
        }

        public bool IsBonusMultiplier()
        {
            return isBonusMultiplier;
        }

        public void SetBonusMultiplier(float _points)
        {
            // Bands for multipliers: at or below 1 it uses order 4, the Obstruction layer and the
            // negative mark; 2 or more uses 3; 1.5 up to 2 uses 2; and values between 1 and 1.5
            // use 1. Example: 1.25 gives order 1, blue, and the text "x1.25". At or below 1 the
            // text is empty and the tint is red.
            isBonusMultiplier = true;
            bonusPoints = _points;
            SyncTextWithSpriteLayer text = GetComponentInChildren<SyncTextWithSpriteLayer>();
            if (bonusPoints <= 1)//Negativo
            {
                isNegativePoints = true;
                gameObject.layer = LayerMask.NameToLayer("Obstruction");
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(4);
                }
            }
            else if (bonusPoints >= 2)//TopMultiplier
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(3);
                }
            }
            else if (bonusPoints >= 1.5)//Meh+ 
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(2);
                }
            }
            else//Positivo para sumar pasta
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(1);
                }
            }

            //Color y Text Format
            if (bonusPoints > 1)
            {
                pointsTMP.text = "x" + bonusPoints.ToString();
                GetComponent<SpriteRenderer>().color = blueOriginal;
            }
            else
            {
                pointsTMP.text = "";
                GetComponent<SpriteRenderer>().color = redOriginal;
            }
        }

        public void SetBonusPoints(int _minPoints, int _maxPoints)
        {
            // Bands are chosen from _minPoints alone. The negative test here is < 0 while the tint
            // test is <= 0, so a minimum of 0 gets order 3 and keeps its layer, but is tinted red
            // with the text "0". The shown value only moves afterwards if scaling is running.
            minValue = _minPoints;
            maxValue = _maxPoints;

            dynamicValue = true;
            bonusPoints = _minPoints;
            SyncTextWithSpriteLayer text = GetComponentInChildren<SyncTextWithSpriteLayer>();
            if (bonusPoints < 0)//Negativo
            {
                isNegativePoints = true;
                gameObject.layer = LayerMask.NameToLayer("Obstruction");
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(4);
                }
            }
            else if (bonusPoints < 30)//Meh
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(3);
                }
            }
            else if (bonusPoints < 40)//Meh+
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(2);
                }
            }
            else//Positivo para sumar pasta
            {
                if (text != null)
                {
                    text.ConfigSpriteLayerSpecificSortingOrder(1);
                }
            }

            //Color y texto
            if (bonusPoints <= 0)//Negativo
            {
                GetComponent<SpriteRenderer>().color = redOriginal;
                pointsTMP.text = bonusPoints.ToString();
            }
            else
            {
                GetComponent<SpriteRenderer>().color = blueOriginal;
                pointsTMP.text = bonusPoints.ToString();
            }
        }
        public float GetBonusPoints()
        {
            return bonusPoints;
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            // The Mirilla is looked up in the collider's parents, so a hit on any child collider
            // of the crosshair still registers this bonus.
            if (collision.GetComponentInParent<Mirilla>())
            {
                collision.GetComponentInParent<Mirilla>().SetBonus(this);
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.GetComponentInParent<Mirilla>())
            {
                // The same lookup on exit removes this bonus from the Mirilla it entered.
                collision.GetComponentInParent<Mirilla>().RemoveBonus(this);
            }
        }

        public void AnimBonus()
        {
            // The color change starts 0.5 s after the call and then tweens over 0.75 s.
            StartCoroutine(PuntosAnimButton(.5f));
        }
        IEnumerator PuntosAnimButton(float _wait)
        {
            yield return new WaitForSeconds(_wait);

            // Depends on isNegativePoints as set by the last setter; once true it stays true, so
            // the bonus always turns red.
            if (isNegativePoints)
            {
                GetComponent<SpriteRenderer>().DOColor(redWrong, .75f);
                yield break;
            }
            else
            {
                GetComponent<SpriteRenderer>().DOColor(greenCorrect, .75f);
            }
        }

        public void RestartColorAndScale()
        {
            // A zero-length DOTween colour tween puts back the colour saved at Config time.
            // Position, motion flags and the bonus value are not reset.
            GetComponent<SpriteRenderer>().DOColor(originalColor, 0f);
            transform.localScale = originalScale;
        }
    }
}
