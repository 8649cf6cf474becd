/*
 * Controls when the hacking screen's panels appear. With inicioRapido set, Start hides the login
 * object and sets every panel to full scale at once. Otherwise the panels keep their scene scale
 * until EnableUI runs a coroutine that passes them to Utilidades.PopUpEffect in timed groups.
 */
using System.Collections;
using UnityEngine;

namespace Hacking
{
public class UiController : MonoBehaviour
{
    public GameObject login;

    [Header("Normal Start")]
    public GameObject binario;
    public GameObject grafica;
    public GameObject codigo;
    public GameObject info;
    public GameObject pistas;
    public GameObject circulos;
    public GameObject passwords;
    public GameObject botones;

    [Header("Fast Start")]
    public bool inicioRapido = true;

    [Header("Config")]
    public float waitingTime = 0.5f;

    private void Start()
    {
        if(inicioRapido)
        {
            login.SetActive(false);
            SetAllUiElements(true);
        }
    }

    public void EnableUI()
    {
       // The coroutine stops if this GameObject is deactivated before it finishes.
       StartCoroutine(EnableUICoroutine());
    }

    private IEnumerator EnableUICoroutine()
    {
        // Groups come in this order: code, info, then binary with graph, then after a double wait
        // passwords, circles and hints, and buttons last. With 0.5 s, the last group starts 3 s
        // after the call.
        yield return new WaitForSeconds(waitingTime);
        Utilidades.PopUpEffect(codigo);

        yield return new WaitForSeconds(waitingTime);
        Utilidades.PopUpEffect(info);

        yield return new WaitForSeconds(waitingTime);
        Utilidades.PopUpEffect(binario);
        Utilidades.PopUpEffect(grafica);
        yield return new WaitForSeconds(waitingTime);

        yield return new WaitForSeconds(waitingTime);
        Utilidades.PopUpEffect(passwords);
        Utilidades.PopUpEffect(circulos);
        Utilidades.PopUpEffect(pistas);

        yield return new WaitForSeconds(waitingTime);
        Utilidades.PopUpEffect(botones);
    }

    public void SetAllUiElements(bool state)
    {
        Vector3 scale;

        // Scale zero hides a panel while leaving it active, so all eight panels keep their state
        // and can be shown again.
        if (state == true)
            scale = new Vector3(1f, 1f, 1f);
        else
            scale = new Vector3(0f, 0f, 0f);

        codigo.transform.localScale = scale;
        info.transform.localScale = scale;
        binario.transform.localScale = scale;
        grafica.transform.localScale = scale;
        passwords.transform.localScale = scale;
        circulos.transform.localScale = scale;
        pistas.transform.localScale = scale;
        botones.transform.localScale = scale;
    }
}
}
