/*
 * Manages a fixed pool of Ticket objects: it activates free tickets with a random recipe, tracks
 * which are active, and deactivates them when they are served or expire. TryingMultiTickets opens
 * with two tickets, then adds one more after a wait that grows with the number of open tickets,
 * while the game timer runs and is not paused. Served tickets change the game's remaining time by
 * 5 seconds either way and update the score; expired ones only update the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace MyKitchen
{
    public class TicketController : MonoBehaviour
    {
        public GameController gameController;
        public Puntuations puntuations;
        public CheckTicketAnim checkTicketAnim;

        public static int maxMealsPerTicket = 2;

        public List<Ticket> ticketsList;
        /// <summary>
        /// Tickets currently on screen; a ticket is added by CreateTicket and removed by
        /// RemoveTicket.
        /// </summary>
        public List<Ticket> activesTicketsList;
        private Ticket currentTicket;

        public Transform disablePositionTicket;
        public Transform enablePositionTicket;

        public int totalLadrillos = 0;
        public int totalEstrellas = 0;
        public Sprite burguer;

        public void RestartTickets()
        {
            foreach (var ticket in ticketsList)
            {
                // Calls RemoveTicket on every ticket in the pool, active or not; removing one that
                // is not in the active list leaves that list unchanged.
                RemoveTicket(ticket);
            }
        }

        public void RemoveTicket(Ticket ticket)
        {
            activesTicketsList.Remove(ticket);
            ticket.Load();
            ticket.RestartPosition(disablePositionTicket);
            ticket.gameObject.SetActive(false);
        }

        public bool CanCreateTicket()
        {
            // A new ticket is possible only while some pool ticket is not yet active.
            return activesTicketsList.Count < ticketsList.Count;
        }

        /// <summary>
        /// Funcion que incrementa las estrellas y los ladrillos de la partida
        /// </summary>
        /// <param name="numLadrillos"></param>
        /// <param name="numEstrellas"></param>
        public void SumaPuntos(int numLadrillos, int numEstrellas)
        {
            totalLadrillos += numLadrillos;
            totalEstrellas += numEstrellas;
        }

        public void OnTicketEnds(Ticket ticketEnded, bool isCorrect)
        {
            if (isCorrect)
            {
                // Correct meals add 5 seconds to the round and wrong ones take 5 away.
                gameController.IncrementTime(5);
            }
            else
            {
                gameController.IncrementTime(-5);
            }
                
            checkTicketAnim.StartAnim(ticketEnded.transform, isCorrect);
            puntuations.IncrementPuntuations(isCorrect, false);
        }

        public void OnTicketLostTime()
        {
            puntuations.IncrementPuntuations(false, true);
        }

        public void CreateTicket()
        {
            bool isCreatedFree = false;
            // Uses the first inactive ticket in pool order; if all are active, no ticket is
            // created.
            foreach (var ticket in ticketsList)
            {
                if (!ticket.gameObject.activeSelf)
                {
                    SetCurrentTicket(ticket);
                    activesTicketsList.Add(ticket);
                    ticket.gameObject.SetActive(true);
                    isCreatedFree = true;
                    ticket.EnableTicketPosition(enablePositionTicket);
                    break;
                }
            }
            if(!isCreatedFree)
            {
                return;
            }

            SetRandomBurguerOnTiquet(currentTicket);
        }

        private bool multiTickets = true;
        public IEnumerator TryingMultiTickets()
        {
            CreateTicket();
            CreateTicket();

            while (multiTickets && GameController.IsTimerRunning())
            {
                // The wait before each new ticket is 5 s plus 5 s for each open ticket up to
                // three: 5 s with none open, 15 s with two, 20 s with three or more.
                yield return new WaitForSeconds(5.0f);

                if (activesTicketsList.Count >= 1)
                {
                    yield return new WaitForSeconds(5.0f);
                }

                if (activesTicketsList.Count >= 2)
                {
                    yield return new WaitForSeconds(5.0f);
                }

                if (activesTicketsList.Count >= 3)
                {
                    yield return new WaitForSeconds(5.0f);
                }

                // Conditions are checked again after the wait, since the round may have ended,
                // filled the pool or paused in the meantime.
                if (GameController.IsTimerRunning() && CanCreateTicket() && !GameController.pauseTimer)
                {
                    CreateTicket();
                }
            }
        }

        /// <summary>
        /// Funcion que pone la hamburguesa para que aparezca en el pedido
        /// </summary>
        private void SetRandomBurguerOnTiquet(Ticket ticket)
        {
            // Random.Range with ints excludes the upper bound, so any recipe index from 0 to Count
            // - 1 can be picked.
            ticket.TicketComesPlay(Resources.recipes[Random.Range(0, Resources.recipes.Count)].imageRecipe);
        }

        public void SetCurrentTicket(Ticket ticket)
        {
            currentTicket = ticket;
        }
    }
}
