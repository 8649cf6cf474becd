/*
 * Builds a fixed set of six quiz questions for the current level and hands them out to callers.
 * LoadPreguntas reads GameController.levelLoaded, builds six Pregunta objects from strings written
 * inline for that level, and replaces a static list with them. GetPregunta then returns either a
 * random entry or one picked by index from that list. The list is static and shared by every
 * caller. LoadPreguntas must therefore run before either getter, and each later load throws away
 * the previous set.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

namespace Futbol
{
    /// <summary>
    /// Every member is static even though the class derives from MonoBehaviour, so callers use the
    /// class directly and need no scene instance to load or read questions.
    /// </summary>
    public class BDPreguntas : MonoBehaviour
    {
        /// <summary>
        /// Holds the six questions of the last load and starts empty. Before any load,
        /// GetPregunta() draws index 0 from an empty list, and the list indexer throws
        /// ArgumentOutOfRangeException. ConfigureBD replaces the list whole instead of appending,
        /// so after any load it holds exactly six entries.
        /// </summary>
        private static List<Pregunta> preguntas = new List<Pregunta>();


        /// <summary>
        /// Public entry point that only forwards to ConfigureBD. The level is read at this call,
        /// not when the class is first used.
        /// </summary>
        public static void LoadPreguntas()
        {
            ConfigureBD();
        }

        /// <summary>
        /// Reads GameController.levelLoaded at the moment of the call, so the level must be set
        /// before loading. It allocates six new Pregunta objects on every call, even when the level
        /// has not changed since the last load.
        /// </summary>
        private static void ConfigureBD()
        {
            // All six questions of a level share this one prompt. Each Pregunta also gets an item
            // string, one separate string and a list of five more strings, in that argument order.
            string enunciado;
            // Each slot starts null, but every branch below assigns all six slots. That includes
            // both halves of level 4 and the default, so the final list never holds a null.
            Pregunta p1 = null;
            Pregunta p2 = null;
            Pregunta p3 = null;
            Pregunta p4 = null;
            Pregunta p5 = null;
            Pregunta p6 = null;
            // The level number picks the question set. Levels 2, 3 and 4 have their own sets.
            // Level 1 and any other value, such as 0, 5 or a negative number, get the same six
            // questions, because the default branch repeats case 1 word for word.
            switch (GameController.levelLoaded)
            {
                //P1
                case 1:
                    //Pregunta Ordre Alfabetic
                    enunciado = "Para la pilota clicant a la paraula que alfabèticament va a continuació del mot que s’indica: ";
                    {
                        //1Casa-CasAl-CasCa-CasCo-CasEt-CasTa-CasAr
                        p1 = new Pregunta(
                         enunciado,
                         "casa",
                         "casal",
                         new List<string>()
                                                {
                              "casta",
                              "caseta",
                              "casona",
                              "casc",
                              "casar"
                                                });
                        //2Fill-FiBl-FiIl-FiIt-FiLl-FiOr-FiRa
                        p2 = new Pregunta(
                         enunciado,
                         "fill",
                         "fillol",
                         new List<string>()
                    {
                        "fiblar",
                        "film",
                        "fiord",
                        "filigrana",
                        "final"
                    });
                        //3Cotxe-CotXe-CotXo-CotI-CotO
                        p3 = new Pregunta(
                         enunciado,
                         "cotorra",
                         "cotxe",
                         new List<string>()
                    {
                        "cotonaire",
                        "cotxera",
                        "cotna",
                        "cota",
                        "cotó"
                    });
                        //4Grup *- grumoll-guant
                        p4 = new Pregunta(
                         enunciado,
                         "gruta",
                         "guaita",
                         new List<string>()
                    {
                        "gual",
                        "grup",
                        "grumoll",
                        "gruix",
                        "guant"
                    });
                        //5Traginar-tramaIl-traMal-traMar-traMb-traME-traMu-traMv-traMó-traNç-traNy-traPa-traPr-traQì-traQu-traRa-traRe-traRi-traRo-traSt-traSò-traSó-traTl-traTn-traTs-graVà-trauC-traVé-tràNg
                        p5 = new Pregunta(
                         enunciado,
                         "tramvia",
                         "tràngol",
                         new List<string>()
                    {
                        "tramuntanal",
                        "trampolí",
                        "tramús",
                        "tranquil",
                        "trampa"
                    });
                        //Mandonguilla-MandràgoRa-Mandíbula-Mandarina-Mandril
                        p6 = new Pregunta(
                         enunciado,
                         "mandonguilla",
                         "mandra",
                         new List<string>()
                    {
                        "mandolina",
                        "mandràgora",
                        "mandíbula",
                        "mandarina",
                        "mandril"
                    });
                    }
                    break;
                //P2
                case 2:
                    // Each level 2 item joins two words that each have one underscore. Each option
                    // string holds two spellings separated by " - ", one for each gap in the
                    // item's left-to-right order; for example "Ç - C" against "AMENA_A -
                    // AMENA_ES".
                    enunciado = "Para la pilota clicant a la parella de grafies que completa cada parella de mots: ";
                    {
                        //AmenAÇA-AmenAÇES: CC
                        p1 = new Pregunta(
                         enunciado,
                         "AMENA_A - AMENA_ES",
                         "Ç - C",
                         new List<string>()
                    {
                        "S - C",
                        "S - Ç",
                        "Ç - Ç",
                        "C - C",
                        "S - S"
                    });
                        //AmigAÜETA-AmigAÜES: GU - GÜ
                        p2 = new Pregunta(
                         enunciado,
                         "AMI_A - AMI_ES",
                         "G - GU",
                         new List<string>()
                    {
                        "GU - GU",
                        "GUI - G",
                        "G - G",
                        "G - GÜ",
                        "GU - GÜ"
                    });
                        //EsponJAREMOS-EsponJEM: G - G
                        p3 = new Pregunta(
                         enunciado,
                         "ESPON_A - ESPON_ES",
                         "J - G",
                         new List<string>()
                    {
                        "G - G",
                        "J - GU",
                        "J - GÜ",
                        "J - J",
                        "G - J",
                    });
                        //PasQÜINEU-PasqUItaTS-PasQÜÍ-PasquINES-PasqUIÍ
                        p4 = new Pregunta(
                         enunciado,
                         "PAS_A - PAS_ES",
                         "QU - QÜ",
                         new List<string>()
                    {
                        "C - QÜ",
                        "C - QU",
                        "QÜ - QÜ",
                        "QU - C",
                        "QU - QU"
                    });
                        //BRAN_A-BRAN_ES: CQU -  QUQU
                        p5 = new Pregunta(
                         enunciado,
                         "BRAN_A - BRAN_ES",
                         "C - QU",
                         new List<string>()
                    {
                        "C - QÜ",
                        "C - C",
                        "QU - QU",
                        "QU - QÜ",
                        "QU - C"
                    });
                        //PIRA_A-PIRA_ES: GUU-GUG-GGGÜ-GÜG
                        p6 = new Pregunta(
                         enunciado,
                         "PIRA_A - PIRA_ES",
                         "GU - GÜ",
                         new List<string>()
                    {
                        "GU - GU",
                        "GU - G",
                        "G - G",
                        "G - GÜ",
                        "GÜ - GU"
                    });
                    }
                    break;
                //P3
                case 3:
                    // Each level 3 item ends in an underscore, and every option string is a word
                    // ending that can take that place, such as "us" after "cact_".
                    enunciado = "Para la pilota clicant a la terminació que completa cada paraula: ";
                    {
                        //CACTus, CACTos, CACTs, CACTes, CACTu, CACTàs
                        p1 = new Pregunta(
                         enunciado,
                         "cact_",
                         "us",
                         new List<string>()
                    {
                        "os",
                        "s",
                        "es",
                        "u",
                        "às"
                    });
                        //FERR_Os,FERR_US,FERR_Ès,FERR_Os,FERR_Òs,FERR_U,FERR_S
                        p2 = new Pregunta(
                         enunciado,
                         "ferr_",
                         "os",
                         new List<string>()
                    {
                        "us",
                        "s",
                        "ès",
                        "òs",
                        "u"
                    });
                        //Here_US,Here_OS, Here_IS, HeRe_US, Here_ÒS, Here_S
                        p3 = new Pregunta(
                         enunciado,
                         "here_",
                         "us",
                         new List<string>()
                    {
                        "os",
                        "s",
                        "is",
                        "as",
                        "òs",
                    });
                        //Mag_US,Mag_OS,Mag_U,Mag_O,Mag_IS,Mag_Ï,Mag_É,Mag_Ç,Magat, Mag_a
                        p4 = new Pregunta(
                         enunciado,
                         "mag_",
                         "s",
                         new List<string>()
                    {
                        "us",
                        "os",
                        "u",
                        "o",
                        "is"
                    });
                        //Desig_US, Desig_OS, Desig_ÈS, Desig_U, Design
                        p5 = new Pregunta(
                         enunciado,
                         "desig_",
                         "s",
                         new List<string>()
                    {
                        "us",
                        "os",
                        "ès",
                        "u",
                        "as"
                    });
                        //ANNEX_OS,ANNEX_US,ANNEX_S,ANNEX_U,ANNEX_E,ANNEX_Ès
                        p6 = new Pregunta(
                         enunciado,
                         "annex_",
                         "os",
                         new List<string>()
                    {
                        "us",
                        "s",
                        "u",
                        "e",
                        "ès"
                    });
                    }
                    break;
                //P4
                case 4:
                    // Each level 4 item has one underscore. Each question spreads six different
                    // accented vowels over its separate string and its five-entry list, so no
                    // vowel repeats within a question.
                    enunciado = "Para la pilota clicant a la vocal accentuada que completa cada mot: ";


                    // Picks one of two blocks with even odds. Integer Random.Range excludes its
                    // upper bound, so it yields 1 to 100. The 50 even values, for example 42 % 2
                    // == 0, choose the first block, and the 50 odd values, such as 37, choose the
                    // second. The draw happens once per load, so all six level-4 questions in the
                    // list come from the same block until the next load.
                    if (UnityEngine.Random.Range(1, 101) % 2 == 0)
                    {
                        //CAM_í, cam_è, cam_é, cam_ò, cam_ó, cam_ú
                        {
                            // First block, used on even draws; it covers the items cam_, pr_ssec,
                            // c_mic, igl_, matal_s and t_xtil.
                            p1 = new Pregunta(
                            enunciado,
                            "cam_",
                            "í",
                            new List<string>()
                            {
                        "è",
                        "ò",
                        "é",
                        "ó",
                        "ú"
                            });

                            //Pr_ssEc,prè,pro,pró,prú,pr_i
                            p2 = new Pregunta(
                             enunciado,
                             "pr_ssec",
                             "é",
                             new List<string>()
                        {
                        "è",
                        "ò",
                        "í",
                        "ó",
                        "ú"
                        });
                            //C_mic,c1,c2,c3,c4,c5
                            p3 = new Pregunta(
                             enunciado,
                             "c_mic",
                             "ò",
                             new List<string>()
                        {
                        "è",
                        "é",
                        "í",
                        "ó",
                        "ú"
                        });
                            //Igl_U,iglè,iglò,igl__i,iglé,iglí
                            p4 = new Pregunta(
                            enunciado,
                            "igl_",
                            "ú",
                            new List<string>()
                            {
                        "è",
                        "ò",
                        "é",
                        "í",
                        "ó"
                            });
                            //Matal_S,ma*2,ma*3,ma*4,ma*5,matall_, Matal_à
                            p5 = new Pregunta(
                             enunciado,
                             "matal_s",
                             "à",
                             new List<string>()
                        {
                        "è",
                        "ò",
                        "é",
                        "í",
                        "ó"
                        });
                            //t_xtil,txtil*,txtil*,txtil*,txtil*
                            p6 = new Pregunta(
                             enunciado,
                             "t_xtil",
                             "è",
                             new List<string>()
                        {
                        "ò",
                        "é",
                        "í",
                        "ó",
                        "ú"
                        });
                        }

                    }
                    else
                    {
                        //l_dic, l_dic,
                        {
                            // Second block, used on odd draws. It has the same shape as the first
                            // but six different items, so a player sees a different level-4 set on
                            // roughly half of the loads.
                            p1 = new Pregunta(
                           enunciado,
                           "l_dic",
                           "ú",
                           new List<string>()
                           {
                        "è",
                        "ò",
                        "é",
                        "í",
                        "ó"
                           });

                            //F_rmula, f_rmula, f_rmula,f_rmula,f_rmula
                            p2 = new Pregunta(
                             enunciado,
                             "f_rmula",
                             "ó",
                             new List<string>()
                        {
                        "è",
                        "ò",
                        "é",
                        "í",
                        "ú"
                        });
                            //r_Bia,r_Bia,r_Bia,r_Bia,r_Bia
                            p3 = new Pregunta(
                             enunciado,
                             "r_bia",
                             "à",
                             new List<string>()
                        {
                        "è",
                        "ò",
                        "é",
                        "í",
                        "ó"
                        });
                            //pacI_ncia, pacè_ncia, pacò_ncia, pacé_ncia, pací_ncia, pacó_ncia,pacú_ncia
                            p4 = new Pregunta(
                            enunciado,
                            "paci_ncia",
                            "è",
                            new List<string>()
                            {
                        "ò",
                        "é",
                        "í",
                        "ó",
                        "ú"
                            });
                            //divisiÓ, divisiò, divisié, divisií, divisiò, divisú,
                            p5 = new Pregunta(
                             enunciado,
                             "divisi_",
                             "ó",
                             new List<string>()
                        {
                        "è",
                        "ò",
                        "é",
                        "í",
                        "ú"
                        });
                            //Nom_És, NomÀs, Nom_És, Nom_És, Nom_És, Nom_És
                            p6 = new Pregunta(
                             enunciado,
                             "nom_s",
                             "é",
                             new List<string>()
                        {
                        "è",
                        "ò",
                        "í",
                        "ó",
                        "ú"
                        });
                        }
                    }
                    break;
                // Catches every level not matched above. Its six questions must stay identical to
                // case 1; editing only one of the two makes level 1 differ from unlisted levels.
                default:
                    enunciado = "Para la pilota clicant a la paraula que alfabèticament va a continuació del mot que s’indica: ";
                    {
                        //1Casa-CasAl-CasCa-CasCo-CasEt-CasTa-CasAr
                        p1 = new Pregunta(
                         enunciado,
                         "casa",
                         "casal",
                         new List<string>()
                                                {
                              "casta",
                              "caseta",
                              "casona",
                              "casc",
                              "casar"
                                                });
                        //2Fill-FiBl-FiIl-FiIt-FiLl-FiOr-FiRa
                        p2 = new Pregunta(
                         enunciado,
                         "fill",
                         "fillol",
                         new List<string>()
                    {
                        "fiblar",
                        "film",
                        "fiord",
                        "filigrana",
                        "final"
                    });
                        //3Cotxe-CotXe-CotXo-CotI-CotO
                        p3 = new Pregunta(
                         enunciado,
                         "cotorra",
                         "cotxe",
                         new List<string>()
                    {
                        "cotonaire",
                        "cotxera",
                        "cotna",
                        "cota",
                        "cotó"
                    });
                        //4Grup *- grumoll-guant
                        p4 = new Pregunta(
                         enunciado,
                         "gruta",
                         "guaita",
                         new List<string>()
                    {
                        "gual",
                        "grup",
                        "grumoll",
                        "gruix",
                        "guant"
                    });
                        //5Traginar-tramaIl-traMal-traMar-traMb-traME-traMu-traMv-traMó-traNç-traNy-traPa-traPr-traQì-traQu-traRa-traRe-traRi-traRo-traSt-traSò-traSó-traTl-traTn-traTs-graVà-trauC-traVé-tràNg
                        p5 = new Pregunta(
                         enunciado,
                         "tramvia",
                         "tràngol",
                         new List<string>()
                    {
                        "tramuntanal",
                        "trampolí",
                        "tramús",
                        "tranquil",
                        "trampa"
                    });
                        //Mandonguilla-MandràgoRa-Mandíbula-Mandarina-Mandril
                        p6 = new Pregunta(
                         enunciado,
                         "mandonguilla",
                         "mandra",
                         new List<string>()
                    {
                        "mandolina",
                        "mandràgora",
                        "mandíbula",
                        "mandarina",
                        "mandril"
                    });
                    }
                    break;
            }


            // Packs the questions in the fixed order p1 to p6. For a given level, index 0 to 5 in
            // GetPregunta(int) therefore always maps to the same item; for level 4 this also
            // depends on which block was drawn at load time.
            preguntas = new List<Pregunta> { p1, p2, p3, p4, p5, p6 };
        }

        /// <summary>
        /// Returns a question picked at random from the current list. Nothing marks or removes a
        /// question once it has been returned, so two calls in a row can return the same one.
        /// </summary>
        public static Pregunta GetPregunta()
        {
            // Integer Random.Range excludes its maximum, so with six entries it yields 0 to 5, and
            // every question can be reached.
            return preguntas[Random.Range(0, preguntas.Count)];
        }

        /// <summary>
        /// Returns the question at a fixed position, which lets callers step through the set in
        /// order instead of drawing at random.
        /// </summary>
        public static Pregunta GetPregunta(int index)
        {
            // Valid indexes are 0 to 5 after a load. Any other index, or any call made before
            // LoadPreguntas, throws ArgumentOutOfRangeException from the list indexer.
            return preguntas[index];
        }
    }
}
