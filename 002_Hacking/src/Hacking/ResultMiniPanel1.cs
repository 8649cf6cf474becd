/*
 * Result display holding SpriteRenderer squares, given one correctness flag and a bool array of
 * plays.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Hacking
{
    public class ResultMiniPanel1 : MonoBehaviour
    {
        public List<SpriteRenderer> squares;

        public void SetResultado(bool isCorrect, bool[] played)
        {
     
        }
    }
}
