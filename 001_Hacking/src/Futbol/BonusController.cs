/*
 * Spawns and tracks the scoring targets for a bonus screen. ConfigButtonBonus reads
 * GameController.pantallaBonus, picks the matching inspector-assigned list of Transforms, and
 * walks it in order, instantiating one Bonus prefab as a child of this object for each entry or
 * group of entries. Each spawned Bonus is configured in one of three ways: at a single Transform,
 * along a path list of two or four Transforms, or with a start and end scale read from consecutive
 * Transforms (sometimes combined with a path). It then receives points or a multiplier chosen by
 * its index. Every instance is collected in currentBonus, which StopBonusActions and
 * RemoveCurrentBonus later iterate, so ConfigButtonBonus has to run before either of them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Futbol
{
    /// <summary>
    /// MonoBehaviour that holds the Bonus prefabs and the per-screen position lists set in the
    /// inspector. It keeps the instances it spawns until RemoveCurrentBonus destroys them.
    /// </summary>
    public class BonusController : MonoBehaviour
    {
        // Circle, Square, Rectangle, Triangle
        public Bonus bonusCircle, bonusSquare, bonusRectangle, bonusTriangle, bonusTriangleVentana, barreraVentana, barreraVentanaTriangle;
        /// <summary>
        /// Instances spawned by the latest ConfigButtonBonus call. The field stays null until that
        /// method runs, so calling StopBonusActions or letting the removal coroutine reach its loop
        /// before then throws a NullReferenceException.
        /// </summary>
        List<Bonus> currentBonus;
    
        /// <summary>
        /// Twenty-four lists, one per GameController.PantallaBonus case below. Order inside each
        /// list matters: the case code derives prefab type, grouping into paths or scale pairs, and
        /// points from the index, so reordering or inserting a Transform shifts every later bonus.
        /// Grouping reads i + 1 to i + 4 without checking Count, so a list whose length doesn't fit
        /// its case's grouping raises ArgumentOutOfRangeException.
        /// </summary>
        [Header("Posiciones Pantallas")]
        public List<Transform> positions_A1;
        public List<Transform> positions_B1;
        public List<Transform> positions_C1;
        public List<Transform> positions_D1;
        public List<Transform> positions_E1;
        public List<Transform> positions_F1;
        public List<Transform> positions_A2;
        public List<Transform> positions_B2;
        public List<Transform> positions_C2;
        public List<Transform> positions_D2;
        public List<Transform> positions_E2;
        public List<Transform> positions_F2;
        public List<Transform> positions_A3;
        public List<Transform> positions_B3;
        public List<Transform> positions_C3;
        public List<Transform> positions_D3;
        public List<Transform> positions_E3;
        public List<Transform> positions_F3;
        public List<Transform> positions_A4;
        public List<Transform> positions_B4;
        public List<Transform> positions_C4;
        public List<Transform> positions_D4;
        public List<Transform> positions_E4;
        public List<Transform> positions_F4;

        /// <summary>
        /// Builds the bonus layout for the current screen. The loop index i is often advanced
        /// inside the body so that one Bonus consumes several Transforms. The points or multiplier
        /// tests that follow read the advanced i, which is the index of the last Transform
        /// consumed, not the one the iteration started at.
        /// </summary>
        public void ConfigButtonBonus()
        {
            Bonus b;
            // A fresh list on each call. Instances from an earlier call are no longer referenced
            // here, so later stop and removal calls reach only this call's bonuses.
            currentBonus = new List<Bonus>();

            // Scratch variable for path-style configs; a new List is assigned for every Bonus, so
            // no two instances share one.
            List<Transform> positions;

            Debug.Log("Carga: " + GameController.pantallaBonus);
            // There is no default branch: a value matching no case spawns nothing and leaves
            // currentBonus empty.
            switch (GameController.pantallaBonus)
            {
                // Every Transform gets a static circle sized by its local x scale. IndexOf gives
                // the list position, so indices 0-1 score 40, 2-3 score 30, and 4 onward score 20.
                // IndexOf returns the first match, so a Transform listed twice scores as its first
                // occurrence.
                case GameController.PantallaBonus.A1:
                    //  Circles = 2 (40)
                    //  Circles = 2 (30)
                    //  Circles = rest (20)

                    foreach(Transform t in positions_A1)
                    {
                        // Instantiate with a parent makes the copy a child of this controller's
                        // Transform.
                        b = Instantiate(bonusCircle, transform);
                        // Single-point overload: the Transform plus a uniform size taken from its
                        // local x scale.
                        b.Config(t, t.localScale.x);

                        if(positions_A1.IndexOf(t) < 2)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (positions_A1.IndexOf(t) < 4)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(20);
                        }
                        
                        currentBonus.Add(b);
                    }
                    break;
                // Pairs start only while i < 3, so indices 0-1 and 2-3 become two-point circles
                // with time 2.0, and every entry from 4 on is a single circle. Trace: i=0 builds
                // [0,1] and leaves i=1 (40); i=2 builds [2,3] and leaves i=3 (40); i=4 and 5 score
                // 30; 6 onward score 20.
                case GameController.PantallaBonus.B1:
                    //  Circles = 2
                    //  Circles = 2 Long
                    //  Circles = 4
                    //  Circles = 2 Long

                    for (int i = 0; i < positions_B1.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);
                        if (i < 3)
                        {
                            // Two consecutive Transforms form the path for one circle; reading i +
                            // 1 requires that entry to exist.
                            positions = new List<Transform>();
                            positions.Add(positions_B1[i]);
                            positions.Add(positions_B1[i + 1]);
                            
                            // Skips the pair's second Transform so the for loop's own increment
                            // lands on the next unused entry. Because it happens before Config,
                            // the size comes from that second Transform.
                            i++;
                            b.Config(positions, 2.0f, positions_B1[i].localScale.x);
                        }
                        else
                        {
                            b.Config(positions_B1[i], positions_B1[i].localScale.x);
                        }

                        if (i < 4)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 6)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(20);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Pairs run while i < 7. [0,1] and [2,3] leave i at 1 and 3 and score 40; [4,5]
                // and [6,7] leave i at 5 and 7 and score 30. From index 8, each entry is a single
                // circle at 20. An odd count below eight makes the last pair read past the end.
                case GameController.PantallaBonus.C1:
                    //  Circles = 2
                    //  Circles = 2 Long
                    //  Circles = 4
                    //  Circles = 4 Long
                    for (int i = 0; i < positions_C1.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);
                        if (i < 7)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_C1[i]);
                            positions.Add(positions_C1[i + 1]);

                            i++;
                            b.Config(positions, 2.0f, positions_C1[i].localScale.x);
                        }
                        else
                        {
                            b.Config(positions_C1[i], positions_C1[i].localScale.x);
                        }

                        if (i < 4)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 8)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(20);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                case GameController.PantallaBonus.D1:
                    //  Circles = 2
                    //  Circles = 2 Long
                    //  Circles = 4
                    //  Circles = 4 Long
                    for (int i = 0; i < positions_D1.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);
                        // The time is chosen before i is advanced. Pairs starting at 0 and 2 get
                        // 1.5; pairs starting at 4 and 6 get 2. Points follow C1: pairs ending at
                        // i=1 and 3 score 40, pairs ending at 5 and 7 score 30, and singles from 8
                        // score 20.
                        float time = i < 4 ? 1.5f : 2;
                        if (i < 7)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_D1[i]);
                            positions.Add(positions_D1[i + 1]);

                            i++;
                            b.Config(positions, time, positions_D1[i].localScale.x);
                        }
                        else
                        {
                            b.Config(positions_D1[i], positions_D1[i].localScale.x);
                        }

                        if (i < 4)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 8)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(20);
                        }
                        currentBonus.Add(b);
                    }
                    break;
                // Same pairing as C1, with four pairs over indices 0-7, but only two point tiers.
                // Each pair ends with i at 1, 3, 5 or 7, all below 8, so all four score 40, while
                // singles from index 8 score 20.
                case GameController.PantallaBonus.E1:
                    //  Circles = 2
                    //  Circles = 2 Long
                    //  Circles = 8
                    for (int i = 0; i < positions_E1.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);
                        if (i < 7)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_E1[i]);
                            positions.Add(positions_E1[i + 1]);

                            i++;
                            b.Config(positions, 2.0f, positions_E1[i].localScale.x);
                        }
                        else
                        {
                            b.Config(positions_E1[i], positions_E1[i].localScale.x);
                        }

                        if (i < 8)
                        {
                            b.SetBonusPoints(40);
                        }
                        else
                        {
                            b.SetBonusPoints(20);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Two pairs, [0,1] and [2,3], with time 1.0, then singles. This case sets a
                // multiplier instead of points: the pairs finish at i=1 and i=3, both below 4, and
                // get 2.0; every single from index 4 gets 0.
                case GameController.PantallaBonus.F1:
                    //  Circles = 2
                    //  Circles = 2 Long
                    //  Circles = 4
                    //  Circles = 4 Long
                    for (int i = 0; i < positions_F1.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);
                        if (i < 3)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_F1[i]);
                            positions.Add(positions_F1[i + 1]);

                            i++;
                            b.Config(positions, 1.0f, positions_F1[i].localScale.x);
                        }
                        else
                        {
                            b.Config(positions_F1[i], positions_F1[i].localScale.x);
                        }

                        float m;
                        if (i < 4)
                        {
                            m = 2.0f;
                        }
                        else
                        {
                            m = 0;
                        }
                        // SetBonusMultiplier is used in the F1, F2, F3 and F4 cases; every other
                        // case calls SetBonusPoints.
                        b.SetBonusMultiplier(m);

                        currentBonus.Add(b);
                    }
                    break;

                // Static items placed by list position: indices 0-2 are circles and later ones are
                // squares. Points: 0 and 1 score 40, 2 scores 30, and every square from index 3
                // scores -50, so type and negative value change at the same boundary.
                case GameController.PantallaBonus.A2:
                    //  Circles = 3
                    //  Square = 2

                    foreach (Transform t in positions_A2)
                    {
                        if (positions_A2.IndexOf(t) < 3)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                        }
                        b.Config(t, t.localScale.x);

                        if (positions_A2.IndexOf(t) < 2)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (positions_A2.IndexOf(t) < 3)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // The prefab type is picked from i before any advance. Four-point paths start only
                // while i < 8: i=0 takes 0-3 and ends at 3, and i=4 takes 4-7 and ends at 7, both
                // scoring 40. Indices 8 and 9 are single circles at 30, and index 10 onward are
                // single squares at -50.
                case GameController.PantallaBonus.B2:
                    //  Circles = 8 Long
                    //  Square = 2 Long

                    for (int i = 0; i < positions_B2.Count; i++)
                    {
                        // The type boundary sits at 10 while paths stop at 8, so indices 8 and 9
                        // are circles placed singly.
                        if (i < 10)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                            
                        }

                        if (i < 8)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_B2[i]);
                            positions.Add(positions_B2[i + 1]);
                            positions.Add(positions_B2[i + 2]);
                            positions.Add(positions_B2[i + 3]);
                            float sT = 2.0f;

                            // Jumps to the last of the four points, so the size comes from it and
                            // the loop resumes at the next group.
                            i += 3;
                            b.Config(positions, sT, positions_B2[i].localScale.x);
                            
                        }
                        else
                        {
                            b.Config(positions_B2[i], positions_B2[i].localScale.x);
                        }
                        

                        if (i < 8)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 10)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Circles for i < 5, squares after. Pairs [0,1] and [2,3] end at i=1 and 3 and
                // score 40. Index 4 is a single circle at 30, and squares from index 5 are singles
                // at -50.
                case GameController.PantallaBonus.C2:
                    //  Circles = 4 Long
                    //  Square = 2

                    for (int i = 0; i < positions_C2.Count; i++)
                    {
                        if(i < 5)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                        }

                        if(i < 3)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_C2[i]);
                            positions.Add(positions_C2[i + 1]);
                            float sT = 2.0f;

                            i++;
                            b.Config(positions, sT, positions_C2[i].localScale.x);
                           
                        }
                        else
                        {
                            b.Config(positions_C2[i], positions_C2[i].localScale.x);
                        }

                        if (i < 4)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 5)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Circles for indices 0-5, rectangles after. Pairs start while i < 5: [0,1] and
                // [2,3] end at 1 and 3 and score 40; [4,5] ends at 5 and scores 30. Rectangles
                // from index 6 are singles taking the full local scale and score -50.
                case GameController.PantallaBonus.D2:
                    //  Circles = 2, 2, 2
                    //  Rectangle = 2, 2

                    for (int i = 0; i < positions_D2.Count; i++)
                    {
                        if (i < 6)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusRectangle, transform);
                        }


                        if (i < 5)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_D2[i]);
                            positions.Add(positions_D2[i + 1]);
                            float sT = 2.0f;

                            i++;
                            b.Config(positions, sT, positions_D2[i].localScale.x);
                        }
                        else
                        {
                            // Unlike the circle singles, this overload receives all three scale
                            // axes rather than only x.
                            b.Config(positions_D2[i], positions_D2[i].localScale);
                        }

                        if (i < 4)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 6)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // The first four entries are single circles: 0-1 score 40 and 2-3 score 30. From
                // index 4, each square consumes four consecutive Transforms as a path with time
                // 1.0 (i=4 takes 4-7, i=8 takes 8-11) and scores -50. Entries after the first four
                // must therefore come in groups of four.
                case GameController.PantallaBonus.E2:
                    //  Circles = 4
                    //  Square = 8

                    for (int i = 0; i < positions_E2.Count; i++)
                    {
                        if (i < 4)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                        }

                        // Here the squares are the grouped items and the circles are singles, the
                        // reverse of most other cases.
                        if (i >= 4)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_E2[i]);
                            positions.Add(positions_E2[i + 1]);
                            positions.Add(positions_E2[i + 2]);
                            positions.Add(positions_E2[i + 3]);
                            float sT = 1.0f;

                            i += 3;
                            b.Config(positions, sT, positions_E2[i].localScale.x);

                        }
                        else
                        {
                            b.Config(positions_E2[i], positions_E2[i].localScale.x);
                        }

                        if (i < 2)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 4)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Only i=0 can start a pair, because the advance moves i to 1 and the loop then
                // goes to 2. So a single circle follows [0,1] with time 2.0 and multiplier 2.0.
                // Index 1 is never visited as its own item. Every entry from index 2 becomes a
                // single instance of the barreraVentana prefab with its full local scale and
                // multiplier 0.
                case GameController.PantallaBonus.F2:
                    //  Circles = 2
                    //  Ventanas = 2 Long
                    for (int i = 0; i < positions_F2.Count; i++)
                    {
                        if (i < 2)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(barreraVentana, transform);
                        }
                        
                        if(i < 2)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_F2[i]);
                            positions.Add(positions_F2[i + 1]);
                           
                            float sT = 2.0f;

                            i++;
                            b.Config(positions, sT, positions_F2[i].localScale.x);
                        }
                        else
                        {
                            b.Config(positions_F2[i], positions_F2[i].localScale);
                        }

                        float m;
                        if (i < 2)
                        {
                            m = 2.0f;
                        }
                        else
                        {
                            m = 0;
                        }

                        b.SetBonusMultiplier(m);

                        currentBonus.Add(b);
                    }
                    break;

                // Scale-animated circles. In each pair, the first Transform supplies only the
                // starting scale, and the second supplies the final scale and the placement, with
                // time 3.0. i=0 uses 0→1 and ends at 1 (40); i=2 uses 2→3 and ends at 3 (30);
                // entries from 4 are static singles at -50.
                case GameController.PantallaBonus.A3:
                    //  Circles = 2
                    //  Circles = 2 Long
                    //  Circles = 2 Long Crece

                    for (int i = 0; i < positions_A3.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);

                        if (i < 4)
                        {
                            float anim = 3.0f;
                            // Both scales are read before i moves, so they come from the pair's
                            // first and second Transforms respectively.
                            Vector3 initScale = positions_A3[i].localScale;
                            Vector3 finalScale = positions_A3[i + 1].localScale;

                            i++;
                            b.Config(positions_A3[i], initScale, finalScale, anim, false);
                        }
                        else
                        {
                            b.Config(positions_A3[i], positions_A3[i].localScale.x);
                        }

                        if (i < 2)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 4)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Indices 0 and 1 are static singles scoring 40 and 30. From index 2, each circle
                // takes a two-point path and a change of scale between the same two Transforms,
                // passing dT 3.0 and sT 2.0. The pairs [2,3], [4,5] and so on end at odd i and
                // score -50.
                case GameController.PantallaBonus.B3:
                    //  Circles = 1
                    //  Circles = 1
                    //  Circles = Long Crece

                    for (int i = 0; i < positions_B3.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);

                        float dT = 3.0f;
                        if (i < 2)
                        {
                            b.Config(positions_B3[i], positions_B3[i].localScale.x);
                        }
                        else
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_B3[i]);
                            positions.Add(positions_B3[i + 1]);


                            Vector3 initScale = positions_B3[i].localScale;
                            Vector3 finalScale = positions_B3[i + 1].localScale;
                            float sT = 2.0f;

                            i++;
                            // The two-point path and the two scales all come from the same pair of
                            // Transforms.
                            b.Config(positions, dT, initScale, finalScale, sT, false);
                        }

                        if (i < 1)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 2)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Singles at index 0 (40) and index 1 (30), then scale pairs with time 2.0 placed
                // on the second Transform of each pair. Every pair ends at i ≥ 3 and scores -50,
                // so the entries after the first two must be even in number.
                case GameController.PantallaBonus.C3:
                    //  Circles = 2
                    //  Circles = 2 Long
                    //  Circles = 3 Long Decrece

                    for (int i = 0; i < positions_C3.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);

                        if (i < 2)
                        {
                            b.Config(positions_C3[i], positions_C3[i].localScale.x);
                        }
                        else
                        {
                            float anim = 2.0f;
                            Vector3 initScale = positions_C3[i].localScale;
                            Vector3 finalScale = positions_C3[i + 1].localScale;

                            i++;
                            b.Config(positions_C3[i], initScale, finalScale, anim, false);
                        }

                        if (i < 1)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 2)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Circles for i < 3, squares after. Only i=0 starts the path-and-scale pair [0,1]
                // with dT 3.0 and sT 2.0, ending at 1 and scoring 40. Index 2 is a single circle
                // at 30, and squares from index 3 are singles at -50.
                case GameController.PantallaBonus.D3:
                    //  Circles = 1 Long Crece
                    //  Circles = 1
                    //  Square = rest

                    for (int i = 0; i < positions_D3.Count; i++)
                    {
                        if (i < 3)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                        }

                        float dT = 3.0f;
                        if (i < 2)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_D3[i]);
                            positions.Add(positions_D3[i + 1]);


                            Vector3 initScale = positions_D3[i].localScale;
                            Vector3 finalScale = positions_D3[i + 1].localScale;
                            float sT = 2.0f;

                            i++;
                            b.Config(positions, dT, initScale, finalScale, sT, false);
                        }
                        else
                        {
                            b.Config(positions_D3[i], positions_D3[i].localScale.x);
                        }

                        if (i < 2)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 3)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Index 0 is a single circle worth 100. At i=1 the path is [1, 2, 3, 2], which
                // lists the middle Transform again last, with time 1.5. i then jumps to 3, so the
                // size comes from Transform 3 and the item scores 30. From index 4, pairs become
                // scale-animated circles with time 1.5 on the second Transform and score -40.
                case GameController.PantallaBonus.E3:
                    //  Circles = 1
                    //  Circles = 3 Long
                    //  Circles = 1 Long Crece, Decrece

                    for (int i = 0; i < positions_E3.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);

                        float dT = 1.5f;
                        if (i < 1)
                        {
                            b.Config(positions_E3[i], positions_E3[i].localScale.x);
                        }
                        else if (i < 4)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_E3[i]);
                            positions.Add(positions_E3[i + 1]);
                            positions.Add(positions_E3[i + 2]);
                            // Index i + 1 appears twice, so the path list ends on the middle point
                            // rather than the third one.
                            positions.Add(positions_E3[i + 1]);

                            // Advances by 2, not 3, because the four-entry path uses only three
                            // distinct Transforms.
                            i += 2;
                            b.Config(positions, dT, positions_E3[i].localScale.x);
                        }
                        else
                        {
                            float anim = 1.5f;
                            Vector3 initScale = positions_E3[i].localScale;
                            Vector3 finalScale = positions_E3[i + 1].localScale;

                            i++;
                            b.Config(positions_E3[i], initScale, finalScale, anim, false);
                        }

                        if (i < 1)
                        {
                            b.SetBonusPoints(100);
                        }
                        else if (i < 4)
                        {
                            b.SetBonusPoints(30);
                        }
                        else
                        {
                            b.SetBonusPoints(-40);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // All circles. Only i=0 starts a path [0,1] with time 2.0, ending at 1 with
                // multiplier 2.0. From index 2, each pair becomes a scale-animated circle with
                // time 2.0 at its second Transform, with multiplier 0. The list after the first
                // two entries must therefore have an even length.
                case GameController.PantallaBonus.F3:
                    //  Circles = 2
                    //  Ventanas = 2 Long
                    //  Ventana Long Crece, Decrece
                    for (int i = 0; i < positions_F3.Count; i++)
                    {
                        b = Instantiate(bonusCircle, transform);

                        float dT = 2.0f;
                        if (i < 2)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_F3[i]);
                            positions.Add(positions_F3[i + 1]);

                            i++;
                            b.Config(positions, dT, positions_F3[i].localScale.x);
                        }
                        else
                        {
                            float anim = 2.0f;
                            Vector3 initScale = positions_F3[i].localScale;
                            Vector3 finalScale = positions_F3[i + 1].localScale;

                            i++;
                            b.Config(positions_F3[i], initScale, finalScale, anim, false);
                        }

                        float m;
                        if (i < 2)
                        {
                            m = 2.0f;
                        }
                        else
                        {
                            m = 0;
                        }

                        b.SetBonusMultiplier(m);

                        currentBonus.Add(b);
                    }
                    break;

                // The type is chosen from the starting i: indices 0-3 are circles and later ones
                // squares. i=0 builds path [0,1] with time 2.0 and ends at 1, scoring 30. Every
                // later pair is scale-animated with time 2.0: [2,3] ends at 3 and gets
                // SetBonusPoints(50, 35), and [4,5], [6,7] and onward are squares with (-50, -25).
                case GameController.PantallaBonus.A4:
                    //  Circles = 2
                    //  Circles = 2 Long
                    //  Circles = 4 Long
                    for (int i = 0; i < positions_A4.Count; i++)
                    {
                        if (i < 4)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                        }
                        

                        float dT = 2.0f;
                        if (i < 2)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_A4[i]);
                            positions.Add(positions_A4[i + 1]);

                            i++;
                            b.Config(positions, dT, positions_A4[i].localScale.x);
                        }
                        else
                        {
                            float anim = 2.0f;
                            Vector3 initScale = positions_A4[i].localScale;
                            Vector3 finalScale = positions_A4[i + 1].localScale;

                            i++;
                            b.Config(positions_A4[i], initScale, finalScale, anim, false);
                        }

                        if (i < 2)
                        {
                            b.SetBonusPoints(30);
                        }
                        else if (i < 4)
                        {
                            b.SetBonusPoints(50, 35);
                        }
                        else
                        {
                            b.SetBonusPoints(-50, -25);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Types by starting index: 0-3 use bonusTriangle, 4-5 use bonusTriangleVentana,
                // and later entries use barreraVentanaTriangle. Only i=0 builds a path, taking
                // Transforms 0-3 with time 2.0 and ending at 3, so that triangle scores 20 through
                // the i < 4 branch. Indices 4 and 5 and every later entry are singles with their
                // full local scale, all scoring -50.
                case GameController.PantallaBonus.B4:
                    //  Traingle = 4
                    //  Triangle Ventana = 2
                    //  Barrera Ventana Triangle = 3 Long

                    for (int i = 0; i < positions_B4.Count; i++)
                    {
                        if (i < 4)
                        {
                            b = Instantiate(bonusTriangle, transform);
                        }
                        else if(i < 6)
                        {
                            b = Instantiate(bonusTriangleVentana, transform);
                        }
                        else
                        {
                            b = Instantiate(barreraVentanaTriangle, transform);

                        }
                        
                        float dT = 2.0f;
                        if (i < 4)
                        {
                            
                            positions = new List<Transform>();
                            positions.Add(positions_B4[i]);
                            positions.Add(positions_B4[i + 1]);
                            positions.Add(positions_B4[i + 2]);
                            positions.Add(positions_B4[i + 3]);

                            i += 3;
                            b.Config(positions, dT, positions_B4[i].localScale.x);
                        }
                        else
                        {
                            b.Config(positions_B4[i], positions_B4[i].localScale);
                        }

                        if (i < 2)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 4)
                        {
                            b.SetBonusPoints(20);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Circles below index 6, squares after. i=0 builds a four-point path over 0-3 with
                // time 2.0, ending at 3 and scoring 40. i=4 builds a scale pair 4→5 with time 2.0,
                // placed on 5, and gets SetBonusPoints(40, 20). Squares from index 6 are singles
                // with full local scale at -50.
                case GameController.PantallaBonus.C4:
                    //  Circles = 6
                    //  Circle = 4 Long
                    //  Circle = 2 Long Crece
                    //  Square = 2

                    for (int i = 0; i < positions_C4.Count; i++)
                    {
                        if (i < 6)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                        }

                        
                        float dT = 2.0f;
                        if (i < 4)
                        {

                            positions = new List<Transform>();
                            positions.Add(positions_C4[i]);
                            positions.Add(positions_C4[i + 1]);
                            positions.Add(positions_C4[i + 2]);
                            positions.Add(positions_C4[i + 3]);

                            i += 3;
                            b.Config(positions, dT, positions_C4[i].localScale.x);
                        }
                        else if(i < 6)
                        {
                            float anim = 2.0f;
                            Vector3 initScale = positions_C4[i].localScale;
                            Vector3 finalScale = positions_C4[i + 1].localScale;

                            i++;
                            b.Config(positions_C4[i], initScale, finalScale, anim, false);
                        }
                        else
                        {
                            b.Config(positions_C4[i], positions_C4[i].localScale);
                        }

                        if (i < 4)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 6)
                        {
                            b.SetBonusPoints(40, 20);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Circles below index 3, rectangles after. i=0 makes a path [0,1] with time 2.0,
                // ending at 1 and scoring 40. Index 2 is a single circle with full local scale,
                // scoring 20. From index 3, each pair becomes a scale-animated rectangle with time
                // 4.0, placed on the second Transform and scoring -30.
                case GameController.PantallaBonus.D4:
                    //  Circles = 3
                    //  Rectangle = 1 Long
                    //  Rectangle = 1 long Crece
                    for (int i = 0; i < positions_D4.Count; i++)
                    {
                        if (i < 3)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusRectangle, transform);
                        }


                        float dT = 2.0f;
                        if (i < 2)
                        {

                            positions = new List<Transform>();
                            positions.Add(positions_D4[i]);
                            positions.Add(positions_D4[i + 1]);

                            i++;
                            b.Config(positions, dT, positions_D4[i].localScale.x);
                        }
                        else if (i < 3)
                        {
                            b.Config(positions_D4[i], positions_D4[i].localScale);
                        }
                        else
                        {
                            float anim = 4.0f;
                            Vector3 initScale = positions_D4[i].localScale;
                            Vector3 finalScale = positions_D4[i + 1].localScale;

                            i++;
                            b.Config(positions_D4[i], initScale, finalScale, anim, false);
                        }

                        if (i < 2)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 3)
                        {
                            b.SetBonusPoints(20);
                        }
                        else
                        {
                            b.SetBonusPoints(-30);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Indices 0-2 are single circles with full local scale: 0 and 1 score 40, and 2
                // scores 20. A square starting at i=3 consumes five Transforms: 3-6 form its path,
                // 6 gives the starting scale and 7 the final scale, and i ends at 7 before scoring
                // -50. The next square starts at 8, so entries past index 2 must come in groups of
                // five.
                case GameController.PantallaBonus.E4:
                    //  Circles = 3
                    //  Square = 1 long Crece, decrece
                    for (int i = 0; i < positions_E4.Count; i++)
                    {
                        if (i < 3)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                        }


                        float dT = 1.5f;
                        if (i < 3)
                        {
                            b.Config(positions_E4[i], positions_E4[i].localScale);
                        }
                        else 
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_E4[i]);
                            positions.Add(positions_E4[i + 1]);
                            positions.Add(positions_E4[i + 2]);
                            positions.Add(positions_E4[i + 3]);


                            float sT = 1.5f;

                            // The first advance points at the last path Transform, whose scale is
                            // the start value. The second advance moves to the following
                            // Transform, read only for its final scale, so the loop resumes after
                            // it.
                            i += 3;
                            Vector3 initScale = positions_E4[i].localScale;
                            Vector3 finalScale = positions_E4[i + 1].localScale;

                            i++;
                            // This is the only Config call in the method that passes true as its
                            // last argument; the other scale-based calls pass false.
                            b.Config(positions, dT, initScale, finalScale, sT, true);
                        }
                        
                        if (i < 2)
                        {
                            b.SetBonusPoints(40);
                        }
                        else if (i < 3)
                        {
                            b.SetBonusPoints(20);
                        }
                        else
                        {
                            b.SetBonusPoints(-50);
                        }

                        currentBonus.Add(b);
                    }
                    break;
                // Circles below index 5, squares after. Index 0 is a single circle with multiplier
                // 2.0. i=1 and i=3 start paths [1,2] and [3,4] with time 2.0, ending at 2 and 4
                // with multiplier 1.5. From index 5, each square is scale-animated over a pair
                // with time 2.0 and gets multiplier 0.
                case GameController.PantallaBonus.F4:
                    //  Circles = 5
                    //  Square = 2
                    //  Square = 2 Long
                    for (int i = 0; i < positions_F4.Count; i++)
                    {
                        if (i < 5)
                        {
                            b = Instantiate(bonusCircle, transform);
                        }
                        else
                        {
                            b = Instantiate(bonusSquare, transform);
                        }


                        float dT = 2.0f;
                        if (i < 1)
                        {
                            b.Config(positions_F4[i], positions_F4[i].localScale);
                        }
                        else if (i < 5)
                        {
                            positions = new List<Transform>();
                            positions.Add(positions_F4[i]);
                            positions.Add(positions_F4[i + 1]);

                            i ++;
                            b.Config(positions, dT, positions_F4[i].localScale.x);
                        }
                        else
                        {
                            float anim = 2.0f;
                            Vector3 initScale = positions_F4[i].localScale;
                            Vector3 finalScale = positions_F4[i + 1].localScale;

                            i++;
                            // Uses i - 1, the first Transform of the pair, for placement, while
                            // the other scale-pair cases place on the second. For example, the
                            // pair 5→6 sits on Transform 5.
                            b.Config(positions_F4[i-1], initScale, finalScale, anim, false);
                        }

                        float m;
                        if (i < 1)
                        {
                            m = 2.0f;
                        }
                        else if(i < 5)
                        {
                            m = 1.5f;
                        }
                        else
                        {
                            m = 0;
                        }
                        b.SetBonusMultiplier(m);

                        currentBonus.Add(b);
                    }
                    break;

            }
        }
    
        /// <summary>
        /// Returns at once; destruction happens _time seconds later in the coroutine. The coroutine
        /// stops without removing anything if this component is destroyed or its GameObject is
        /// deactivated before then.
        /// </summary>
        public void RemoveCurrentBonus(int _time)
        {
            StartCoroutine(RemovingCurrentBonus(_time));
        }

        IEnumerator RemovingCurrentBonus(int _time)
        {
            // WaitForSeconds counts scaled time, so with Time.timeScale at 0 the removal waits
            // until time resumes.
            yield return new WaitForSeconds(_time);
            // currentBonus is read after the wait. If ConfigButtonBonus runs in the meantime, the
            // list it built is the one destroyed here.
            foreach(Bonus b in currentBonus)
            {
                // DestroyImmediate removes each object within this frame rather than at the end of
                // it. The list itself is not changed inside the loop, so the foreach stays valid.
                DestroyImmediate(b.gameObject);
            }
            // Clearing drops the now-destroyed references, so later StopBonusActions or removal
            // calls iterate nothing.
            currentBonus.Clear();
        }

        /// <summary>
        /// Calls StopActions on each bonus from the latest ConfigButtonBonus call without removing
        /// it. After a removal has finished, the list is empty and this does nothing.
        /// </summary>
        public void StopBonusActions()
        {
            foreach (Bonus b in currentBonus)
            {
                b.StopActions();
            }
        }
    }
}
