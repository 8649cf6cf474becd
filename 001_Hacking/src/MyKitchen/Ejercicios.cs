/*
 * Supplies the content of a Catalan grammar quiz by writing prompts, answer options and expected
 * answers into shared static fields, which other code reads after calling one of the three
 * loaders. LoadTipo1 builds a single-choice question. Its first call in a round (isFirstTime true)
 * rolls one of three instruction titles and empties the record of shown prompts. Later calls read
 * the title back from the title field and draw a prompt not yet shown, through PosiblesFrasesIndex
 * for the first two titles and through two index pools for the third. LoadTipo2 builds a sentence
 * whose words or phrases must be labelled, and LoadTipo3 builds pieces to combine or pick together
 * with the accepted results; both choose their item from GameController.difficulty. Every loader
 * can overwrite the shared title field, so a LoadTipo2 or LoadTipo3 call between LoadTipo1 calls
 * can change which branch LoadTipo1's later calls take.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

namespace MyKitchen
{
    /// <summary>
    /// A static class with no instances, so every field below is state shared by the whole program.
    /// Results of one loader call stay readable until a later call replaces them; title is written
    /// by all three loaders.
    /// </summary>
    public static class Ejercicios
    {
        /// <summary>
        /// Becomes true when a first-time LoadTipo1 call settles on the verb-agreement title, or
        /// when SetType1Used is called. While it is true, a first-time roll of 0 is turned into the
        /// third title. No method in this class sets it back to false.
        /// </summary>
        private static bool type1Used = false;
        /// <summary>
        /// Counterpart of type1Used for the phrase-core title (roll 1). It is set by a first-time
        /// LoadTipo1 call that keeps that title, or by SetType2Used, and no method here clears it.
        /// </summary>
        private static bool type2Used = false;
        /// <summary>
        /// Prompts already served by LoadTipo1 in the current round, compared by exact string
        /// equality in PosiblesFrasesIndex. A first-time call replaces it with an empty list, and
        /// every call appends its final enunciadoType1. For the third title the appended text is a
        /// whole sentence plus the tagged word, which never equals any of the twelve short prompts
        /// that PosiblesFrasesIndex tests, so those entries do not affect its result.
        /// </summary>
        private static List<string> enunciadosUsed = new List<string>();

        /// <summary>
        /// Instruction text for the current exercise. Every loader branch writes it except
        /// LoadTipo1's third title on non-first calls, which keep the text chosen by the first call
        /// of the round.
        /// </summary>
        [Header("Common")]
        public static string title;

        /// <summary>
        /// Prompt of a Type 1 question: a verb form for the first title, a phrase for the second,
        /// or a sentence followed by the word or phrase being asked about for the third.
        /// </summary>
        [Header("Type 1")]
        public static string enunciadoType1;
        /// <summary>
        /// Answer options of a Type 1 question as (text, isCorrect) pairs. Every numbered case in
        /// LoadTipo1 fills a new set and marks exactly one pair true.
        /// </summary>
        public static HashSet<KeyValuePair<string, bool>> opcionesType1;
        public static HashSet<KeyValuePair<string, bool>> opcionesCorrectasType1;

        /// <summary>
        /// Labels offered for a Type 2 sentence: Subjecte and Predicat for the first title, or SN,
        /// SAdj, SPrep and SAdv for the second. Every label used as a value in palabrasType2 is
        /// spelled exactly as in this list.
        /// </summary>
        [Header("Type 2")]
        public static List<string> opcionesType2;
        /// <summary>
        /// Full Type 2 sentence with its final punctuation, shown for the player to classify.
        /// </summary>
        public static string fraseType2;
        /// <summary>
        /// Pairs of (word or phrase from fraseType2, expected label). Keys are lower case even
        /// where the sentence capitalises them, for example "els" for "Els afeccionats...", and the
        /// compound verb "hem escrit" is a single key.
        /// </summary>
        public static HashSet<KeyValuePair<string, string>> palabrasType2;
        
        /// <summary>
        /// Pieces offered in a Type 3 exercise: words ending in a space for the two phrase-building
        /// titles, bare syllables for the syllable title, and whole words for the rhyme title.
        /// </summary>
        [Header("Type 3")]
        public static List<string> opcionesType3;
        /// <summary>
        /// Accepted answers of a Type 3 exercise. For the phrase and syllable titles each entry is
        /// the concatenation of some opcionesType3 pieces; for the rhyme title the entries are five
        /// of the opcionesType3 words themselves.
        /// </summary>
        public static List<string> correctasType3;

        /// <summary>
        /// Marks the verb-agreement title as used without loading a question, so the next
        /// first-time LoadTipo1 call redirects a roll of 0 to the third title.
        /// </summary>
        public static void SetType1Used()
        {
            type1Used = true;
        }

        /// <summary>
        /// Marks the phrase-core title as used, so the next first-time LoadTipo1 call redirects a
        /// roll of 1 to the third title.
        /// </summary>
        public static void SetType2Used()
        {
            type2Used = true;
        }

        /// <summary>
        /// Returns the indices 0 to 5 of the prompts of title numEjercicio that are not in
        /// enunciadosUsed, in ascending order. The string tested for index i must match, character
        /// for character, the enunciadoType1 set by case i of the same title in LoadTipo1, or a
        /// prompt already shown would stay selectable. Example: after "berenem" and "vine!" were
        /// served, title 0 gives [1, 2, 4, 5]. Title 2 and any other number give an empty list.
        /// </summary>
        private static List<int> PosiblesFrasesIndex(int numEjercicio)
        {
            List<int> posiblesEjercicios = new List<int>();
            switch (numEjercicio)
            {
                // Verb-agreement prompts, tested in the order of LoadTipo1's title 0 cases 0 to 5.
                case 0:
                {
                    // FRASES EJERCICIO 1
                    if (!enunciadosUsed.Contains("berenem"))
                        posiblesEjercicios.Add(0);
                    if (!enunciadosUsed.Contains("asseguin-se!"))
                        posiblesEjercicios.Add(1);
                    if (!enunciadosUsed.Contains("interpreteu"))
                        posiblesEjercicios.Add(2);
                    if (!enunciadosUsed.Contains("vine!"))
                        posiblesEjercicios.Add(3);
                    if (!enunciadosUsed.Contains("arribaren"))
                        posiblesEjercicios.Add(4);
                    if (!enunciadosUsed.Contains("arribàreu"))
                        posiblesEjercicios.Add(5);
                }
                    break;
                // Phrase-core prompts, matching LoadTipo1's title 1 cases 0 to 5.
                case 1:
                {
                    if (!enunciadosUsed.Contains("de plàstic dur"))
                        posiblesEjercicios.Add(0);
                    if (!enunciadosUsed.Contains("tres síndries senceres"))
                        posiblesEjercicios.Add(1);
                    if (!enunciadosUsed.Contains("viuen a la comarca de l’Anoia"))
                        posiblesEjercicios.Add(2);
                    if (!enunciadosUsed.Contains("adequat als teus coneixements"))
                        posiblesEjercicios.Add(3);
                    if (!enunciadosUsed.Contains("contra tot pronòstic"))
                        posiblesEjercicios.Add(4);
                    if (!enunciadosUsed.Contains("molt silenciosament"))
                        posiblesEjercicios.Add(5);
                }
                    break;
                // The third title avoids repeats with its own index pools in LoadTipo1, so nothing
                // is listed for it here.
                case 2:
                {
                }
                    break;
            }

            // Callers index into this list with a random position, so at least one prompt of the
            // title must still be unused when they call; with all six served there is no element
            // to pick.
            return posiblesEjercicios;
        }

        /// <summary>
        /// Fills title, enunciadoType1 and opcionesType1 with one question and records the prompt
        /// in enunciadosUsed. With isFirstTime true it starts a round: the used-prompt record is
        /// emptied, the title is rolled, and for the third title the index pools and question mode
        /// are set. With isFirstTime false the title is recovered from the title field, which must
        /// then be non-null, so a first-time call has to come first.
        /// </summary>
        public static void LoadTipo1(bool isFirstTime)
        {
            // A fresh set on every call; each numbered case below then replaces it with the set it
            // builds.
            opcionesType1 = new HashSet<KeyValuePair<string, bool>>();
            int titleIndex;
            if (isFirstTime)
            {
                // New round: all twelve short prompts become available again to
                // PosiblesFrasesIndex.
                enunciadosUsed = new List<string>();
                // Unity's integer Random.Range leaves out the upper bound, so the roll is 0, 1 or
                // 2, one value per title.
                titleIndex = Random.Range(0, 3);

                // A title already used is replaced by the third title rather than rerolled, so
                // once both flags are set every first-time call lands on title 2. Example:
                // type1Used true and a roll of 0 give titleIndex 2, and neither flag changes.
                if (type1Used && titleIndex == 0)
                    titleIndex = 2;
                if (type2Used && titleIndex == 1)
                    titleIndex = 2;
                // Flags are updated after the redirection, so a roll that was redirected never
                // marks the title it was redirected away from.
                if (titleIndex == 0)
                    type1Used = true;
                if (titleIndex == 1)
                    type2Used = true;
            }
            else
            {
                // Recovers the title of the round from its exact text. These strings must stay
                // identical to the ones assigned in cases 0 and 1 below; any other text, including
                // both third-title instructions and the titles written by LoadTipo2 and LoadTipo3,
                // selects title 2.
                if (title.Equals("Clica en el sintagma que concorda amb el verb que apareix a la pantalla."))
                    titleIndex = 0;
                else if (title.Equals("Clica en la paraula que fa de nucli de cadascun dels sintagmes següents:"))
                    titleIndex = 1;
                else
                    titleIndex = 2;
            }

            int ejercicioIndex;
            List<int> posiblesEjercicios;

            // Each title writes its instruction, chooses a question index and fills the prompt and
            // options; enunciadosUsed is updated once after the switch.
            switch (titleIndex)
            {
                // Title 0: a verb form is shown and the player picks the subject it agrees with,
                // out of four options of which one is true.
                case 0:
                {
                    title = "Clica en el sintagma que concorda amb el verb que apareix a la pantalla.";
                    // On a first-time call the record was just emptied, so all six prompts are
                    // free and a plain roll from 0 to 5 is enough.
                    if (isFirstTime)
                        ejercicioIndex = Random.Range(0, 6); // random entran en 6 frases
                    else
                    {
                        // Later calls choose evenly among the prompts not yet served. A round can
                        // therefore serve at most six title 0 questions, the first one included,
                        // before the list becomes empty.
                        posiblesEjercicios = PosiblesFrasesIndex(titleIndex);
                        ejercicioIndex = posiblesEjercicios[Random.Range(0, posiblesEjercicios.Count)];
                    }

                    // Case i must set the prompt that PosiblesFrasesIndex tests at index i. The
                    // default branch repeats case 0 and is not reached with indices from 0 to 5.
                    switch (ejercicioIndex)
                    {
                        case 0:
                        {
                            // This text is also the string appended to enunciadosUsed after the
                            // switch, which takes it out of later draws.
                            enunciadoType1 = "berenem";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("en Pere i jo", true));
                            cto1.Add(new KeyValuePair<string, bool>("vosaltres", false));
                            cto1.Add(new KeyValuePair<string, bool>("l'Elena i en Jaume", false));
                            cto1.Add(new KeyValuePair<string, bool>("tu", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 1:
                        {
                            enunciadoType1 = "asseguin-se!";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("nosaltres", false));
                            cto1.Add(new KeyValuePair<string, bool>("senyores", true));
                            cto1.Add(new KeyValuePair<string, bool>("vostè", false));
                            cto1.Add(new KeyValuePair<string, bool>("ell", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 2:
                        {
                            enunciadoType1 = "interpreteu";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("actrius i actors", false));
                            cto1.Add(new KeyValuePair<string, bool>("elles", false));
                            cto1.Add(new KeyValuePair<string, bool>("l'Anna i jo", false));
                            cto1.Add(new KeyValuePair<string, bool>("vosaltres ", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 3:
                        {
                            enunciadoType1 = "vine!";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("jo", false));
                            cto1.Add(new KeyValuePair<string, bool>("tu", true));
                            cto1.Add(new KeyValuePair<string, bool>("ella", false));
                            cto1.Add(new KeyValuePair<string, bool>("tothom", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 4:
                        {
                            // Cases 4 and 5 share the same four option texts and differ only in
                            // which one is marked true, so their true flags must not be swapped
                            // when editing.
                            enunciadoType1 = "arribaren";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("tu i jo", false));
                            cto1.Add(new KeyValuePair<string, bool>("ella i jo", false));
                            cto1.Add(new KeyValuePair<string, bool>("ell i ella", true));
                            cto1.Add(new KeyValuePair<string, bool>("tu i ell", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 5:
                        {
                            enunciadoType1 = "arribàreu";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("tu i jo", false));
                            cto1.Add(new KeyValuePair<string, bool>("ella i jo", false));
                            cto1.Add(new KeyValuePair<string, bool>("ell i ella", false));
                            cto1.Add(new KeyValuePair<string, bool>("tu i ell", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        default:
                        {
                            enunciadoType1 = "berenem";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("en Pere i jo", true));
                            cto1.Add(new KeyValuePair<string, bool>("vosaltres", false));
                            cto1.Add(new KeyValuePair<string, bool>("l'Elena i en Jaume", false));
                            cto1.Add(new KeyValuePair<string, bool>("tu", false));
                            opcionesType1 = cto1;
                        }
                            break;
                    }
                }
                    break;
                // Title 1: a phrase is shown and the player picks its core word. The number of
                // options follows the phrase length, from two for "molt silenciosament" to seven
                // for the Anoia phrase.
                case 1:
                {
                    title = "Clica en la paraula que fa de nucli de cadascun dels sintagmes següents:";
                    if (isFirstTime)
                        ejercicioIndex = Random.Range(0, 6); // random entran en 6 frases
                    else
                    {
                        // Same draw as title 0, limited to the six phrase-core prompts; at most
                        // six title 1 questions fit in a round.
                        posiblesEjercicios = PosiblesFrasesIndex(titleIndex);
                        ejercicioIndex = posiblesEjercicios[Random.Range(0, posiblesEjercicios.Count)];
                    }

                    switch (ejercicioIndex)
                    {
                        case 0:
                        {
                            enunciadoType1 = "de plàstic dur";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("plàstic", false));
                            cto1.Add(new KeyValuePair<string, bool>("dur", false));
                            cto1.Add(new KeyValuePair<string, bool>("de", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 1:
                        {
                            enunciadoType1 = "tres síndries senceres";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("síndries", true));
                            cto1.Add(new KeyValuePair<string, bool>("senceres", false));
                            cto1.Add(new KeyValuePair<string, bool>("tres", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 2:
                        {
                            // The phrase is split into single words and the elided article "l’" is
                            // an option of its own, seven options in all.
                            enunciadoType1 = "viuen a la comarca de l’Anoia";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Anoia", false));
                            cto1.Add(new KeyValuePair<string, bool>("a", false));
                            cto1.Add(new KeyValuePair<string, bool>("la", false));
                            cto1.Add(new KeyValuePair<string, bool>("comarca", false));
                            cto1.Add(new KeyValuePair<string, bool>("de", false));
                            cto1.Add(new KeyValuePair<string, bool>("l’", false));
                            cto1.Add(new KeyValuePair<string, bool>("viuen", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 3:
                        {
                            enunciadoType1 = "adequat als teus coneixements";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("als", false));
                            cto1.Add(new KeyValuePair<string, bool>("adequat", true));
                            cto1.Add(new KeyValuePair<string, bool>("coneixements", false));
                            cto1.Add(new KeyValuePair<string, bool>("teus", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 4:
                        {
                            enunciadoType1 = "contra tot pronòstic";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("tot", false));
                            cto1.Add(new KeyValuePair<string, bool>("contra", true));
                            cto1.Add(new KeyValuePair<string, bool>("pronòstic", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 5:
                        {
                            enunciadoType1 = "molt silenciosament";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("silenciosament", true));
                            cto1.Add(new KeyValuePair<string, bool>("molt", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        // Not reached with indices from 0 to 5; repeats case 0.
                        default:
                        {
                            enunciadoType1 = "de plàstic dur";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("plàstic", false));
                            cto1.Add(new KeyValuePair<string, bool>("dur", false));
                            cto1.Add(new KeyValuePair<string, bool>("de", true));
                            opcionesType1 = cto1;
                        }
                            break;
                    }
                }
                    break;
                // Title 2: one word or phrase of a sentence is tagged, and depending on
                // titleEjercicio3, chosen at the start of the round, the player answers Subjecte
                // or Predicat or names its phrase type.
                case 2: // ejercicio 3
                {
                    if (isFirstTime)
                    {
                        // Both pools are rebuilt at the start of a round so that each question of
                        // the chosen mode can be drawn once.
                        posiblesEnunciadosEjercicio3_1 = new List<int>();
                        posiblesEnunciadosEjercicio3_2 = new List<int>();

                        // Indices 0 to 24 (25 values) are subject/predicate questions and 25 to 43
                        // (19 values) are phrase-type questions. The split at 24 must agree with
                        // the sentence bands and switch cases below.
                        for (int i = 0; i <= 43; i++)
                        {
                            if (i <= 24)
                                posiblesEnunciadosEjercicio3_1.Add(i);
                            else
                                posiblesEnunciadosEjercicio3_2.Add(i);
                        }


                        // Chooses the question mode for the whole round. Later calls reuse
                        // titleEjercicio3 and the title text set here, because the title is only
                        // written on this path.
                        if (Random.Range(0, 2) == 0)
                        {
                            titleEjercicio3 = 0;
                            title =
                                "Indica, clicant en la casella corresponent, quines paraules formen part del subjecte i quines formen part del predicat de l’oració:";
                        }
                        else
                        {
                            titleEjercicio3 = 1;
                            title = "Clica en el tipus de sintagma que és dins de l’oració:";
                        }
                    }

                    // Draws without replacement from the pool of the current mode, removing the
                    // value drawn. After 25 draws in mode 0, or 19 in mode 1, the pool is empty
                    // and there is nothing to index, so a round must stay below those counts. A
                    // non-first call only finds filled pools if the first call of its round took
                    // this branch.
                    if (titleEjercicio3 == 0)
                    {
                        int rnd = Random.Range(0, posiblesEnunciadosEjercicio3_1.Count);
                        ejercicioIndex = posiblesEnunciadosEjercicio3_1[rnd];
                        posiblesEnunciadosEjercicio3_1.Remove(ejercicioIndex);
                    }
                    else
                    {
                        int rnd = Random.Range(0, posiblesEnunciadosEjercicio3_2.Count);
                        ejercicioIndex = posiblesEnunciadosEjercicio3_2[rnd];
                        posiblesEnunciadosEjercicio3_2.Remove(ejercicioIndex);
                    }

                    // Chooses the base sentence by index band, one band per sentence: 0–4, 5–14,
                    // 15–24, 25–28, 29–31, 32–33, 34–36, 37–39 and 40–43. Base texts end in ": "
                    // or "? " so the appended word stands apart. Example: index 17 falls in 15–24,
                    // and case 17 appends "hem escrit" with Predicat true.
                    if (ejercicioIndex <= 4)
                        enunciadoType1 = "Els afeccionats aplaudeixen les jugadores: ";
                    else if (ejercicioIndex <= 14)
                        enunciadoType1 = "La teva feina consisteix a controlar l’accés al pàrquing: ";
                    else if (ejercicioIndex <= 24)
                        enunciadoType1 = "Els teus cosins i jo hem escrit a les teves germanes: ";
                    else if (ejercicioIndex <= 28)
                        enunciadoType1 = "Aquest any el meu germà i jo anirem de vacances al delta de l’Ebre: ";
                    else if (ejercicioIndex <= 31)
                        enunciadoType1 = "Quins alumnes participaran en la competició esportiva de la setmana vinent? ";
                    else if (ejercicioIndex <= 33)
                        enunciadoType1 = "El candidat és digne per al càrrec: ";
                    else if (ejercicioIndex <= 36)
                        enunciadoType1 = "Ningú ha trobat el gos enlloc: ";
                    else if (ejercicioIndex <= 39)
                        enunciadoType1 = "A l’estiu habitualment sopem a la terrassa: ";
                    else if (ejercicioIndex <= 43)
                        enunciadoType1 = "Sou vosaltres els propietaris de la plaça apta per a furgoneta? ";
                    
                    // Each case appends the tagged word or phrase and sets the options. Cases 0 to
                    // 24 offer Subjecte and Predicat; cases 25 to 43 offer SN, SAdj, SPrep and
                    // SAdv; in each case one option is true.
                    switch (ejercicioIndex)
                    {
                        // Cases 0 to 4 tag the words of the first sentence; only "els" and
                        // "afeccionats" are Subjecte, the same split LoadTipo2 uses for this
                        // sentence.
                        case 0:
                        {
                            enunciadoType1 += "aplaudeixen";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 1:
                        {
                            enunciadoType1 += "les";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 2:
                        {
                            enunciadoType1 += "els";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 3:
                        {
                            enunciadoType1 += "jugadores";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 4:
                        {
                            enunciadoType1 += "afeccionats";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        // Cases 5 to 14 tag the words of the second sentence in the same order as
                        // LoadTipo2's list for it; only "la", "teva" and "feina" are Subjecte.
                        case 5:
                        {
                            enunciadoType1 += "a";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 6:
                        {
                            enunciadoType1 += "la";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 7:
                        {
                            enunciadoType1 += "consisteix";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 8:
                        {
                            enunciadoType1 += "l'";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 9:
                        {
                            enunciadoType1 += "pàrquing";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 10:
                        {
                            enunciadoType1 += "teva";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 11:
                        {
                            enunciadoType1 += "controlar";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 12:
                        {
                            enunciadoType1 += "feina";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 13:
                        {
                            enunciadoType1 += "accés";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 14:
                        {
                            enunciadoType1 += "al";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        // Cases 15 to 24 cover the third sentence; "els", "teus", "cosins", "i"
                        // and "jo" are Subjecte and the rest Predicat, matching LoadTipo2.
                        case 15:
                        {
                            enunciadoType1 += "els";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 16:
                        {
                            enunciadoType1 += "a";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 17:
                        {
                            enunciadoType1 += "hem escrit";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 18:
                        {
                            enunciadoType1 += "teus";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 19:
                        {
                            enunciadoType1 += "germanes";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 20:
                        {
                            enunciadoType1 += "cosins";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 21:
                        {
                            enunciadoType1 += "jo";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 22:
                        {
                            enunciadoType1 += "les";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 23:
                        {
                            enunciadoType1 += "i";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", true));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", false));
                            opcionesType1 = cto1;
                        }
                            break;
                        case 24:
                        {
                            enunciadoType1 += "teves";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("Subjecte", false));
                            cto1.Add(new KeyValuePair<string, bool>("Predicat", true));
                            opcionesType1 = cto1;
                        }
                            break;
                        //from 25 to x
                        case 25:
                        {
                            // First phrase-type question. From here on the options are the four
                            // phrase labels, and each case's label agrees with the one LoadTipo2
                            // gives the same phrase.
                            enunciadoType1 += "al delta de l’Ebre";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 26:
                        {
                            enunciadoType1 += "de vacances";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 27:
                        {
                            enunciadoType1 += "aquest any";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 28:
                        {
                            enunciadoType1 += "el meu germà i jo";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 29:
                        {
                            enunciadoType1 += "en la competició esportiva";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 30:
                        {
                            enunciadoType1 += "de la setmana vinent";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 31:
                        {
                            enunciadoType1 += "quins alumnes";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        // Cases 32 and 33 form the only two-question band, so the else-if limit of
                        // 33 above must move if a phrase is added to this sentence.
                        case 32:
                        {
                            enunciadoType1 += "el candidat";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 33:
                        {
                            enunciadoType1 += "digne per al càrrec";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", true));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 34:
                        {
                            enunciadoType1 += "el gos";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 35:
                        {
                            enunciadoType1 += "ningú";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 36:
                        {
                            enunciadoType1 += "enlloc";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", true));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 37:
                        {
                            enunciadoType1 += "habitualment";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", true));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 38:
                        {
                            enunciadoType1 += "a la terrassa";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 39:
                        {
                            enunciadoType1 += "a l’estiu";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 40:
                        {
                            enunciadoType1 += "apta per a furgoneta";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", true));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 41:
                        {
                            enunciadoType1 += "vosaltres";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 42:
                        {
                            enunciadoType1 += "de la plaça";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        case 43:
                        {
                            enunciadoType1 += "els propietaris";
                            HashSet<KeyValuePair<string, bool>> cto1 =
                                new HashSet<KeyValuePair<string, bool>>();
                            cto1.Add(new KeyValuePair<string, bool>("SN", true));
                            cto1.Add(new KeyValuePair<string, bool>("SAdj", false));
                            cto1.Add(new KeyValuePair<string, bool>("SPrep", false));
                            cto1.Add(new KeyValuePair<string, bool>("SAdv", false));
                            opcionesType1 = cto1;
                        }

                            break;
                        // Not reached for pool values, which run from 0 to 43; it would leave the
                        // base sentence without a tagged word and the option set empty.
                        default:
                            break;
                    }
                }
                    break;
            }

            enunciadosUsed.Add(enunciadoType1); // add frase after loadType --> not include frase in next choice
        }


        /// <summary>
        /// Fills title, opcionesType2, fraseType2 and palabrasType2 with one classification
        /// exercise. A roll picks subject/predicate or phrase-type labelling, and
        /// GameController.difficulty picks the sentence. No record of shown sentences is kept here,
        /// so the same sentence can come up on consecutive calls.
        /// </summary>
        public static void LoadTipo2()
        {
            // Cleared first because the cases below add pairs to this set instead of replacing it.
            palabrasType2 = new HashSet<KeyValuePair<string, string>>();
            int titleIndex = Random.Range(0, 2); // 2 enunciados posibles
            int ejercicioIndex;
            switch (titleIndex)
            {
                case 0:
                {
                    // The trailing newline makes this text differ from LoadTipo1's
                    // subject/predicate title, so the two are not interchangeable in string
                    // comparisons.
                    title =
                        "Indica, clicant en la casella corresponent, quines paraules formen part del subjecte i quines formen part del predicat de l’oració:\n";
                    // Labels the player can assign; each pair below uses one of them as its
                    // expected value.
                    List<string> listaOpciones = new List<string>();
                    listaOpciones.Add("Subjecte");
                    listaOpciones.Add("Predicat");
                    opcionesType2 = listaOpciones;

                    #region Difficulty 1 (easy)

                    // Bands for this title are one index wide: Random.Range(0, 1) gives 0, (1, 2)
                    // gives 1 and (2, 3) gives 2. So difficulty 1, 2 and 3 select sentences 0, 1
                    // and 2, and any other value falls back to sentence 0.
                    if (GameController.difficulty == 1)
                    {
                        ejercicioIndex = Random.Range(0, 1);
                    }

                    #endregion

                    #region Difficulty 2 (medium)

                    else if (GameController.difficulty == 2)
                    {
                        ejercicioIndex = Random.Range(1, 2);
                    }

                    #endregion

                    #region Difficulty 3 (hard)

                    else if (GameController.difficulty == 3)
                    {
                        ejercicioIndex = Random.Range(2, 3);
                    }

                    #endregion

                    #region Difficulty Default

                    else
                    {
                        ejercicioIndex = Random.Range(0, 1);
                    }

                    #endregion
                    
                    // Each case lists every word of its sentence once with its part, lower case. A
                    // HashSet keeps distinct pairs only, so a word appearing twice with the same
                    // label would be stored once.
                    switch (ejercicioIndex)
                    {
                        case 0:
                        {
                            fraseType2 = "Els afeccionats aplaudeixen les jugadores.";
                            palabrasType2.Add(new KeyValuePair<string, string>("aplaudeixen", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("les", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("els", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("jugadores", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("afeccionats", "Subjecte"));
                        }
                            break;
                        case 1:
                        {
                            fraseType2 = "La teva feina consisteix a controlar l’accés al pàrquing.";
                            palabrasType2.Add(new KeyValuePair<string, string>("a", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("la", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("consisteix", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("l'", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("pàrquing", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("teva", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("controlar", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("feina", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("accés", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("al", "Predicat"));
                        }
                            break;
                        case 2:
                        {
                            fraseType2 = "Els teus cosins i jo hem escrit a les teves germanes.";
                            palabrasType2.Add(new KeyValuePair<string, string>("els", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("a", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("hem escrit", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("teus", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("germanes", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("cosins", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("jo", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("les", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("i", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("teves", "Predicat"));
                        }
                            break;
                        // Not reached with the bands above; repeats case 0.
                        default:
                        {
                            fraseType2 = "Els afeccionats aplaudeixen les jugadores.";
                            palabrasType2.Add(new KeyValuePair<string, string>("aplaudeixen", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("les", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("els", "Subjecte"));
                            palabrasType2.Add(new KeyValuePair<string, string>("jugadores", "Predicat"));
                            palabrasType2.Add(new KeyValuePair<string, string>("afeccionats", "Subjecte"));
                        }
                            break;
                    }
                }
                    break;
                // Second title: the phrases of the sentence are labelled by type instead of every
                // word.
                case 1:
                {
                    title = "Clica en el tipus de sintagma que és dins de l’oració:";

                    List<string> listaOpciones = new List<string>();
                    listaOpciones.Add("SN");
                    listaOpciones.Add("SAdj");
                    listaOpciones.Add("SPrep");
                    listaOpciones.Add("SAdv");
                    opcionesType2 = listaOpciones;

                    #region Difficulty 1 (easy)

                    // Bands here are two indices wide: difficulty 1 gives 0 or 1, 2 gives 2 or 3,
                    // 3 gives 4 or 5, and any other value gives 0 or 1.
                    if (GameController.difficulty == 1)
                    {
                        ejercicioIndex = Random.Range(0, 2);
                    }

                    #endregion

                    #region Difficulty 2 (medium)

                    else if (GameController.difficulty == 2)
                    {
                        ejercicioIndex = Random.Range(2, 4);
                    }

                    #endregion

                    #region Difficulty 3 (hard)

                    else if (GameController.difficulty == 3)
                    {
                        ejercicioIndex = Random.Range(4, 6);
                    }

                    #endregion

                    #region Difficulty Default

                    else
                    {
                        ejercicioIndex = Random.Range(0, 2);
                    }

                    #endregion
                    
                    // Keys are whole phrases, some of several words, such as "el meu germà i jo".
                    // The six sentences, and every phrase with its label, match LoadTipo1's title
                    // 2 indices 25 to 43 band by band.
                    switch (ejercicioIndex)
                    {
                        case 0:
                        {
                            fraseType2 = "Aquest any el meu germà i jo anirem de vacances al delta de l’Ebre.";
                            palabrasType2.Add(new KeyValuePair<string, string>("al delta de l’Ebre", "SPrep"));
                            palabrasType2.Add(new KeyValuePair<string, string>("de vacances", "SPrep"));
                            palabrasType2.Add(new KeyValuePair<string, string>("aquest any", "SN"));
                            palabrasType2.Add(new KeyValuePair<string, string>("el meu germà i jo", "SN"));
                        }
                            break;
                        case 1:
                        {
                            fraseType2 = "Quins alumnes participaran en la competició esportiva de la setmana vinent?";
                            palabrasType2.Add(
                                new KeyValuePair<string, string>("en la competició esportiva", "SPrep"));
                            palabrasType2.Add(new KeyValuePair<string, string>("de la setmana vinent", "SPrep"));
                            palabrasType2.Add(new KeyValuePair<string, string>("quins alumnes", "SN"));
                        }
                            break;
                        case 2:
                        {
                            fraseType2 = "El candidat és digne per al càrrec.";
                            palabrasType2.Add(new KeyValuePair<string, string>("el candidat", "SN"));
                            palabrasType2.Add(new KeyValuePair<string, string>("digne per al càrrec", "SAdj"));
                        }
                            break;
                        case 3:
                        {
                            fraseType2 = "Ningú ha trobat el gos enlloc.";
                            palabrasType2.Add(new KeyValuePair<string, string>("el gos", "SN"));
                            palabrasType2.Add(new KeyValuePair<string, string>("ningú", "SN"));
                            palabrasType2.Add(new KeyValuePair<string, string>("enlloc", "SAdv"));
                        }
                            break;
                        case 4:
                        {
                            fraseType2 = "A l’estiu habitualment sopem a la terrassa.";
                            palabrasType2.Add(new KeyValuePair<string, string>("habitualment", "SAdv"));
                            palabrasType2.Add(new KeyValuePair<string, string>("a la terrassa", "SPrep"));
                            palabrasType2.Add(new KeyValuePair<string, string>("a l’estiu", "SPrep"));
                        }
                            break;
                        case 5:
                        {
                            fraseType2 = "Sou vosaltres els propietaris de la plaça apta per a furgoneta?";
                            palabrasType2.Add(new KeyValuePair<string, string>("apta per a furgoneta", "SAdj"));
                            palabrasType2.Add(new KeyValuePair<string, string>("vosaltres", "SN"));
                            palabrasType2.Add(new KeyValuePair<string, string>("de la plaça", "SPrep"));
                            palabrasType2.Add(new KeyValuePair<string, string>("els propietaris", "SN"));
                        }
                            break;
                        // Not reached with the bands above; repeats case 0.
                        default:
                        {
                            fraseType2 = "Aquest any el meu germà i jo anirem de vacances al delta de l’Ebre.";
                            palabrasType2.Add(new KeyValuePair<string, string>("al delta de l’Ebre", "SPrep"));
                            palabrasType2.Add(new KeyValuePair<string, string>("de vacances", "SPrep"));
                            palabrasType2.Add(new KeyValuePair<string, string>("aquest any", "SN"));
                            palabrasType2.Add(new KeyValuePair<string, string>("el meu germà i jo", "SN"));
                        }
                            break;
                    }
                }
                    break;
            }
        }

        /// <summary>
        /// Question mode of LoadTipo1's third title for the current round: 0 for subject/predicate,
        /// 1 for phrase type. It is written on a first-time call and read by the later calls of the
        /// round.
        /// </summary>
        static int titleEjercicio3 = 0;
        /// <summary>
        /// Subject/predicate indices (0 to 24) not yet drawn this round. LoadTipo1 refills it on a
        /// first-time third-title call and removes each value it draws.
        /// </summary>
        static List<int> posiblesEnunciadosEjercicio3_1 = new List<int>();
        /// <summary>
        /// Phrase-type indices (25 to 43) not yet drawn this round, refilled and consumed the same
        /// way.
        /// </summary>
        static List<int> posiblesEnunciadosEjercicio3_2 = new List<int>();

        /// <summary>
        /// Fills title, opcionesType3 and correctasType3 with one exercise, chosen by a roll over
        /// four titles: building subject phrases, building prepositional phrases, assembling plural
        /// nouns from syllables, and picking rhyming adjectives. The syllable and rhyme titles
        /// choose their item from GameController.difficulty.
        /// </summary>
        public static void LoadTipo3()
        {
            // New lists on every call, because every branch fills them with Add.
            opcionesType3 = new List<string>();
            correctasType3 = new List<string>();
            
            // A value from 0 to 3, one per title below.
            int titleIndex = Random.Range(0, 4);
            int ejercicioIndex;
            switch (titleIndex)
            {
                case 0:
                {
                    // The instruction asks for every possible subject phrase, which is why
                    // correctasType3 holds many combinations rather than a single answer.
                    title = "Crea amb les paraules del quadre tots els sintagmes que podrien ser el subjecte de " +
                            "l’oració següent. No es pot repetir cap element en cap dels sintagmes.";

                    #region Difficulty 1 (easy)

                    if (GameController.difficulty == 1)
                    {
                        ejercicioIndex = Random.Range(0, 1);
                    }

                    #endregion

                    #region Difficulty 2 (medium)

                    else if (GameController.difficulty == 2)
                    {
                        ejercicioIndex = Random.Range(1, 2);
                    }

                    #endregion

                    #region Difficulty 3 (hard)

                    else if (GameController.difficulty == 3)
                    {
                        ejercicioIndex = Random.Range(2, 3);
                    }

                    #endregion

                    #region Difficulty Default

                    else
                    {
                        ejercicioIndex = Random.Range(0, 1);
                    }

                    #endregion

                    ejercicioIndex = Random.Range(0, 1);
                    
                    // Each piece ends in a space, so joining the chosen pieces gives a
                    // correctasType3 entry directly: "el " + "músic " + "austríac " + "Mozart "
                    // makes "el músic austríac Mozart ".
                    opcionesType3.Add("el ");
                    opcionesType3.Add("Mozart ");
                    opcionesType3.Add("músic ");
                    opcionesType3.Add("compositor ");
                    opcionesType3.Add("austríac ");
                    opcionesType3.Add("i ");

                    // The 17 accepted phrases, including both orders of the coordinated nouns
                    // ("músic i compositor" and "compositor i músic"); each keeps the trailing
                    // space of its last piece.
                    correctasType3.Add("Mozart ");
                    correctasType3.Add("el músic ");
                    correctasType3.Add("el músic Mozart ");
                    correctasType3.Add("el compositor ");
                    correctasType3.Add("el compositor Mozart ");
                    correctasType3.Add("el músic i compositor ");
                    correctasType3.Add("el músic i compositor Mozart ");
                    correctasType3.Add("el músic austríac ");
                    correctasType3.Add("el músic austríac Mozart ");
                    correctasType3.Add("el compositor austríac ");
                    correctasType3.Add("el compositor austríac Mozart ");
                    correctasType3.Add("el músic austríac i compositor ");
                    correctasType3.Add("el músic austríac i compositor Mozart ");
                    correctasType3.Add("el compositor i músic ");
                    correctasType3.Add("el compositor i músic Mozart ");
                    correctasType3.Add("el compositor i músic austríac ");
                    correctasType3.Add("el compositor i músic austríac Mozart ");
                }
                    break;
                case 1:
                {
                    // The prepositional-phrase title, with its own space-terminated pieces.
                    title =
                        "Ordena els elements i crea els sintagmes preposicionals possibles a partir dels " +
                        "mots següents. No es pot repetir cap element en cap dels sintagmes.";

                    #region Difficulty 1 (easy)

                    if (GameController.difficulty == 1)
                    {
                        ejercicioIndex = Random.Range(0, 1);
                    }

                    #endregion

                    #region Difficulty 2 (medium)

                    else if (GameController.difficulty == 2)
                    {
                        ejercicioIndex = Random.Range(1, 2);
                    }

                    #endregion

                    #region Difficulty 3 (hard)

                    else if (GameController.difficulty == 3)
                    {
                        ejercicioIndex = Random.Range(2, 3);
                    }

                    #endregion

                    #region Difficulty Default

                    else
                    {
                        ejercicioIndex = Random.Range(0, 1);
                    }

                    #endregion

                    ejercicioIndex = Random.Range(0, 1);

                    // Joining "a " + "través " + "de " + "la " + "porta " gives "a través de la
                    // porta ", one of the nine accepted answers. Every accepted answer starts with
                    // "a", "de" or "a través de", then "la porta" and optional modifiers.
                    if (ejercicioIndex == 0)
                    {
                        opcionesType3.Add("través ");
                        opcionesType3.Add("porta ");
                        opcionesType3.Add("de ");
                        opcionesType3.Add("mig ");
                        opcionesType3.Add("badada ");
                        opcionesType3.Add("a ");
                        opcionesType3.Add("la ");

                        correctasType3.Add("a la porta ");
                        correctasType3.Add("a la porta badada ");
                        correctasType3.Add("a la porta mig badada ");
                        correctasType3.Add("de la porta ");
                        correctasType3.Add("de la porta badada ");
                        correctasType3.Add("de la porta mig badada ");
                        correctasType3.Add("a través de la porta ");
                        correctasType3.Add("a través de la porta badada ");
                        correctasType3.Add("a través de la porta mig badada ");
                    }
                    else
                    {
                        Debug.Log("Default Ejercicios");
                        opcionesType3.Add("través ");
                        opcionesType3.Add("porta ");
                        opcionesType3.Add("porta ");
                        opcionesType3.Add("mig ");
                        opcionesType3.Add("badada ");
                        opcionesType3.Add("a ");
                        opcionesType3.Add("la ");

                        correctasType3.Add("a la porta ");
                        correctasType3.Add("a la porta badada ");
                        correctasType3.Add("a la porta mig badada ");
                        correctasType3.Add("de la porta ");
                        correctasType3.Add("de la porta badada ");
                        correctasType3.Add("de la porta mig badada ");
                        correctasType3.Add("a través de la porta ");
                        correctasType3.Add("a través de la porta badada ");
                        correctasType3.Add("a través de la porta mig badada ");
                    }
                }
                    break;
                case 2:
                {
                    // Syllable title: three plural nouns must be built so that no syllable is used
                    // twice.
                    title = "Extreu 3 substantius en plural de cada sèrie de síl·labes, tenint en compte que cada " +
                            "síl·laba només es pot emprar en un sol mot.";

                    #region Difficulty 1 (easy)

                    // Difficulty 1 gives item 0 or 1, difficulty 2 item 2, difficulty 3 item 3,
                    // and any other value 0 or 1. The rhyme title below uses the same bands.
                    if (GameController.difficulty == 1)
                    {
                        ejercicioIndex = Random.Range(0, 2);
                    }

                    #endregion

                    #region Difficulty 2 (medium)

                    else if (GameController.difficulty == 2)
                    {
                        ejercicioIndex = Random.Range(2, 3);
                    }

                    #endregion

                    #region Difficulty 3 (hard)

                    else if (GameController.difficulty == 3)
                    {
                        ejercicioIndex = Random.Range(3, 4);
                    }

                    #endregion

                    #region Difficulty Default

                    else
                    {
                        ejercicioIndex = Random.Range(0, 2);
                    }

                    #endregion

                    // Syllables carry no trailing space, so answers are plain words. In each item
                    // the three answers use every syllable exactly once; in case 0, cin + tu +
                    // rons, ve + ïns and co + sins use all seven.
                    switch (ejercicioIndex)
                    {
                        case 0:
                        {
                            opcionesType3.Add("cin");
                            opcionesType3.Add("ve");
                            opcionesType3.Add("co");
                            opcionesType3.Add("rons");
                            opcionesType3.Add("ïns");
                            opcionesType3.Add("sins");
                            opcionesType3.Add("tu");

                            correctasType3.Add("veïns");
                            correctasType3.Add("cinturons");
                            correctasType3.Add("cosins");
                        }
                            break;
                        case 1:
                        {
                            // po + e + tes + ses makes "poetesses", and ba + lan + ces and plat +
                            // ges use the remaining five of the nine syllables.
                            opcionesType3.Add("ces");
                            opcionesType3.Add("ba");
                            opcionesType3.Add("plat");
                            opcionesType3.Add("e");
                            opcionesType3.Add("ges");
                            opcionesType3.Add("po");
                            opcionesType3.Add("tes");
                            opcionesType3.Add("ses");
                            opcionesType3.Add("lan");

                            correctasType3.Add("balances");
                            correctasType3.Add("platges");
                            correctasType3.Add("poetesses");
                        }
                            break;
                        case 2:
                        {
                            // em + pe + ra + drius, de + sit + jos and com + tes use all nine
                            // syllables.
                            opcionesType3.Add("tes");
                            opcionesType3.Add("em");
                            opcionesType3.Add("drius");
                            opcionesType3.Add("de");
                            opcionesType3.Add("sit");
                            opcionesType3.Add("com");
                            opcionesType3.Add("ra");
                            opcionesType3.Add("pe");
                            opcionesType3.Add("jos");

                            correctasType3.Add("emperadrius");
                            correctasType3.Add("desitjos");
                            correctasType3.Add("comtes");
                        }
                            break;
                        case 3:
                        {
                            // ar + ru + gues, ta + ron + ges and ca + bas + sos use all nine
                            // syllables.
                            opcionesType3.Add("gues");
                            opcionesType3.Add("ron");
                            opcionesType3.Add("ar");
                            opcionesType3.Add("ges");
                            opcionesType3.Add("bas");
                            opcionesType3.Add("ta");
                            opcionesType3.Add("ca");
                            opcionesType3.Add("ru");
                            opcionesType3.Add("sos");

                            correctasType3.Add("arrugues");
                            correctasType3.Add("taronges");
                            correctasType3.Add("cabassos");
                        }
                            break;
                        // Not reached with the bands above; repeats case 0.
                        default:
                        {
                            opcionesType3.Add("cin");
                            opcionesType3.Add("ve");
                            opcionesType3.Add("co");
                            opcionesType3.Add("rons");
                            opcionesType3.Add("ïns");
                            opcionesType3.Add("sins");
                            opcionesType3.Add("tu");

                            correctasType3.Add("veïns");
                            correctasType3.Add("cinturons");
                            correctasType3.Add("cosins");
                        }
                            break;
                    }
                }
                    break;
                case 3:
                {
                    // Rhyme title: the player selects words rather than combining them, and the
                    // five correctasType3 entries appear verbatim among the options.
                    title = "Clica en els 5 adjectius que rimen entre ells.";

                    #region Difficulty 1 (easy)

                    if (GameController.difficulty == 1)
                    {
                        ejercicioIndex = Random.Range(0, 2);
                    }

                    #endregion

                    #region Difficulty 2 (medium)

                    else if (GameController.difficulty == 2)
                    {
                        ejercicioIndex = Random.Range(2, 3);
                    }

                    #endregion

                    #region Difficulty 3 (hard)

                    else if (GameController.difficulty == 3)
                    {
                        ejercicioIndex = Random.Range(3, 4);
                    }

                    #endregion

                    #region Difficulty Default

                    else
                    {
                        ejercicioIndex = Random.Range(0, 2);
                    }

                    #endregion

                    // Items have 12, 12, 11 and 10 options, with five correct in each. A correct
                    // entry must be spelled exactly as in the options, accents included, or it can
                    // never be selected.
                    switch (ejercicioIndex)
                    {
                        case 0:
                        {
                            opcionesType3.Add("capgròs");
                            opcionesType3.Add("ufanós");
                            opcionesType3.Add("repòs");
                            opcionesType3.Add("envejós");
                            opcionesType3.Add("esbós");
                            opcionesType3.Add("rigorós");
                            opcionesType3.Add("ambdós");
                            opcionesType3.Add("calabós");
                            opcionesType3.Add("peresós");
                            opcionesType3.Add("misteriós");
                            opcionesType3.Add("arròs");
                            opcionesType3.Add("anticòs");

                            correctasType3.Add("ufanós");
                            correctasType3.Add("envejós");
                            correctasType3.Add("rigorós");
                            correctasType3.Add("peresós");
                            correctasType3.Add("misteriós");
                        }
                            break;
                        case 1:
                        {
                            opcionesType3.Add("pedal");
                            opcionesType3.Add("queixal");
                            opcionesType3.Add("tribunal");
                            opcionesType3.Add("habitual");
                            opcionesType3.Add("canal");
                            opcionesType3.Add("puntual");
                            opcionesType3.Add("actual");
                            opcionesType3.Add("tal");
                            opcionesType3.Add("tropical");
                            opcionesType3.Add("ullal");
                            opcionesType3.Add("campal");
                            opcionesType3.Add("hospital");

                            correctasType3.Add("habitual");
                            correctasType3.Add("puntual");
                            correctasType3.Add("actual");
                            correctasType3.Add("tropical");
                            correctasType3.Add("campal");
                        }
                            break;
                        case 2:
                        {
                            opcionesType3.Add("abastant");
                            opcionesType3.Add("tolerant");
                            opcionesType3.Add("endavant");
                            opcionesType3.Add("ignorant");
                            opcionesType3.Add("mitjançant");
                            opcionesType3.Add("anant");
                            opcionesType3.Add("picant");
                            opcionesType3.Add("durant");
                            opcionesType3.Add("netejant");
                            opcionesType3.Add("amargant");
                            opcionesType3.Add("farsant");

                            correctasType3.Add("tolerant");
                            correctasType3.Add("ignorant");
                            correctasType3.Add("picant");
                            correctasType3.Add("amargant");
                            correctasType3.Add("farsant");
                        }
                            break;
                        case 3:
                        {
                            opcionesType3.Add("balear");
                            opcionesType3.Add("fossar");
                            opcionesType3.Add("tarongerar");
                            opcionesType3.Add("familiar");
                            opcionesType3.Add("acatar");
                            opcionesType3.Add("irregular");
                            opcionesType3.Add("ovípar ");
                            opcionesType3.Add("triangular");
                            opcionesType3.Add("búlgar");
                            opcionesType3.Add("popular");

                            correctasType3.Add("balear");
                            correctasType3.Add("familiar");
                            correctasType3.Add("irregular");
                            correctasType3.Add("triangular");
                            correctasType3.Add("popular");
                        }
                            break;
                        // Not reached with the bands above; repeats case 0.
                        default:
                        {
                            opcionesType3.Add("capgròs");
                            opcionesType3.Add("ufanós");
                            opcionesType3.Add("repòs");
                            opcionesType3.Add("envejós");
                            opcionesType3.Add("esbós");
                            opcionesType3.Add("rigorós");
                            opcionesType3.Add("ambdós");
                            opcionesType3.Add("calabós");
                            opcionesType3.Add("peresós");
                            opcionesType3.Add("misteriós");
                            opcionesType3.Add("arròs");
                            opcionesType3.Add("anticòs");

                            correctasType3.Add("ufanós");
                            correctasType3.Add("envejós");
                            correctasType3.Add("rigorós");
                            correctasType3.Add("peresós");
                            correctasType3.Add("misteriós");
                        }
                            break;
                    }
                }
                    break;
            }
        }
    }
}
