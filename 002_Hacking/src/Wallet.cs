/*
 * Keeps the coin and bonus totals in static fields, so every Wallet instance shares them, and
 * animates their texts with DOTween. The bonus is stored in hundredths and shown divided by 100.
 * SendBonusCoinsToWalletCoins moves bonus units into coins one per step. NoMoneyAnimation shakes
 * the coin text and the cost sprite and disables the given button.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;

public class Wallet : MonoBehaviour
{
    //Variables estaticas para Wallet
    public SpriteRenderer coinSpr;
    public static int coins;
    public TextMeshProUGUI coinsTMP;
    public GameObject coinFXToMove;
    public GameObject coinFXEndPosition;

    public SpriteRenderer coinsBonusSpr;
    public static int coinsBonus;
    public TextMeshProUGUI coinsBonusTMP;
    public TextMeshProUGUI coinsBonusAnimTMP;

    /// <summary>
    /// True on equality, so 10 coins can pay a cost of 10.
    /// </summary>
    public static bool HaveEnoughCoinsToBuy(int _coinsToSpend)
    {
        return coins >= _coinsToSpend;
    }

    public IEnumerator IncrementWalletCoins(int _incCoins, bool _moveCoinsFx)
    {
        // The total changes at once; the text animation and the coin effect only follow it.
        coins += _incCoins;

        // The text coroutine gets the old total (coins - _incCoins), the new total and a duration
        // of 1.
        StartCoroutine(MyTextMeshProTools.IncrementTextMeshProTextAnimationCorroutine(coinsTMP, "0.#", coins - _incCoins, coins, 1f));
        yield return new WaitForSeconds(0.3f);

        // With the effect enabled, the move starts 1.1 s after the call: 0.3 s plus 0.8 s.
        if (_moveCoinsFx)
        {
            yield return new WaitForSeconds(0.8f);
            AudioSource _audioSource = coinFXToMove.GetComponent<AudioSource>();
            if (_audioSource != null) { _audioSource.Play(); }
            //Mover monedas
            StartCoroutine(MoveFxCoinToCoordinates.MoveCoinFxTo(coinFXToMove.transform.gameObject, coinFXEndPosition.transform.position, 0.3f));
        }

    }

    public void IncrementCoinsBonus(int _incCoinsBonus)
    {
        coinsBonus += _incCoinsBonus;
        // Shown in hundredths with "0.#": 250 shows "2.5" and 1234 shows "12.3".
        coinsBonusTMP.text = (coinsBonus / 100f).ToString("0.#");
    }
    public IEnumerator SendBonusCoinsToWalletCoins(int _incCoinsBonus, bool _animationBonusIncrement)
    {
        // The bonus drops in one go, while coins rise one per step below.
        coinsBonus -= _incCoinsBonus;
        coinsBonusTMP.text = (coinsBonus / 100f).ToString("0.#");


        for (int i = 0; i < _incCoinsBonus; i++)
        {
            coins++;
            //Solo si es el último
            if (i + 1 == _incCoinsBonus)
            {
                // coinsTMP is written only on the last step and only when it differs, so the sound
                // plays at most once per call.
                if (coins.ToString() != coinsTMP.text)
                {
                    coinsTMP.text = coins.ToString();
                    AudioSource _audioSource = coinsBonusSpr.GetComponent<AudioSource>();
                    if (_audioSource != null) { _audioSource.Play(); }
                }
            }
            if (_animationBonusIncrement)
            {
                StartCoroutine(BonusIncrementAnimation(i + 1));
            }
            // Each step waits the sprite width divided by the count, so the whole transfer lasts
            // about the sprite's width in seconds; width 2 and 4 units wait 0.5 s per step. With 0
            // units the loop never runs, so this division is not reached.
            yield return new WaitForSeconds(coinsBonusSpr.sprite.bounds.size.x / _incCoinsBonus);
        }
    }

    public IEnumerator BonusIncrementAnimation(int _toIncrement)
    {
        // The text shows 0.01 per unit moved, matching the hundredths scale of the bonus.
        coinsBonusAnimTMP.text = "+" + 0.01f * _toIncrement;
        // Duration 0 places the text at x = -5 at once; it then slides to 5 over 1 s, waits 1 s
        // and moves on to 15, with y kept where it is.
        coinsBonusAnimTMP.transform.DOLocalMove(new Vector3(-5f, coinsBonusAnimTMP.transform.localPosition.y, 0), 0); //Ini Position
        coinsBonusAnimTMP.transform.DOLocalMove(new Vector3(5f, coinsBonusAnimTMP.transform.localPosition.y, 0), 1f); //Emerge
        yield return new WaitForSeconds(1);
        coinsBonusAnimTMP.transform.DOLocalMove(new Vector3(15f, coinsBonusAnimTMP.transform.localPosition.y, 0), 1); //Sortir
    }

    public void NoMoneyAnimation(Button _btn, GameObject _coinsToSpendSpr, Vector3 _iniPosCoinsSpend)
    {
        AudioSource _audioSource = _btn.GetComponentInChildren<AudioSource>();
        // The button is disabled here and not re-enabled in this method.
        _btn.interactable = false;
        coinsTMP.transform.localEulerAngles = new Vector3(0f, 0f, -5f);
        // The rotation swings from -5 to 5 degrees and back in two yoyo loops, and OnKill then
        // returns it to 0.
        coinsTMP.transform.DOLocalRotate(new Vector3(0f, 0f, 5f), 0.35f).SetLoops(2, LoopType.Yoyo).OnKill(() =>
            coinsTMP.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.1f)
        );

        // The cost sprite shifts 0.2 to the right, bounces back over three yoyo loops, and finally
        // returns to _iniPosCoinsSpend.
        Vector3 _toMovepositionReset = new Vector3(_coinsToSpendSpr.transform.localPosition.x, _iniPosCoinsSpend.y, 0);
        Vector3 _toMovePosition = new Vector3(_coinsToSpendSpr.transform.localPosition.x + 0.2f, _iniPosCoinsSpend.y, 0);
        _coinsToSpendSpr.transform.DOLocalMove(_toMovePosition, 0.25f).OnKill(() =>
            _coinsToSpendSpr.transform.DOLocalMove(_toMovepositionReset, 0.15f).SetLoops(3, LoopType.Yoyo).OnKill(() =>
                _coinsToSpendSpr.transform.DOLocalMove(_iniPosCoinsSpend, 0.1f)
            )
        );
        if (_audioSource != null) { _audioSource.Play(); }
    }

    public void ResetValues()
    {
        // The totals are static, so this resets them for every Wallet.
        coins = 0;
        coinsBonus = 0;
        coinsTMP.text = coins.ToString();
        coinsBonusTMP.text = (coinsBonus / 100f).ToString("0.#");
    }
}
