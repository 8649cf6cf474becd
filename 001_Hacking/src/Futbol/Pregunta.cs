/*
 * Holds one serializable quiz question. The constructor places the correct answer first in
 * options, flagged isCorrect, then every incorrect text in its list order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Futbol {

    [System.Serializable]
    public class Pregunta
    {
        public string title;
        public string text;
        public List<Option> options = new List<Option>();

        public Pregunta(string _title, string _text, string _correct, List<string> _incorrects)
        {
            title = _title;
            text = _text;

            // Nothing shuffles options here, so the correct answer is always at index 0.
            options.Add(new Option(_correct, true));

            foreach (var incorrect in _incorrects)
                options.Add(new Option(incorrect, false));
        }

        [System.Serializable]
        public class Option 
        {
            public string text;
            public bool isCorrect;

            public Option(string _text, bool _isCorrect)
            {
                text = _text;
                isCorrect = _isCorrect;
            }
        }
    }
}
