using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Futbol
{
    public class Mirilla : MonoBehaviour
    {
        public enum Mode
        {
            Barra_Y_Flecha,
            Solo_Flecha,
            Cono_Cruceta,
            Cono_Flecha,
            Flechas_Porteria,
            Medidores_Pelota
        }

        public Mode mode;

        [Header("Mirilla")]
        public GameObject mirilla;
        public Transform limitTop, limitDown, limitLeft, limitRight;
        private bool movingFuerza = false, movingDirection = false;
        private Vector3 iniPosMirilla;

        public GameObject sphereArrow;

        // Yo lo agrupo aquí, porque en realidad es la misma imagen para los 2 tipos
        public GameObject conoFuerza;
        public MeshRenderer conoGreen;

        [Header("Barra_Y_Flecha - Solo_Flecha")]
        public Image flechaFuerza;
        public GameObject flechaFuerzaMeshRend;
        private bool incrementSliderValue = true;
        private float velocity = 3;
        private float limitLeftSphereArrow = -6.5f, limitRightSphereArrow = 6.5f;

        [Header("Solo_Flecha")]
        private float minScaleX = 7f, maxScaleX = 35f;

        [Header("Cono_Cruceta")]
        private float maxRotateCross = 7.75f, minRotateCross = 3.36f;
        private float minPosYCross = -1.15f, maxPosYCross;

        [Header("Cono_Cruceta - Cono_Flecha")]
        public GameObject cross;

        [Header("Flechas_Porteria")]
        public GameObject flechaPorteriaLeft;
        public GameObject flechaPorteriaUp;

        [Header("Medidores_Pelota")]
        public GameObject indicadorFuerza;
        public GameObject barraFuerza;
        public GameObject indicadorDireccion;
        public GameObject barraDireccion;
        private float minPosFuerzaIndicador = -1.5f, maxPosFuerzaIndicador = 1.5f;
        private float minPosDireccionIndicador = -1.5f, maxPosDireccionIndicador = 1.5f;

        [Header("Bonus")]
        public List<Bonus> bonus;
        private List<GameObject> bonusTMPsToMove = new List<GameObject>();

        [Header("Mask de Obstáculos")]
        public LayerMask obstructionMask;

        private BonusVisibilityChecker visibilityChecker;

        void Awake()
        {
            obstructionMask = LayerMask.GetMask("Obstruction");
            visibilityChecker = new BonusVisibilityChecker(obstructionMask);
        }

        // Update is called once per frame
        void Update()
        {
            if (movingFuerza)
                UpdateArrowPosition(limitDown.position.y, limitTop.position.y, 'y');
            else if (movingDirection)
                UpdateArrowPosition(limitLeft.position.x, limitRight.position.x, 'x');
        }

        void UpdateArrowPosition(float limiteInferior, float limiteSuperior, char eje)
        {
            Vector3 newPos = mirilla.transform.position;

            if (eje == 'y')
            {
                newPos.y += (incrementSliderValue ? velocity : -velocity) * Time.deltaTime;

                if (newPos.y >= limiteSuperior)
                {
                    newPos.y = limiteSuperior;
                    incrementSliderValue = false;
                }
                else if (newPos.y <= limiteInferior)
                {
                    newPos.y = limiteInferior;
                    incrementSliderValue = true;
                }

                mirilla.transform.position = newPos;

                // Calcular el valor normalizado entre 0 y 1 de la posición
                float normalizedValue = (newPos.y - limiteInferior) / (limiteSuperior - limiteInferior);

                switch (mode)
                {
                    case Mode.Barra_Y_Flecha:

                        // Actualizar el valor fillAmount del Image
                        flechaFuerza.fillAmount = normalizedValue;
                        break;

                    case Mode.Solo_Flecha:

                        // Interpolar x entre minScaleX y maxScaleX según el valor normalizado [0,1]
                        float newXScale = Mathf.Lerp(minScaleX, maxScaleX, normalizedValue);
                        Vector3 localScale = flechaFuerzaMeshRend.transform.localScale;
                        flechaFuerzaMeshRend.transform.localScale = new Vector3(newXScale, localScale.y, localScale.z);

                        break;

                    case Mode.Cono_Cruceta:

                        // Interpolar el valor fillAmount entre 0.35 y 1 según el valor normalizado [0,1]
                        float newFillAmount = Mathf.Lerp(0.35f, 1f, normalizedValue);
                        conoGreen.material.SetFloat("_FillAmount", newFillAmount);
                        conoGreen.material.SetColor("_Color", Color.Lerp(Color.green, Color.red, normalizedValue));

                        // Interpolar y entre minPosYCross y maxPosYCross según el valor normalizado [0,1]
                        float newYPosCross = Mathf.Lerp(minPosYCross, maxPosYCross, normalizedValue);
                        Vector3 localPos = cross.transform.localPosition;
                        cross.transform.localPosition = new Vector3(localPos.x, newYPosCross, localPos.z);

                        break;

                    case Mode.Cono_Flecha:

                        // Interpolar el valor fillAmount entre 0.35 y 1 según el valor normalizado [0,1]
                        // asi sacamos el nuevo fillAmount del cono en función de la posición de la mirilla
                        newFillAmount = Mathf.Lerp(0.35f, 1f, normalizedValue);
                        conoGreen.material.SetFloat("_FillAmount", newFillAmount);

                        // Interpolar y entre minPosYCross y maxPosYCross según el valor normalizado [0,1]
                        newYPosCross = Mathf.Lerp(minPosYCross, maxPosYCross, normalizedValue);
                        localPos = cross.transform.localPosition;
                        cross.transform.localPosition = new Vector3(localPos.x, newYPosCross, localPos.z);

                        conoGreen.material.SetColor("_Color", Color.Lerp(Color.green, Color.red, normalizedValue));

                        break;

                    case Mode.Flechas_Porteria:
                        float newYPosFlechaLeft = mirilla.transform.position.y;
                        localPos = flechaPorteriaLeft.transform.localPosition;
                        flechaPorteriaLeft.transform.localPosition = new Vector3(localPos.x, newYPosFlechaLeft, localPos.z);
                        break;

                    case Mode.Medidores_Pelota:
                        float newXPosIndicadorFuerza = Mathf.Lerp(minPosFuerzaIndicador, maxPosFuerzaIndicador, normalizedValue);
                        localPos = indicadorFuerza.transform.localPosition;
                        indicadorFuerza.transform.localPosition = new Vector3(newXPosIndicadorFuerza, localPos.y, localPos.z);
                        break;
                }
            }
            else
            {
                newPos.x += (incrementSliderValue ? velocity : -velocity) * Time.deltaTime;

                if (newPos.x >= limiteSuperior)
                {
                    newPos.x = limiteSuperior;
                    incrementSliderValue = false;
                }
                else if (newPos.x <= limiteInferior)
                {
                    newPos.x = limiteInferior;
                    incrementSliderValue = true;
                }

                mirilla.transform.position = newPos;

                // Calcular el valor normalizado entre 0 y 1 de la posición
                float normalizedValue = (newPos.x - limiteInferior) / (limiteSuperior - limiteInferior);

                float newRotateX = Mathf.Lerp(limitLeftSphereArrow, limitRightSphereArrow, normalizedValue);
                float newRotateY = Mathf.Lerp(limitLeftSphereArrow * 3, limitRightSphereArrow * 3, normalizedValue);

                if (newRotateX < 0 && newRotateY < 0)
                    newRotateY *= -1;
                else if (newRotateX > 0 && newRotateY > 0)
                    newRotateY *= -1;

                switch (mode)
                {
                    case Mode.Barra_Y_Flecha:
                    case Mode.Solo_Flecha:
                    case Mode.Cono_Flecha:
                        sphereArrow.transform.rotation = Quaternion.Euler(-8, newRotateX, newRotateY);
                        break;

                    case Mode.Cono_Cruceta:

                        float yCralativePos = Mathf.InverseLerp(limitDown.position.y, limitTop.position.y, newPos.y);
                        float newRotate = Mathf.Lerp(minRotateCross, maxRotateCross, yCralativePos);
                        newRotateX = Mathf.Lerp(-newRotate, newRotate, normalizedValue);

                        sphereArrow.transform.rotation = Quaternion.Euler(-8, newRotateX, 0);

                        break;

                    case Mode.Flechas_Porteria:

                        float newYPosFlechaUp = mirilla.transform.position.x;
                        Vector3 localPos = flechaPorteriaUp.transform.localPosition;
                        flechaPorteriaUp.transform.localPosition = new Vector3(newYPosFlechaUp, localPos.y, localPos.z);
                        break;

                    case Mode.Medidores_Pelota:

                        float newXPosIndicadorDir = Mathf.Lerp(minPosDireccionIndicador, maxPosDireccionIndicador, normalizedValue);
                        localPos = indicadorDireccion.transform.localPosition;
                        indicadorDireccion.transform.localPosition = new Vector3(newXPosIndicadorDir, localPos.y, localPos.z);

                        break;
                }
            }
        }

        public Vector3 GetPositionMirilla()
        {
            return mirilla.transform.position;
        }

        public void SaveIniPosition()
        {
            iniPosMirilla = mirilla.transform.position;
        }

        public void RestartIniPosition()
        {
            mirilla.transform.position = iniPosMirilla;
        }

        public void RestartArrowValues()
        {
            flechaFuerzaMeshRend.transform.localScale = new Vector3(28, 0, 1);
            sphereArrow.transform.rotation = Quaternion.Euler(-8, 0, 0);

            Vector3 localPos = flechaPorteriaLeft.transform.localPosition;
            flechaPorteriaLeft.transform.localPosition = new Vector3(localPos.x, 0, localPos.z);
            localPos = flechaPorteriaUp.transform.localPosition;
            flechaPorteriaUp.transform.localPosition = new Vector3(0, localPos.y, localPos.z);

            localPos = indicadorFuerza.transform.localPosition;
            indicadorFuerza.transform.localPosition = new Vector3(localPos.x, 0, localPos.z);
            localPos = indicadorDireccion.transform.localPosition;
            indicadorDireccion.transform.localPosition = new Vector3(0, localPos.y, localPos.z);
        }

        public void SetBonus(Bonus _bonus)
        {
            bonus.Add(_bonus);
        }

        public void RemoveBonus(Bonus _bonus)
        {
            bonus.Remove(_bonus);
        }

        public float GetBonus()
        {
            bonusTMPsToMove = new List<GameObject>();

            float bonusPoints = 0, total = 0;

            if (bonus.Count > 0)
            {
                if (bonus.Count == 1 && bonus[0].GetBonusPoints() < 0)
                {
                    bonus[0].AnimBonus();
                    bonusTMPsToMove.Add(bonus[0].pointsTMP.gameObject);

                    return bonus[0].GetBonusPoints();
                }
                else
                {
                    foreach (var _bonus in bonus)
                    {
                        if (_bonus != null)
                        {
                            bonusPoints = _bonus.GetBonusPoints();

                            if (bonusPoints < 0)
                            {
                                total += bonusPoints;
                                _bonus.AnimBonus();

                                bonusTMPsToMove.Add(_bonus.pointsTMP.gameObject);
                            }
                            else
                            { 
                                Collider2D collider2D = _bonus.GetComponent<Collider2D>();

                                // Verificar que ambos colisionadores no sean nulos
                                if (collider2D != null && mirilla.GetComponent<Collider2D>() != null && collider2D.IsTouching(mirilla.GetComponent<Collider2D>()))
                                {
                                    // Verificar visibilidad considerando obstáculos
                                    if (visibilityChecker.IsBonusVisible(mirilla.GetComponent<Collider2D>(), collider2D))
                                    {
                                        total += bonusPoints;
                                        _bonus.AnimBonus();

                                        bonusTMPsToMove.Add(_bonus.pointsTMP.gameObject);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return total;
        }

        // Getter method to retrieve the list of TMPs
        public List<GameObject> GetBonusTMPs()
        {
            return bonusTMPsToMove;
        }

        public void EnableMirilla(bool _enable, bool _mirillaToo)
        {

            if (_mirillaToo)
                mirilla.SetActive(_enable);

            if (!_enable)
            {
                flechaFuerza.gameObject.SetActive(false);
                flechaFuerzaMeshRend.SetActive(false);
                conoFuerza.SetActive(false);
                conoGreen.gameObject.SetActive(false);
                cross.SetActive(false);
                flechaPorteriaLeft.SetActive(false);
                flechaPorteriaUp.SetActive(false);
                barraFuerza.SetActive(false);
                barraDireccion.SetActive(false);
            }
        }

        public void StartMovementFuerza()
        {
            switch (mode)
            {
                case Mode.Barra_Y_Flecha:
                    flechaFuerza.gameObject.SetActive(true);
                    break;

                case Mode.Solo_Flecha:
                    flechaFuerzaMeshRend.SetActive(true);
                    break;

                case Mode.Cono_Cruceta:
                    conoFuerza.SetActive(true);
                    conoGreen.gameObject.SetActive(true);
                    break;

                case Mode.Cono_Flecha:
                    conoFuerza.SetActive(true);
                    conoGreen.gameObject.SetActive(true);
                    break;

                case Mode.Flechas_Porteria:
                    flechaPorteriaLeft.SetActive(true);
                    break;

                case Mode.Medidores_Pelota:
                    barraFuerza.SetActive(true);
                    break;
            }

            movingFuerza = true;
            movingDirection = false;
        }

        public void StopMovement()
        {
            movingFuerza = false;
            movingDirection = false;
        }

        public IEnumerator StartDirectionMovement()
        {
            float waitToShowNextArrow = .5f;

            movingFuerza = false;
            movingDirection = true;

            switch (mode)
            {
                case Mode.Barra_Y_Flecha:
                    flechaFuerzaMeshRend.SetActive(true);

                    yield return new WaitForSeconds(waitToShowNextArrow);

                    flechaFuerza.gameObject.SetActive(false);
                    break;

                case Mode.Cono_Cruceta:
                    cross.SetActive(true);
                    break;

                case Mode.Cono_Flecha:
                    flechaFuerzaMeshRend.SetActive(true);
                    break;

                case Mode.Flechas_Porteria:
                    flechaPorteriaUp.SetActive(true);

                    yield return new WaitForSeconds(waitToShowNextArrow);

                    flechaPorteriaLeft.SetActive(false);
                    break;

                case Mode.Medidores_Pelota:
                    barraDireccion.SetActive(true);

                    yield return new WaitForSeconds(waitToShowNextArrow);

                    barraFuerza.SetActive(false);
                    break;
            }
        }

        public void ShowAlphaMirilla(float _alpha)
        {
            Color _color = mirilla.GetComponent<SpriteRenderer>().color;
            mirilla.GetComponent<SpriteRenderer>().color = new Color(_color.r, _color.g, _color.b, _alpha);
        }

        public void ShowMirilla()
        {
            ShowMirilla(!mirilla.GetComponent<SpriteRenderer>().enabled);
        }

        public void ShowMirilla(bool _show)
        {
            mirilla.GetComponent<SpriteRenderer>().enabled = _show;
        }

#if UNITY_EDITOR
        private void OnDrawGizmos()
        {
            if (visibilityChecker != null)
            {
                visibilityChecker.DrawDebugGizmos();
            }
            
        }
#endif

    }
}
