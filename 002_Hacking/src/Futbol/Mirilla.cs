using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Futbol
{
    /// <summary>
    /// Aiming component. The mode decides which indicators EnableMirilla toggles.
    /// StartMovementFuerza only sets this component's enabled flag to true.
    /// </summary>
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
        public GameObject sphereArrow;
        public GameObject conoFuerza;
        public MeshRenderer conoGreen;

        [Header("Barra_Y_Flecha - Solo_Flecha")]
        public Image flechaFuerza;
        public GameObject flechaFuerzaMeshRend;

        [Header("Cono_Cruceta - Cono_Flecha")]
        public GameObject cross;

        [Header("Flechas_Porteria")]
        public GameObject flechaPorteriaLeft, flechaPorteriaUp;

        [Header("Medidores_Pelota")]
        public GameObject indicadorFuerza, barraFuerza, indicadorDireccion, barraDireccion;

        [Header("Bonus")]
        public List<Bonus> bonus;

        [Header("Mask de Obstáculos")]
        public LayerMask obstructionMask;

        // Devuelve la posicion de la mirilla
        public Vector3 GetPositionMirilla() => mirilla.transform.localPosition;

        public void SaveIniPosition()
        {
        }

        // Setea la posición de inicio de la mirilla y la flecha de fuerza
        public void RestartIniPosition()
        {
            mirilla.transform.localPosition = new(0, 0, 0);
            flechaFuerza.rectTransform.localPosition = new(0, -838, 0);
            // The negative Y scale mirrors the arrow vertically. RestartArrowValues sets X to 1.35
            // rather than this 1.25.
            flechaFuerza.rectTransform.localScale = new(1.25f, -1.5f, 1);
        }

        // Devuelve a la flecha su tamaño y rotación original
        public void RestartArrowValues()
        {
            flechaFuerza.rectTransform.localScale = new(1.35f, -1.5f, 1);
            flechaFuerzaMeshRend.transform.localScale = new Vector3(2f, 1, 1);
        }

        // Añade un bonificador de velocidad a la flecha de fuerza
        public void SetBonus(Bonus _bonus) => bonus.Add(_bonus);

        // Quita un bonificador de velocidad a la flecha de fuerza
        public void RemoveBonus(Bonus _bonus) => bonus.Remove(_bonus);

        // Devuelve el total valor de velocidad sumando los bonus a la flecha de fuerza
        public float GetBonus()
        {
            //SUMA TOTALBONUS
            float totalBonus = 0;
            
            // An empty list gives 0. Values are percentages: StartDirectionMovement divides the
            // sum by 100, so bonuses of 10 and 15 give 0.25.
            foreach (var item in bonus)
                totalBonus += item.value;            
            return totalBonus;
        }

        // Devuelve la lista de bonus markers de TMP
        public List<GameObject> GetBonusTMPs()
        {
            // Labels come back in the same order as the bonus list. The returned list is new, so
            // changing it leaves bonus untouched.
            List<GameObject> _bonusTMPs = new();
            foreach (var item in bonus)
                _bonusTMPs.Add(item.label);

            return _bonusTMPs;
        }

        // Activa/Desactiva la mirilla y las flechas del medidor
        public void EnableMirilla(bool _enable, bool _mirillaToo)
        {
            // Only the default branch reads _mirillaToo. Solo_Flecha always hides the mirilla,
            // whatever the arguments.
            switch (mode)
            {
                case Mode.Solo_Flecha:
                    mirilla?.SetActive(false);
                    flechaFuerza?.gameObject.SetActive(_enable);
                    break;
                case Mode.Cono_Cruceta:
                    cross.SetActive(_enable);
                    break;
                case Mode.Cono_Flecha:
                    cross.SetActive(_enable);
                    break;
                case Mode.Flechas_Porteria:
                    flechaPorteriaLeft.SetActive(_enable);
                    flechaPorteriaUp.SetActive(_enable);
                    break;
                case Mode.Medidores_Pelota:
                    indicadorFuerza.SetActive(_enable);
                    barraFuerza.SetActive(_enable);
                    indicadorDireccion.SetActive(_enable);
                    barraDireccion.SetActive(_enable);
                    break;
                default:
                    mirilla?.SetActive(_mirillaToo);
                    flechaFuerza?.gameObject.SetActive(_enable);
                    flechaFuerzaMeshRend?.SetActive(_enable);
                    break;
            }
        }

        // Inicia el movimiento de la flecha de fuerza
        public void StartMovementFuerza()
        {
            this.enabled = true;
        }

        // Para el movimiento de la flecha de fuerza
        public void StopMovement()
        {
            // Runs the direction phase as a coroutine on this component, so disabling or
            // destroying this object stops it.
            StartCoroutine(StartDirectionMovement());
        }

        // Inicia el movimiento horizontal de la flecha de dirección
        public IEnumerator StartDirectionMovement()
        {
            // Bonus total as a fraction, e.g. 20 becomes 0.2.
            var percentBonus = GetBonus() / 100;
            var total = DirectioningArrow.GetTotalSpeed();

            // Each frame moves the direction arrow toward the force arrow. The loop ends only when
            // both x values round to the same whole number.
            while (Mathf.Round(DirectioningArrow.GetActualFinalPos().x) != Mathf.Round(FuerzaPorArrow.GetActualFinalPos().x))
            {
                // Height of the force arrow as a share of 2000. At the start position y = -838
                // this is 0.419.
                var percent = Mathf.Abs(flechaFuerza.rectTransform.localPosition.y) / 2000;
                // Example: total 2, bonus 0.2, percent 0.419 gives 2 + 1.2 × 0.419 ≈ 2.50.
                var calc = total + ((1 + percentBonus) * percent);

                var pos = DirectioningArrow.GetActualFinalPos();
                // Scaling by deltaTime keeps speed per second independent of frame rate. For
                // example, 2.5 × 16.6 × 0.0166 ≈ 0.69 units in a 60 fps frame.
                // The step never passes the target, so the arrow lands on it and the loop ends.
                var speedMovement = Mathf.Min(calc * 16.6f * Time.deltaTime, Mathf.Abs(FuerzaPorArrow.GetActualFinalPos().x - pos.x));

                if (pos.x < FuerzaPorArrow.GetActualFinalPos().x)
                    pos.x += speedMovement;
                else if (pos.x > FuerzaPorArrow.GetActualFinalPos().x)
                    pos.x -= speedMovement;

                // Forces purely horizontal movement.
                if (pos.y != 0)
                {
                    pos.y = 0;
                    Debug.Log("He entrado ehhhh");
                }

                // === MOVIMIENTO DE LA FLECHA DE DIRECCIÓN ===
                DirectioningArrow.SetActualFinalPos(new Vector3(pos.x, pos.y, 0));
                sphereArrow.transform.localPosition = new Vector3(pos.x, pos.y, 0);
                // Cone yaw in degrees is x / 40.4, so x = 300 turns it about 7.4 degrees.
                conoFuerza.transform.localRotation = Quaternion.Euler(0, pos.x / 40.4f, 0);

                // The ±300 clamp applies only to sphereArrow. The stored position and the cone
                // rotation keep the unclamped x.
                if (sphereArrow.transform.localPosition.x > 300)
                    sphereArrow.transform.localPosition = new Vector3(300, 0, 0);

                if (sphereArrow.transform.localPosition.x < -300)
                    sphereArrow.transform.localPosition = new Vector3(-300, 0, 0);

                // One step per frame.
                yield return null;
            }
        }

        // Muestra los iconos de la mirilla con el alpha indicado
        public void ShowAlphaMirilla(float _alpha)
        {
            // In Cono_Cruceta mode the cross is also switched on.
            if (mode == Mode.Cono_Cruceta)
                cross.SetActive(true);

            // Includes the mirilla's own Image but, by default, skips inactive children. Only
            // alpha changes; RGB is kept.
            foreach (var item in mirilla.GetComponentsInChildren<Image>())
            {
                Color newAlpha = item.color;
                newAlpha.a = _alpha;
                item.color = newAlpha;
            }
        }

        // Muestra todos los iconos de la mirilla
        public void ShowMirilla()
        {
            if (mode == Mode.Cono_Cruceta)
                cross.SetActive(true);

            foreach (var item in mirilla.GetComponentsInChildren<Image>())
            {
                Color newAlpha = item.color;
                newAlpha.a = 1;
                item.color = newAlpha;
            }
        }

        // Enseña la mirilla
        public void ShowMirilla(bool _show)
        {
            // Toggles the whole object, whereas the parameterless overload only resets alpha.
            mirilla.SetActive(_show);
        }
    }
}
