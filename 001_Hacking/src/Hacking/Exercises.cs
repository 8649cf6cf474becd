/*
 * Holds the level's exercise content and decides which minigame panels are shown. Configure reads
 * HackLevelConf.actualLevel. Levels 1 and 2 fill every list with the same words and questions,
 * enable four or three panels, count them into minigamesCount and pass the same flags to Info; any
 * other level loads nothing. Other components then read the content through getters, mostly by
 * index into parallel lists where a text and its true/false value share a position. The lists are
 * only appended to, never cleared.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Hacking
{    
    public class Exercises : MonoBehaviour
    {

        [Header("Super Panel")] 
        public List<string> superPalabrasTexto = new List<string>();
        public List<bool> superPalabrasValor = new List<bool>();        
        public List<int> superPalabrasIndex = new List<int>();
        public List<string> superPistas = new List<string>();                

        [Header("Configuración de nivel")]
        public GameObject miniGame1;
        public GameObject miniGame2;
        public GameObject miniGame3;
        public GameObject miniGame4;
        public GameObject info;
        /// <summary>
        /// Number of enabled panels, 4 on level 1 and 3 on level 2; GameController compares against
        /// it and Puntuacion divides by it.
        /// </summary>
        public int minigamesCount;

        [Header("Panel 1")]
        public List<string> preguntas1 = new List<string>();
        public List<string> respuestasTexto1 = new List<string>();
        public List<bool> respuestasValor1 = new List<bool>();

        [Header("Panel 2")]
        public List<string> preguntas2 = new List<string>();
        public List<string> palabras2 = new List<string>();
        public List<string> respuesta2 = new List<string>();

        [Header("Panel 3")]
        public List<string> preguntas3 = new List<string>();
        public List<string> respuestasTexto3 = new List<string>();
        public List<bool> respuestasValor3 = new List<bool>();
        public List<string> respuestasFinalTexto3 = new List<string>();
        public List<bool> respuestasFinalValor3 = new List<bool>();

        [Header("Panel 4")]
        public List<string> preguntas4 = new List<string>();

        [Header("Panel 5")]
        public List<string> preguntas5mp = new List<string>();
        public List<string> palabras5mp = new List<string>();

        public int superPistasIndex;
        
        /// <summary>
        /// GameController.Awake calls this before it reads the clues, so the data exists by the
        /// time other components query it.
        /// </summary>
        public void Configure()
        {
            LoadData();
        }

        private void LoadData()
        {
           // Each branch loads every exercise set; level 2 differs only by hiding the fourth
           // panel, both in the scene and in the Info summary.
           if(HackLevelConf.actualLevel == 1)
            {
                SuperExercici();
                Exercici1();
                Exercici2();
                Exercici3();
                Exercici5mp();

                // Level 1 enables all four panels, giving minigamesCount 4.
                ConfigureActivePanels(true, true, true, true);  
                // Info gets the same flags, so its summary lists exactly the panels that are
                // shown.
                info.GetComponent<Info>().SerPanelsInfo(true, true, true, true); 
            }
            
            // Level 2 shows panels 1 to 3. Values other than 1 or 2 leave every list empty and
            // leave the panels untouched.
            if(HackLevelConf.actualLevel == 2)
            {
                SuperExercici();
                Exercici1();
                Exercici2();
                Exercici3();
                Exercici5mp();

                ConfigureActivePanels(true, true, true, false);                
                info.GetComponent<Info>().SerPanelsInfo(true, true, true, false);
            }
        }

        
        private void ConfigureActivePanels(bool pan1, bool pan2, bool pan3, bool pan4)
        {
            // Reset first so the count reflects only this call, adding one per true flag; for
            // example, (true, true, true, false) gives 3.
            minigamesCount=0;
            // SetActive follows each flag directly, so a false flag hides a panel even if it was
            // active in the scene.
            miniGame1.SetActive(pan1);
            miniGame2.SetActive(pan2);
            miniGame3.SetActive(pan3);
            miniGame4.SetActive(pan4);

            if (pan1)
            {
                minigamesCount++;
            }
            if (pan2)
            {
                minigamesCount++;
            }
            if (pan3)
            {
                minigamesCount++;
            }
            if (pan4)
            {
                minigamesCount++;
            }
        }


        private void SuperExercici()
        {            
                // Ten candidates with one correct entry, 'abet' at index 1.
                superPalabrasTexto.Add("sequoia");			superPalabrasValor.Add(false);
	            superPalabrasTexto.Add("abet");			    superPalabrasValor.Add(true);
	            superPalabrasTexto.Add("grèvol");			superPalabrasValor.Add(false);
	            superPalabrasTexto.Add("olivera");			superPalabrasValor.Add(false);
	            superPalabrasTexto.Add("hibisc");			superPalabrasValor.Add(false);
	            superPalabrasTexto.Add("llimoner");			superPalabrasValor.Add(false);
	            superPalabrasTexto.Add("orquídia");			superPalabrasValor.Add(false);
	            superPalabrasTexto.Add("ametller");			superPalabrasValor.Add(false);
	            superPalabrasTexto.Add("cactus");			superPalabrasValor.Add(false);
	            superPalabrasTexto.Add("falguera");			superPalabrasValor.Add(false);

                // Holds 10, the number of words added above.
                superPalabrasIndex.Add(10);
                
                // The five clues that GameController reveals one by one.
                superPistas.Add("arbre");
                superPistas.Add("conífera");
                superPistas.Add("fulla");
                superPistas.Add("perenne");
                superPistas.Add("pinyes");
                // Equals 5 after the five clues are added.
                superPistasIndex = superPistas.Count;
        }

        /// <summary>
        /// Index must be 0 to 9 once loaded; there is no empty check, so calling this before
        /// loading throws.
        /// </summary>
        public string GetSuperPalabra(int index)
        {
            return superPalabrasTexto[index];
        }
        /// <summary>
        /// Same index range as GetSuperPalabra; true only at index 1.
        /// </summary>
        public bool GetSuperValor(int index)
        {
            return superPalabrasValor[index];
        }

        /// <summary>
        /// Returns the list itself, not a copy, so a caller that keeps it sees later changes and
        /// can change it too.
        /// </summary>
        public List <string> GetPistas()
        {
            return superPistas;
        }
        

        void Exercici1()
        {
            // Only entry 0 is read, by GetPregunta1.
            preguntas1.Add("-Tria l’hiperònim de cada sèrie, és a dir la paraula genèrica, el significat de la qual inclou els altres mots.");
            
            // Twenty options in four series of five; each series has exactly one true entry, at
            // indexes 0, 8, 12 and 16.
            respuestasTexto1.Add("animal");		            respuestasValor1.Add(true);
            respuestasTexto1.Add("mamífer"); respuestasValor1.Add(false);
            respuestasTexto1.Add("insecte"); respuestasValor1.Add(false);
            respuestasTexto1.Add("ocell"); respuestasValor1.Add(false);
            respuestasTexto1.Add("rèptil"); respuestasValor1.Add(false);

            respuestasTexto1.Add("germà"); respuestasValor1.Add(false);
            respuestasTexto1.Add("cosina"); respuestasValor1.Add(false);
            respuestasTexto1.Add("àvia"); respuestasValor1.Add(false);
            respuestasTexto1.Add("parent"); respuestasValor1.Add(true);
            respuestasTexto1.Add("oncle"); respuestasValor1.Add(false);

            respuestasTexto1.Add("oboè"); respuestasValor1.Add(false);
            respuestasTexto1.Add("violí"); respuestasValor1.Add(false);
            respuestasTexto1.Add("instrument"); respuestasValor1.Add(true);
            respuestasTexto1.Add("arpa"); respuestasValor1.Add(false);
            respuestasTexto1.Add("xilòfon"); respuestasValor1.Add(false);

            respuestasTexto1.Add("índex"); respuestasValor1.Add(false);
            respuestasTexto1.Add("dit"); respuestasValor1.Add(true);
            respuestasTexto1.Add("anular"); respuestasValor1.Add(false);
            respuestasTexto1.Add("menovell"); respuestasValor1.Add(false);
            respuestasTexto1.Add("polze"); respuestasValor1.Add(false);
        }
        public string GetPregunta1()
        {            
            // Before Configure has run, a placeholder text is returned instead of throwing.
            if(preguntas1.Count == 0)
            {
                return "Vacio, posible fallo en orden de carga de los componentes";
            }            
            return preguntas1[0];
        }
        public string GetRespuestasTexto1(int index)
        {
            if(respuestasTexto1.Count == 0)
            {
                return "Vacio";
            }
            // Index must be 0 to 19 once loaded; an out-of-range index throws
            // ArgumentOutOfRangeException.
            return respuestasTexto1[index];
        }
        public bool GetRespuestasValor1(int index)
        {
            if(respuestasValor1.Count == 0)
            {
                // An empty list counts as not correct.
                return false;
            }
            return respuestasValor1[index];
        }
        
        void Exercici2()
        {
            // A single prompt with five example words and one expected answer.
            preguntas2.Add("-Completa l’hiperònim que correspon a aquesta sèrie de mots:");
            palabras2.Add("hoquei");
            palabras2.Add("bàsquet");
            palabras2.Add("futbol");
            palabras2.Add("tenis");
            palabras2.Add("natació");

            respuesta2.Add("esport");
        }

        public string GetPregunta2()
        {
            if (preguntas1.Count == 0)
            {
                return "Vacio, posible fallo en orden de carga de los componentes";
            }
            return preguntas2[0];
        }
        public string GetPalabras2()
        {
            string salida = "";
            if (palabras2.Count == 0)
            {
                return "Vacias, posible fallo en orden de carga de los componentes";
            }

            // Joins the five words, each followed by eight spaces, the last one included.
            for (int i = 0; i < palabras2.Count; i++)
            {
                salida += palabras2[i];
                salida += "        ";
            }
            return salida;
        }
        public string GetRespuesta2()
        {
            if (respuesta2.Count == 0)
            {
                return "Vacio, posible fallo en orden de carga de los componentes";
            }
                // Upper-cased on read, so the stored 'esport' comes back as 'ESPORT'.
                return respuesta2[0].ToUpper();
        }

        void Exercici3()
        {
            preguntas3.Add("-Tria el mot que no correspon a cada sèrie de paraules. Aquests mots seran pistes per endevinar un animal.");            
            // Twenty options in four groups of five. Five are marked true, at indexes 3, 6, 8, 12
            // and 19, so the second group has two true entries.
            respuestasTexto3.Add("mosquetó"); respuestasValor3.Add(false);
            respuestasTexto3.Add("arnès"); respuestasValor3.Add(false);
            respuestasTexto3.Add("grampó"); respuestasValor3.Add(false);
            respuestasTexto3.Add("mol·lusc"); respuestasValor3.Add(true); 
            respuestasTexto3.Add("polaina"); respuestasValor3.Add(false);
            respuestasTexto3.Add("iot"); respuestasValor3.Add(false);
            respuestasTexto3.Add("tentacle"); respuestasValor3.Add(true); 
            respuestasTexto3.Add("transatlàntic"); respuestasValor3.Add(false);
            respuestasTexto3.Add("buc"); respuestasValor3.Add(true); 
            respuestasTexto3.Add("fragata"); respuestasValor3.Add(false);
            respuestasTexto3.Add("ple"); respuestasValor3.Add(false);
            respuestasTexto3.Add("amable"); respuestasValor3.Add(false);
            respuestasTexto3.Add("vuit"); respuestasValor3.Add(true);
            respuestasTexto3.Add("breu"); respuestasValor3.Add(false);
            respuestasTexto3.Add("gruixut"); respuestasValor3.Add(false);
            respuestasTexto3.Add("corretja"); respuestasValor3.Add(false);
            respuestasTexto3.Add("morrió"); respuestasValor3.Add(false);
            respuestasTexto3.Add("pinso"); respuestasValor3.Add(false);
            respuestasTexto3.Add("gàbia"); respuestasValor3.Add(false);
            respuestasTexto3.Add("camuflatge"); respuestasValor3.Add(true);

            // Five final choices; only 'pop', at index 2, is marked true.
            respuestasFinalTexto3.Add("gat"); respuestasFinalValor3.Add(false); 
            respuestasFinalTexto3.Add("gos"); respuestasFinalValor3.Add(false); 
            respuestasFinalTexto3.Add("pop"); respuestasFinalValor3.Add(true);
            respuestasFinalTexto3.Add("cranc"); respuestasFinalValor3.Add(false);
            respuestasFinalTexto3.Add("medusa"); respuestasFinalValor3.Add(false);
        }
        public string GetPregunta3()
        {
            if(preguntas3.Count == 0)
            {
                return "Vacio, posible fallo en orden de carga de los componentes";
            }            
            return preguntas3[0];
        }
        /// <summary>
        /// Returns the option at index, which must be 0 to 19 once loaded.
        /// </summary>
        public string GetRespuestasTexto3(int index)
        {
            if(respuestasTexto1.Count == 0)
            {
                return "Vacio";
            }
            return respuestasTexto3[index];
        }
        public bool GetRespuestasValor3(int index)
        {
            if(respuestasValor1.Count == 0)
            {
                return false;
            }
            return respuestasValor3[index];
        }
        /// <summary>
        /// Reads the five final choices; index must be 0 to 4 once loaded.
        /// </summary>
        public string GetSuperRespuestasTexto3(int index)
        {
                        
            if(respuestasFinalTexto3.Count == 0)
            {
                return "Vacio";
            }
            return respuestasFinalTexto3[index];
        }
        /// <summary>
        /// True only at index 2, and false for every index while the list is empty.
        /// </summary>
        public bool GetSuperRespuestasValor3(int index)
        {
            if(respuestasFinalValor3.Count == 0)
            {
                return false;
            }
            return respuestasFinalValor3[index];
        }

        /// <summary>
        /// Seven definitions and their words, paired by index 0 to 6; for example, index 1 pairs
        /// the second definition with 'vaixell'.
        /// </summary>
        void Exercici5mp()
        {            
            preguntas5mp.Add("Filla d’un oncle o d’una tia.");
            palabras5mp.Add("cosina");
            
            preguntas5mp.Add("Embarcació gran, dotada de mitjans per a navegar amb seguretat.");
            palabras5mp.Add("vaixell");
            
            preguntas5mp.Add("Profunditat insondable, immensa, molt gran.");
            palabras5mp.Add("abisme");
            
            preguntas5mp.Add("Persona Mancada d’agudesa intel·lectual o de sensibilitat.");
            palabras5mp.Add("obtusa");

            preguntas5mp.Add("Dit d’allò que hom adopta com a propi.");
            palabras5mp.Add("adoptiu");

            preguntas5mp.Add("Persona que rep ensenyament");
            palabras5mp.Add("alumne");
            
            preguntas5mp.Add("Vehicle que permet la navegació aèria.");
            palabras5mp.Add("aeronau");
        }

        /// <summary>
        /// No empty check here: before loading, or with an index outside 0 to 6, the list indexer
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public string GetPalabra5mp(int index)
        {
            return palabras5mp[index];            
        }
        /// <summary>
        /// Using the same index as GetPalabra5mp returns the definition for that word.
        /// </summary>
        public string GetDefinicion5mp(int index)
        {
            return preguntas5mp[index];            
        }
    }
}
