/*
 * Keeps the player's coin count and a separate bonus count, and animates their TextMeshPro
 * counters, flying coin effects and a "+ X" pop-up with DOTween. Both counts are static, so every
 * Wallet and HaveEnoughCoinsToBuy share them. Bonus coins build up through IncrementCoinsBonus and
 * are moved in one go by SendBonusCoinsToWalletCoins. It counts the bonus label up, shows the
 * pop-up, pays the whole bonus into coins with flying coins, then resets the bonus to 0. Start
 * records the coin sprite's position, which NoMoneyAnimation restores.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using MyKitchen;
using DG.Tweening;
using UnityEngine.UI;

public class Wallet : MonoBehaviour
{
    public static int coins; //Monedas donde se guardan por defecto
    public static int coinsBonus; //Monedas que se guardan para enviar por bonus y operaciones numéricas 
    private Vector3 iniPosCoin;

    public SpriteRenderer coinSpr;

    //Variables por defecto
    public TextMeshProUGUI coinsTMP;
    public GameObject coinFXToMove;
    public GameObject coinFXEndPosition;
    //Variables del bonus, siempre que derrote a todos gana un bonus
    public SpriteRenderer coinsBonusSpr;
    public TextMeshProUGUI coinsBonusTMP;
    public TextMeshProUGUI coinsBonusAnimTMP;


    private void Start() 
    {
        iniPosCoin = coinSpr.transform.localPosition;
    }
    public static bool HaveEnoughCoinsToBuy(int _coinsToSpend)
    {
        // A cost equal to the balance counts as affordable: with 5 coins, an item costing 5 can be
        // bought.
        return (_coinsToSpend <= coins) ? true : false;
    }
    public IEnumerator IncrementWalletCoins(int _incCoins, bool _moveCoinsFx)
    {
        // The counter starts rolling at once, but coins itself changes only after the coin effect,
        // if requested, has finished spawning.
        StartCoroutine(UpdateTMPCount(coinsTMP, coins, coins + _incCoins));

        if(_moveCoinsFx)
            yield return StartCoroutine(MoveCoinsFX(_incCoins));

        coins += _incCoins;
    }
    public void IncrementCoinsBonus(int _incCoinsBonus)
    {
        StartCoroutine(UpdateTMPCount(coinsBonusTMP, coinsBonus, coinsBonus + _incCoinsBonus));
        // The static value changes immediately while the label rolls up over about a quarter
        // second.
        coinsBonus += _incCoinsBonus;
    }
    private void RestartCoinsBonus()
    {
        StartCoroutine(UpdateTMPCount(coinsBonusTMP, coinsBonus, 0));
        coinsBonus = 0;
    }
    /// <summary>
    /// Whatever bonus was already stored is paid too: with coinsBonus 3 and _incCoinsBonus 2, coins
    /// grows by 5 and the bonus returns to 0.
    /// </summary>
    public IEnumerator SendBonusCoinsToWalletCoins(int _incCoinsBonus, bool _animationBonusIncrement)
    {
        yield return StartCoroutine(UpdateTMPCount(coinsBonusTMP, coinsBonus, coinsBonus + _incCoinsBonus));

        //Animación de incremento de la cantidad de monedas de bonus como felicitación (el + X)
        if(_animationBonusIncrement)
            yield return BonusIncrementAnimation(_incCoinsBonus);

        coinsBonus += _incCoinsBonus;
        //Incrementa las monedas por defecto (el + X ya no existe)
        //Este método incrementará todas las monedas guardadas en CoinsBonus en las monedas por defecto
        yield return IncrementWalletCoins(coinsBonus, true);

        //Actualiza los datos de los bonus y marcadores correspondientes (los TMP sobre todo) y los deja a 0
        RestartCoinsBonus();
    }
    /// <summary>
    /// Rolls the label from _iniValue to _targetPoints over 0.25 s, writing text only when the
    /// rounded value changes; going from 0 to 20, it shows 6 once 30% of the time has passed.
    /// </summary>
    private IEnumerator UpdateTMPCount(TextMeshProUGUI _TMP, int _iniValue, int _targetPoints)
    {
        float duration = 0.25f;
        float elapsed = 0;

        int _coins = _iniValue;
        int lastCoins = _coins;
        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float t = Mathf.Clamp01(elapsed / duration);

            _coins = Mathf.RoundToInt(Mathf.Lerp(_iniValue, _targetPoints, t));

            if (_coins != lastCoins)
            {
                lastCoins = _coins;
                _TMP.text = _coins.ToString();
            }

            yield return null;
        }

        // The last loop pass has t clamped to 1, so this writes exactly _targetPoints, even when
        // the loop never changed the text.
        _TMP.text = _coins.ToString();
        yield return null;
    }
    /// <summary>
    /// Spawns one copy of coinFXToMove per coin, 0.15 s apart, from the bonus label to the coin
    /// sprite. Each copy flies for 0.5 s and is destroyed on arrival. The coroutine ends once the
    /// last copy starts moving, so 10 coins take about 1.5 s.
    /// </summary>
    private IEnumerator MoveCoinsFX(int _toMove)
    {
        Vector3 _iniPos = coinsBonusTMP.transform.position;

        Vector3 _endPos = coinSpr.transform.position;
        Transform _scaleAndParent = coinFXToMove.transform;
        for (int i = 0; i < _toMove; i++)
        {
            GameObject go = Instantiate(coinFXToMove);
            go.transform.DOMove(_iniPos, 0);
            // Each copy takes the template's parent and local scale and is activated only after
            // the wait.
            go.transform.parent = _scaleAndParent.parent;
            go.transform.DOScale(_scaleAndParent.localScale, 0);

            yield return new WaitForSeconds(0.15f);
            go.SetActive(true);
            go.transform.DOMove(_endPos, 0.5f).OnComplete(()=> 
            {
                Destroy(go);
            });
        }
    }
    public IEnumerator BonusIncrementAnimation(int _toIncrement)
    {
        yield return null;

        var endScale = coinsBonusAnimTMP.transform.localScale;
        // Scales the label to 0, then up to 110% of its stored scale in 0.5 s and back in 0.25 s,
        // clearing the text at the end.
        coinsBonusAnimTMP.transform.DOScale(0, 0);
        coinsBonusAnimTMP.text = string.Format("+ {0}", _toIncrement);

        coinsBonusAnimTMP.transform.DOScale((endScale * 1.1f), 0.5f).OnComplete(()=> 
        {
            coinsBonusAnimTMP.transform.DOScale(endScale, 0.25f).OnComplete(()=>
            {
                coinsBonusAnimTMP.text = string.Empty;
            });
            
        });
        
    }
    public void NoMoneyAnimation(Button _btn, GameObject _coinsToSpendSpr, Vector3 _iniPosCoinsSpend)
    {
        // Positions are reset before shaking so repeated presses don't stack shake offsets; each
        // is restored again when its shake ends.
        coinSpr.transform.localPosition = iniPosCoin; //Resetea la moneda para que tenga el mismo punto de referencia
        _coinsToSpendSpr.transform.localPosition = _iniPosCoinsSpend;

        // The button's name label is tinted with a fixed colour until the coin shake finishes and
        // turns it white.
        _btn.GetComponent<MealOrderButton>().nameTMP.color = new Color(0.7132075f, 0.2205102f, 0.2031969f, (230f / 255f));

        coinSpr.transform.DOShakePosition(0.25f, 3, 100, 90).OnComplete(() => 
        {
            coinSpr.transform.localPosition = iniPosCoin;
            _btn.GetComponent<MealOrderButton>().nameTMP.color = Color.white;
        });
        _coinsToSpendSpr.transform.DOShakePosition(0.25f, 3, 100, 90).OnComplete(() =>
        {
            _coinsToSpendSpr.transform.localPosition = _iniPosCoinsSpend;
        });
    }
    public void ResetValues()
    {
        // Clears both static counts and all three labels without animation.
        coins = 0; 
        coinsTMP.text = coins.ToString();
        coinsBonus = 0;
        coinsBonusTMP.text = coins.ToString();
        coinsBonusAnimTMP.text = string.Empty;
    }
}
