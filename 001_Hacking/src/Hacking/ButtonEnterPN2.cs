/*
 * Turns a row of label texts into one letter when its button is clicked. On each click
 * SetLetterOnButton rebuilds binariCode by joining the texts of buttonsCode in list order. It
 * looks that string up in binaryToLetterMap and hands the letter to the Panel2Controller on
 * panel2Controller, which writes it into the slot that controller has selected. A string with no
 * matching key becomes "_".
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Hacking
{
    public class ButtonEnterPN2 : MonoBehaviour
    {
        public List<TextMeshProUGUI> buttonsCode;
        public GameObject panel2Controller;

        void Awake()
        {
            GetComponent<Button>().onClick.AddListener(() => SetLetterOnButton());
            binariCode = "";
        }

        /// <summary>
        /// Any string with no entry in the map, for example one of the wrong length, yields "_"
        /// instead of throwing.
        /// </summary>
        private string GetLetterFromBinari(string _binariCode)
        {
            if (binaryToLetterMap.TryGetValue(_binariCode, out string letter))
            {
                return letter;
            }
            return "_";
        }

        private void GenerateBinariCode()
        {
            // Cleared first so each click starts from nothing; otherwise the texts would be
            // appended to those of the previous click.
            binariCode = "";
            foreach (TextMeshProUGUI textMesh in buttonsCode)
            {
                binariCode += textMesh.text;
            }
        }

        public void SetLetterOnButton()
        {
            GenerateBinariCode();
            string letter = GetLetterFromBinari(binariCode);
            // The component is fetched on every click, so panel2Controller must carry a
            // Panel2Controller.
            panel2Controller.GetComponent<Panel2Controller>().SetLetterOnPosition(letter);
        }

        public string binariCode = "";

        //Binari a Lletra, asignació de lletra coincident.
        static readonly Dictionary<string, string> binaryToLetterMap = new Dictionary<string, string>()
        {
            {"01000001","A"},//A
            {"11000001","Á"},//á
            {"11100000","À"},//à
            {"01000010","B"},//B
            {"01000011","C"},//C
            {"01000100","D"},//D
            {"01000101","E"},//E
            {"11001001","É"},//é
            {"11101000","È"},//è
            {"01000110","F"},//F
            {"01000111","G"},//G
            {"01001000","H"},//H
            {"01001001","I"},//I
            {"11001101","Í"},//í
            {"11101111","Ï"},//ï
            {"01001010","J"},//J
            {"01001011","K"},//K
            {"01001100","L"},//L
            {"01001101","M"},//M
            {"01001110","N"},//N
            {"01001111","O"},//O
            {"11010011","Ó"},//ó
            {"11010010","Ò"},//ò
            {"01010000","P"},//P
            {"01010001","Q"},//Q
            {"01010010","R"},//R
            {"01010011","S"},//S
            {"01010100","T"},//T
            {"01010101","U"},//U
            {"11011010","Ú"},//ú
            {"10011010","Ü"},//ü
            {"01010110","V"},//V
            {"01010111","W"},//W
            {"01011000","X"},//X
            {"01011001","Y"},//Y
            {"01011010","Z"},//Z
            {"00000000","_"},//Buit

        };
    }
}
