/*
 * Animates the child bars at random. Start collects each child's SpriteRenderer. On each frame,
 * Update sometimes picks one idle bar, tints it by the height it will reach and tweens its Y scale
 * with DOTween. The Bar component's flag keeps a bar marked busy until its tween completes, so one
 * bar never runs two scale tweens at once.
 */
using DG.Tweening;
using Hacking;
using System.Collections.Generic;
using UnityEngine;

namespace Hacking.HackGame.Visuals
{
    public class BarsController : MonoBehaviour
    {
        private List<SpriteRenderer> bars = new List<SpriteRenderer>();
        /// <summary>
        /// With the check in Update, only draws 991 to 999 fire, 9 of 1000 values, which is about
        /// 0.9% of frames.
        /// </summary>
        private int probabilty = 1000;
        private int minSize = 20;
        private int maxSize = 175;

        private int tempRandom;
        private int tempBar;


        // Use this for initialization
        void Start()
        {
            foreach (Transform item in transform)
            {
                bars.Add(item.GetComponent<SpriteRenderer>());
            }
        }

        // Update is called once per frame
        void Update()
        {
            tempRandom = Random.Range(0, probabilty);
            tempBar = Random.Range(0, bars.Count);

            // Integer Random.Range excludes 175, so heights run from 20 to 174. For example, 90
            // falls in the middle band and gets mediumGreen.
            var randomScale = Random.Range(minSize, maxSize);

            if (tempRandom > probabilty - 10 && bars[tempBar].GetComponent<Bar>().avalaible == true)
            {
                bars[tempBar].GetComponent<Bar>().avalaible = false;


                if (randomScale <= 65)
                {
                    // These colours come from Utilidades static fields, which are parsed in its
                    // Awake.
                    bars[tempBar].color = Utilidades.lightGreen;
                }
                else if (randomScale > 65 && randomScale <= 120)
                {
                    bars[tempBar].color = Utilidades.mediumGreen;
                }
                else if (randomScale > 120)
                {
                    bars[tempBar].color = Utilidades.darkGreen;
                }

                // The bar is copied into a local so that the completion callback re-enables this
                // bar, even though tempBar is overwritten on later frames.
                var bar = bars[tempBar];
                bar.transform.DOScaleY(randomScale, 1f)
                .OnComplete(() => ReActivateBar(bar));
            }
        }

        void ReActivateBar(SpriteRenderer bar)
        {
            bar.GetComponent<Bar>().avalaible = true;
        }

    }
}
