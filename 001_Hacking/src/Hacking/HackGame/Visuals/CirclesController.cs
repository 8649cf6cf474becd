/*
 * Makes the child circles cycle through three greens. Start parses the colours and collects each
 * child's SpriteRenderer. Update sometimes advances one random circle from light to medium to dark
 * and back to light.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Hacking.HackGame.Visuals
{
    public class CirclesController : MonoBehaviour
    {
        private List<SpriteRenderer> circles = new List<SpriteRenderer>();
        /// <summary>
        /// Update fires only for draws 1996 to 1999, which is 4 of 2000 values, so about 0.2% of
        /// frames change a circle.
        /// </summary>
        private int probabilty = 2000;
        private Color darkGreen;
        private Color mediumGreen;
        private Color lightGreen;

        // Use this for initialization
        void Start()
        {
            // These are the same three html colour strings that Utilidades parses, so both scripts
            // compare against identical values.
            ColorUtility.TryParseHtmlString("#14672D", out darkGreen);
            ColorUtility.TryParseHtmlString("#22B14C", out mediumGreen);
            ColorUtility.TryParseHtmlString("#B5E61D", out lightGreen);

            foreach (Transform item in transform)
            {
                circles.Add(item.GetComponent<SpriteRenderer>());
            }
        }

        // Update is called once per frame
        void Update()
        {
            var tempRandom = UnityEngine.Random.Range(0, probabilty);
            var tempCircle = UnityEngine.Random.Range(0, circles.Count);

            if (tempRandom > probabilty - 5)
            {
                // The colour must match exactly; a circle whose colour equals none of the three
                // greens is never changed.
                if (circles[tempCircle].color == lightGreen)
                {
                    circles[tempCircle].color = mediumGreen;
                }
                else if (circles[tempCircle].color == mediumGreen)
                {
                    circles[tempCircle].color = darkGreen;
                }
                else if (circles[tempCircle].color == darkGreen)
                {
                    circles[tempCircle].color = lightGreen;
                }
            }
        }
    }
}
