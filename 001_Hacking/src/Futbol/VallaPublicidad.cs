/*
 * Flips an advertising board in a loop: it turns edge-on, swaps to the next sprite in renders,
 * turns back and starts again.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Futbol
{
    public class VallaPublicidad : MonoBehaviour {
        public List<Sprite> renders;
        int index;
        void Start () {
            StartCoroutine(VallaAnimation(2));
        }

        IEnumerator VallaAnimation(int time) {
            yield return new WaitForSeconds(time);
            transform.DOLocalRotate(new Vector3(0, -90, 0), time);
            yield return new WaitForSeconds(time + 0.5f);
            GetComponent<SpriteRenderer>().sprite = GetRenderer();
            transform.DOLocalRotate(new Vector3(0, 0, 0), time);
            yield return new WaitForSeconds(time);
            // Each pass starts a new coroutine. With time 2 the waits add up to 2 + 2.5 + 2 = 6.5
            // seconds per pass.
            StartCoroutine(VallaAnimation(time));
        }

        Sprite GetRenderer() {
            // index starts at 0 and is increased before use, so the first swap shows the second
            // sprite.
            index++;
            if (index >= renders.Count) {
                index = 0;
            }
            return renders[index];
        }
    }
}
