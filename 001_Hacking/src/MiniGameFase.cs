/*
 * Holds one stage's unlock thresholds and its star count, plus the kind flags and level number set
 * by ConfigureFase, which the panel rows read.
 */
using UnityEngine;

public class MiniGameFase : MonoBehaviour
{
    [Header("Configurar desbloqueo")]
    public int unlockAt;
    public int unlockAtCommon;
    public int state;

    public bool futbol;
    public bool cocina;
    public bool hacking;

    public int idMiniGameFase;

    public void ConfigureFase(bool _futbol, bool _cocina, bool _hacking, int _idFase) 
    {
        futbol = _futbol;
        cocina = _cocina;
        hacking = _hacking;
        idMiniGameFase = _idFase;
    }
}
